// The scenes of the board loop around the games: the briefing before a game, the podium after it,
// the final ceremony and the end screen with the credits.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    internal static partial class Scenes
    {
        /// <summary>
        /// Seven story games, three random games and one quiz each get one image, plus 28, 12 and 4
        /// how-to pages, which is four per game, all built inactive.
        /// </summary>
        private static void BeforeMinigame()
        {
            var screen = Add<Before_Minigame>("Before_Minigame");
            screen.storyGameImage = Objects("StoryGameImage", 7, false);
            screen.randomGameImage = Objects("RandomGameImage", 3, false);
            screen.amQuizImage = Objects("AmQuizImage", 1, false);
            screen.storyGameImageHowTo = Objects("StoryGameHowTo", 28, false);
            screen.randomGameImageHowTo = Objects("RandomGameHowTo", 12, false);
            screen.amQuizImageHowTo = Objects("AmQuizHowTo", 4, false);
            // The seven control hints start inactive.
            screen.schubstmit = Obj("schubstmit", active: false);
            screen.springtmit = Obj("springtmit", active: false);
            screen.steuertmit = Obj("steuertmit", active: false);
            screen.loggteinmit = Obj("loggteinmit", active: false);
            screen.schreibtschnell = Obj("schreibtschnell", active: false);
            screen.bautschnell = Obj("bautschnell", active: false);
            screen.bewegteuchmitte = Obj("bewegteuchmitte", active: false);
            screen.description = Text("Description");
            screen.countdown = Text("Countdown");
            screen.howToPlay = Add<Image>("HowToPlay");
            screen.historyPic = Add<Image>("HistoryPic");
            screen.FadePanelAnim = Fade();
            var controller = Add<Before_Minigame_Controller>("Before_Minigame_Controller");
            // One check mark and one bing emitter per player slot, all off at first.
            controller.checkButtons = Objects("Check", 4, false);
            controller.bingSounds = Emitters("Bing", 4);
            Trigger("GameBoardParameter");
            ExitGame();
        }

        private static void PastMinigameRanking()
        {
            var ranking = Add<RankingManager>("RankingManager");
            // Podium builds its own floor, so each podium scene calls it once.
            ranking.spawnPoints = Podium();
            ranking.points = Objects("Points", 4, false);
            // Placeholder labels: slot i reads "+i", so the third one shows "+2".
            for (int i = 0; i < 4; i++) ranking.points[i].AddComponent<Text>().text = "+" + i;
            ranking.Konfetti = Obj("Konfetti", active: false);
            ranking.FadePanelAnim = Fade();
            // Three emitters, SiegerTreppchen2 to SiegerTreppchen4, are created off; there is no
            // 1.
            for (int i = 2; i <= 4; i++) Emitter("SiegerTreppchen" + i);
            // Pos3 and Pos4 are bare markers at the origin.
            Obj("Pos3");
            Obj("Pos4");
            Trigger("GameboardResetPara");
            ExitGame();
        }

        private static void FinalEndScore()
        {
            var final = Add<FinalRankingManager>("FinalRankingManager");
            final.spawnPoints = Podium();
            // Four lights, hidden at first.
            final.LightsToTurnOn = Objects("Light", 4, false);
            final.Konfetti = Obj("Konfetti", active: false);
            final.FadePanelAnim = Fade();
            // SiegerEhrung2 to SiegerEhrung4, created off.
            for (int i = 2; i <= 4; i++) Emitter("SiegerEhrung" + i);
            ExitGame();
        }

        private static void Endscreen()
        {
            Floor("Floor", Vector3.zero, new Vector3(12, 1, 4));
            // The four characters stand 2 apart on the floor top, turned 180 degrees at normal
            // scale.
            Spawn("SpawnPlayers", 180, 1, new Vector3(-3, 0, 0), new Vector3(-1, 0, 0), new Vector3(1, 0, 0), new Vector3(3, 0, 0));
            Add<CharacterAnimationEndscreen>("CharacterAnimationEndscreen");
            Trigger("AbspannSong");
            var credits = Add<creditController>("Credits");
            credits.FadePanelAnim = Fade();
            // The clip sits on the Credits object, so 45 s after it starts,
            // animationEnded("EndReached") goes to that same object, the one holding
            // creditController.
            credits.gameObject.AddComponent<CreditsClip>().length = 45;
            ExitGame();
        }

        /// <summary>The places 1..4 side by side on a floor whose top is at their feet.</summary>
        private static Transform[] Podium()
        {
            // Floor sinks the box by half its height, so its top lies at y 0, where the places
            // stand.
            Floor("Floor", Vector3.zero, new Vector3(12, 1, 4));
            var places = new Transform[4];
            // Even indices go right of centre and odd ones go left: i = 0, 1, 2, 3 gives x = 0,
            // -2, 2, -4, which puts place 1 in the middle.
            for (int i = 0; i < 4; i++) places[i] = Obj("SpawnPoint" + (i + 1), new Vector3(i % 2 == 0 ? i : -i - 1, 0, 0)).transform;
            return places;
        }
    }

    /// <summary>The credits clip on the Endscreen: when it has played its length it fires its
    /// animation event, animationEnded("EndReached").</summary>
    internal class CreditsClip : MonoBehaviour
    {
        /// <summary>
        /// Seconds from Start to the event.
        /// </summary>
        public float length;

        /// <summary>
        /// Start schedules End once, so length has to be set before Start runs; Endscreen sets it
        /// right after adding the component.
        /// </summary>
        private void Start() => Invoke(nameof(End), length);

        /// <summary>
        /// SendMessage calls animationEnded on every component of this object that has it.
        /// </summary>
        private void End() => gameObject.SendMessage("animationEnded", "EndReached");
    }
}
