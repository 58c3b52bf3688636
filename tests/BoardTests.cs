// Jobs of the board loop: the board round, the briefing, the podium, the final ceremony, the end screen.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class BoardTests
    {
        /// <summary>Intro, pads 1..n confirm their first characters (Film, CA, IM, EM) and get ready: the first Gameboard.</summary>
        internal static Run ToGameboard(int players)
        {
            // Joystick1Button2 is pressed and one second waited before any pad presses Button0.
            // Then two passes of Button0 over pads 1..players follow, 12 s apart, and 4.4 s more
            // is waited after the second pass.
            var run = new Run();
            run.Do("press Joystick1Button2", "wait 1");
            for (int i = 1; i <= players; i++) run.Do("press Joystick" + i + "Button0");
            run.Do("wait 12");
            for (int i = 1; i <= players; i++) run.Do("press Joystick" + i + "Button0");
            run.Do("wait 4.4");
            // If the intro timing no longer reaches the board, the calling test fails here rather
            // than at a later board assert.
            Assert.Equal("Gameboard", Engine.SceneName);
            return run;
        }

        /// <summary>Sets the last stop and the scores, loads the board anew and plays its round of 10 s.</summary>
        private static List<string> Round(Run run, int lastStop, params int[] scores)
        {
            // Scores are written into GameManager.player by index. Extra entries in scores would
            // index past the joined players, and players without an entry keep their scores.
            GameManager.prevFirstScore = lastStop;
            for (int i = 0; i < scores.Length; i++) GameManager.player[i].score = scores[i];
            // The statics are set before the reload, so the new board starts from them. The
            // returned lines are all the output of the 10 s of play.
            Engine.LoadNow("Gameboard");
            return run.Do("wait 10");
        }

        /// <summary>
        /// The figure is found by tag and may be up to 0.05 units from the expected point.
        /// </summary>
        private static void AssertAt(Vector3 expected, string tag) =>
            Assert.InRange(Vector3.Distance(expected, GameObject.FindWithTag(tag).transform.position), 0, 0.05f);

        [Fact]
        public void RoundWalksFiguresToTheirScoresAndStopsAtTheFirstQuizPassed()
        {
            var run = ToGameboard(2);
            // The leader (pad 1, Film) is on 12 and pad 2 is on 5, with the last stop at 4. The
            // temporary score of 4 is checked below to be cleared by the load.
            GameManager.player[0].temporaryScore = 4;
            GameManager.prevFirstScore = 4;
            GameManager.player[0].score = 12;
            GameManager.player[1].score = 5;
            Engine.LoadNow("Gameboard");
            // Years left is 40 minus the leader's score: 40 - 12 = 28, already shown in the first
            // frame.
            Assert.Contains("text YearsLeft: Noch 28 Jahre", run.Do("wait 0.02"));
            Assert.Equal(0, GameManager.player[0].temporaryScore);
            // The figure starts on points[0] before it walks.
            AssertAt(GameBoard.points[0].position, "Player_Film");

            // By 7.92 s the figure stands on tile 12, its score. Its own lines run in this order:
            // start running, stop, its sound, then idle.
            var lines = run.Do("wait 7.9");
            AssertAt(GameBoard.points[12].position, "Player_Film");
            Assert.Equal(new[] { "anim Film(Clone) run=true", "anim Film(Clone) run=false", "sound Player_Film play", "anim Film(Clone) idle=true" },
                lines.Where(l => l.Contains("Film")));
            // The leader on 12 lights the thresholds 0, 5, 8 and 11.
            Assert.Contains("show Spot_3", lines);
            Assert.DoesNotContain("show Spot_4", lines);

            // The label, fade and scene switch come in the next 2.08 s and nothing else is
            // printed.
            Assert.Equal(new[] { "text Jahreszahl: Let's quiz!", "anim FadePanel isReady=true", "scene Before_Minigame" }, run.Do("wait 2.08"));
            // With the last stop at 4 and the leader on 12, the stop recorded is 6, not the
            // leader's tile.
            Assert.Equal((2, 3, 6), (GameManager.whichKindOfGame, GameManager.whichGameMode, GameManager.prevFirstScore));
        }

        /// <summary>
        /// Each row gives the last stop, the leader's score and the stories played. The years left
        /// follow 40 minus the leader (20, 32, then 1 with "Jahr"), and a leader on 40 shows "Fast
        /// Fertig!".
        /// </summary>
        [Theory]
        [InlineData(18, 20, 2, "Noch 20 Jahre", "1998 - Storytime!", "1998_AnbauValvivo")]
        [InlineData(6, 8, 0, "Noch 32 Jahre", "Zufallsspiel!", "Wuerfel")]
        [InlineData(38, 39, 5, "Noch 1 Jahr", "Let's quiz!", "AMQuiz")]
        [InlineData(39, 40, 5, "Fast Fertig!", "2019 - Letzte Runde!", "2019_40 Jahre AM")]
        public void NextStopNamesAndLoadsItsGame(int lastStop, int leader, int storiesPlayed, string yearsLeft, string label, string game)
        {
            var run = ToGameboard(2);
            // This is set before Round reloads the board, so the board starts with this count.
            GameManager.firstStoryGame = storiesPlayed;
            var lines = Round(run, lastStop, leader, 0);
            Assert.Contains("text YearsLeft: " + yearsLeft, lines);
            // Single fails if the label is written more than once in the round.
            Assert.Equal("text Jahreszahl: " + label, lines.Single(l => l.StartsWith("text Jahreszahl")));
            Assert.Equal("scene Before_Minigame", lines.Last());
            // Both joined pads confirm in the briefing, and the chosen game loads within 2.1 s.
            Assert.Contains("scene " + game, run.Do("press Joystick1Button0", "press Joystick2Button0", "wait 2.1"));
        }

        [Theory]
        [InlineData("S", 7, 38, 6, "scene S-Bahn")]
        [InlineData("V", 24, 23, 3, "show AmQuizImage1")]
        [InlineData("Q", 3, 38, 1, "show AmQuizImage1")]
        [InlineData("K", 19, 22, 2, "show StoryGameImage4")]
        [InlineData("P", 38, 38, 5, "show RandomGameImage2")]
        [InlineData("E", 39, 38, 5, "show AmQuizImage1")]
        public void DebugKeysJumpAhead(string key, int leader, int lastStop, int storiesPlayed, string shown)
        {
            var run = ToGameboard(2);
            var lines = run.Do("press " + key);
            // The key puts pad 1 on the leader's score and pad 2 one behind.
            Assert.Equal((leader, leader - 1), (GameManager.player[0].score, GameManager.player[1].score));
            Assert.Equal((lastStop, storiesPlayed), (GameManager.prevFirstScore, GameManager.firstStoryGame));
            // The expected line may come with the key press itself or in the 10.1 s after it; the
            // S row shows a scene switch instead of an image.
            Assert.Contains(shown, lines.Concat(run.Do("wait 10.1")));
        }

        [Fact]
        public void BriefingShowsTheGameAndLoadsItWhenAllJoinedAreReady()
        {
            var run = ToGameboard(2);
            // The log is captured before the round, so it covers the board's start and the
            // briefing's choice.
            var log = Run.CaptureLog();
            Assert.Equal("scene Before_Minigame", Round(run, 0).Last());
            // The opening story is chosen once.
            Assert.Single(log.ToString().Split('\n'), l => l.StartsWith("In GameManager.storygame"));
            var lines = run.Do("wait 1.1");
            Assert.Contains(lines, l => l.StartsWith("text Description: 1979 wird der Studiengang"));
            Assert.Equal(new[] { "show StoryGameImage1", "show schreibtschnell", "show StoryGameHowTo1", "hide StoryGameHowTo1", "show StoryGameHowTo2",
                "hide StoryGameHowTo2", "show StoryGameHowTo3" }, lines.Where(l => !l.StartsWith("text")));

            // Pad 3 has not joined; pad 1 pressing twice pings once.
            Assert.Empty(run.Do("press Joystick3Button0"));
            // Only the first press of pad 1 shows its check and sound.
            Assert.Equal(new[] { "show Check1", "sound Bing3 play" }, run.Do("press Joystick1Button0", "press Joystick1Button0"));
            // Until stops at the scene line or after 2.1 s.
            lines = run.Do("press Joystick2Button0").Concat(run.Until("scene 1979_Bewerbung", 2.1f)).ToList();
            Assert.Equal(new[] { "show Check2", "sound Bing4 play", "param GameBoardParameter", "anim FadePanel isReady=true", "scene 1979_Bewerbung" },
                lines.Where(l => !l.Contains("HowTo")));
            // The count of stories played is 0 once the opening story loads.
            Assert.Equal(0, GameManager.firstStoryGame);
        }

        [Fact]
        public void PodiumShowsTheRanksFromLastPlaceAndAddsTheirPoints()
        {
            var run = ToGameboard(3);
            // The list runs from last place to first: CA last gets +1, Film +2, IM +3. With three
            // players Pos4 is hidden and the labels used are Points2..4, the winner's being
            // Points4.
            RankingManager.playerObjectRankList.AddRange(new[] { "Player_CA", "Player_Film", "Player_IM" });
            Engine.LoadNow("PastMinigameRanking");
            var lines = run.Do("wait 4");
            Assert.Equal(new[] { "scene PastMinigameRanking", "sound SiegerTreppchen3 play", "hide Pos4", "param GameboardResetPara",
                "anim CA(Clone) loser=true", "show Points2", "anim Film(Clone) idle=true", "show Points3", "show Konfetti",
                "anim IM(Clone) winner=true", "show Points4" }, lines);
            // One routine is still waiting after the 4 s.
            Assert.Equal(1, Run.Waiting("routines"));
            AssertAt(GameObject.Find("SpawnPoint1").transform.position, "Player_IM");
            Assert.Equal("+3", GameObject.Find("Points4").GetComponent<Text>().text);
            // Scores are in pad order (Film, CA, IM) and start from zero here, so they equal the
            // points added.
            Assert.Equal(new[] { 2, 1, 3 }, GameManager.player.Select(p => p.score));

            Assert.Equal(new[] { "anim FadePanel isReady=true", "scene Gameboard" }, run.Do("wait 4").Take(2));
            // The rank list is emptied once the board is loaded again.
            Assert.Empty(RankingManager.playerObjectRankList);
        }

        [Fact]
        public void PodiumAfterTheTrainGameAddsTheRoundScores()
        {
            var run = ToGameboard(2);
            GameManager.trainLevelPlayed = true;
            // After the train game each player's temporary score is added instead of a rank point:
            // Film, ranked last, shows +2 and CA +4. With two players Pos3 is hidden and
            // Points3..4 are used.
            GameManager.player[0].temporaryScore = 2;
            GameManager.player[1].temporaryScore = 4;
            RankingManager.playerObjectRankList.AddRange(new[] { "Player_Film", "Player_CA" });
            Engine.LoadNow("PastMinigameRanking");
            var lines = run.Do("wait 3");
            Assert.Contains("hide Pos3", lines);
            Assert.Equal(new[] { "+2", "+4" }, new[] { "Points3", "Points4" }.Select(n => GameObject.Find(n).GetComponent<Text>().text));
            Assert.Equal(new[] { 2, 4 }, GameManager.player.Select(p => p.score));
            Assert.Contains("scene Gameboard", run.Do("wait 5"));
            // The flag is cleared once the board is loaded again.
            Assert.False(GameManager.trainLevelPlayed);
        }

        [Fact]
        public void LastGamePlayedAndLeaderPastFortyLoadsTheFinalCeremony()
        {
            var run = ToGameboard(2);
            var log = Run.CaptureLog();
            GameManager.playedLastGame = true;
            var lines = Round(run, 40, 38, 42);
            // The leader on 42 walks to tile 40 and idles there; choosing the ceremony throws nothing.
            foreach (var expected in new[] { "show Confetti1", "show Confetti4", "sound Applause play", "sound Konfetti play", "text YearsLeft: Fast Fertig!",
                "text Jahreszahl: Endstand!", "anim CA(Clone) idle=true", "sound Player_CA play" })
                Assert.Contains(expected, lines);
            // These are the final two lines of the round.
            Assert.Equal(new[] { "param ThemeQuiet", "scene FinalEndScore" }, lines.TakeLast(2));
            Assert.DoesNotContain("GameBoard.checkFirstPlayer", log.ToString());

            // Sorted by score: CA on 42 wins.
            lines = run.Do("wait 13.1");
            Assert.Equal(new[] { "sound SiegerEhrung2 play", "anim CA(Clone) winner=true", "anim Film(Clone) loser=true", "show Light3",
                "show Konfetti", "show Light4", "anim FadePanel isReady=true", "scene Endscreen" }, lines);

            // A game of one: CA alone wins, and the ceremony fades out to the end screen once.
            GameManager.player.RemoveAt(0);
            CharacterSelection.selectedCharacters[0] = 10;
            Engine.LoadNow("FinalEndScore");
            // The first line of the 2 s is skipped; the lone player still wins.
            Assert.Equal(new[] { "anim CA(Clone) winner=true", "show Konfetti", "show Light4" }, run.Do("wait 2").Skip(1));
            Assert.Equal(1, Run.Waiting("routines"));
            // The fade to the end screen comes once, within 8.6 s.
            Assert.Equal(new[] { "anim FadePanel isReady=true", "scene Endscreen" }, run.Do("wait 8.6"));
        }

        [Fact]
        public void EndscreenCelebratesAndQuitsWhenTheCreditsEnd()
        {
            var run = ToGameboard(2);
            Engine.LoadNow("Endscreen");
            // Output is checked in slices: up to 32.9 s only animations, at 33.1 s the song
            // parameter, no fade until 49.1 s, then fade and quit before 51.1 s.
            var lines = run.Do("wait 32.9");
            // The two lines after the first name Film, then CA.
            Assert.Equal(new[] { "Film", "CA" }, lines.Skip(1).Take(2).Select(l => l.Split(' ')[1].Replace("(Clone)", "")));
            Assert.All(lines.Skip(1), l => Assert.Matches(@"^anim \w+\(Clone\) (winner|idle|jump1)=(true|false)$", l));
            // Repeating jump1 lines are filtered out of each slice, as they keep coming.
            Assert.Equal(new[] { "param AbspannSong" }, run.Do("wait 0.2").Where(l => !l.Contains("jump1")));
            Assert.DoesNotContain("anim FadePanel isReady=true", run.Do("wait 16"));
            Assert.Equal(new[] { "anim FadePanel isReady=true", "quit" }, run.Do("wait 2").Where(l => !l.Contains("jump1")));
            // The quit is also recorded on Engine, not only printed.
            Assert.True(Engine.Quit);
        }
    }
}
