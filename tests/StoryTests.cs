// Jobs of the story games 1979_Bewerbung (typing race), 1981_ErsteFilmstupro (stay in the frame)
// and 1998_AnbauValvivo (button-mash building).
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class StoryTests
    {
        private static string[] Presses(int count, string keys) => Enumerable.Repeat("press " + keys, count).ToArray();

        [Fact]
        public void TypingRaceEndsWhenTheFirstHasTypedAllRowsAndRanksByPresses()
        {
            var run = MenuTests.ToGame("1979_Bewerbung");
            var start = run.Do("wait 3.1");
            Assert.Equal(new[] { "3", "2", "1", "START" }, Run.Texts(start, "Countdown"));
            Assert.Contains("anim CA(Clone) writing=true", start);

            // Pad 1 drains its first row (15 presses) and a third of the second; pad 2 keeps up.
            var typing = run.Do(Presses(20, "Joystick1Button0 Joystick2Button0").Append("wait 0.1").ToArray());
            Assert.Contains("sound TypeWriter1 play", typing);
            var masks = GameObject.Find("Image1").GetComponent<Writing>().masks;
            Assert.Equal(new[] { 0f, 10f / 15, 1f }, masks.Select(m => m.fillAmount));
            // A left click plays the clockwork's finish.
            Assert.Contains("sound event:/LVL_Bewerbung/Clockwork_Theme/Clockwork_Clocks2D play", run.Do("press Mouse0"));

            // Pad 2 stops at 30; pad 1 empties all three rows at 45 and ends the race.
            var end = run.Do(Presses(10, "Joystick1Button0 Joystick2Button0").Concat(Presses(15, "Joystick1Button0")).Append("wait 0.1").ToArray());
            Assert.True(Object.FindObjectOfType<Minigame_Controller>().gameFinished);
            Assert.Contains("param Clockwork_Object", end);
            Assert.Single(end, l => l.StartsWith("text FertigText: "));
            var after = run.Until("scene PastMinigameRanking", 5);
            Assert.Equal(new[] { "sound Yippie play", "anim FadePanel isReady=true", "scene PastMinigameRanking" }, after.Where(l => !l.StartsWith("sound TypeWriter")));
            // Most presses last, as the podium reverses it again.
            Assert.Equal(new[] { "Player_CA", "Player_Film" }, RankingManager.playerObjectRankList);
        }

        [Fact]
        public void TypingRaceTieRanksEachPlayerOnce()
        {
            var run = MenuTests.ToGame("1979_Bewerbung");
            run.Do("wait 3.1");
            run.Do(Presses(45, "Joystick1Button0 Joystick2Button0").Append("wait 0.1").ToArray());
            Assert.Equal(new[] { "Player_Film", "Player_CA" }, RankingManager.playerObjectRankList);
        }

        [Fact]
        public void SwayingCameraPutsOutWhoLeavesTheViewAndTheLastInViewWins()
        {
            var run = MenuTests.ToGame("1981_ErsteFilmstupro");
            var start = run.Do("wait 4.1");
            Assert.Equal(new[] { "3", "2", "1", "START", "" }, Run.Texts(start, "Countdown"));
            Assert.Contains("sound FilmSoundtrack play", start);

            // A shows the push; pad 2 runs up the picture, then stands.
            var moves = run.Do("press Joystick1Button0", "axis DPadY2 1", "wait 0.5", "axis DPadY2 0", "wait 0.5");
            Assert.Equal(new[] { "anim Film(Clone) push=true", "sound WalkingPlayer2 play", "anim CA(Clone) run=true", "anim Film(Clone) push=false",
                "sound WalkingPlayer2 stop", "anim CA(Clone) run=false" }, moves);
            Assert.True(GameObject.FindWithTag("Player_CA").transform.position.z > 1);

            // The camera's sway is narrow at first and widens by 10 degrees every 5 s, until Film, standing aside, leaves the view.
            var camera = GameObject.Find("Main Camera");
            Assert.Empty(run.Do("wait 9"));
            Assert.NotEqual(Quaternion.Euler(10, 0, 0).eulerAngles, camera.transform.eulerAngles);
            var lines = run.Do("wait 0.5");
            for (int i = 0; i < 60 && !lines.Contains("sound CutOut play"); i++) lines = run.Do("wait 0.5");
            foreach (var expected in new[] { "sound CutOut play", "anim CA(Clone) winner=true", "param SoundtrackPara" })
                Assert.Contains(expected, lines);
            Assert.Single(lines, l => l.StartsWith("text FertigText: "));
            Assert.Null(GameObject.FindWithTag("Player_Film"));
            Assert.False(camera.GetComponent<RotateRandomly>().enabled);
            Assert.Equal(new[] { "Player_Film" }, RankingManager.playerObjectRankList);

            // The winner is ranked when its renderer stops being seen, as the scene unloads.
            var end = run.Until("scene PastMinigameRanking", 3.3f);
            Assert.Contains("sound Yippie play", lines.Concat(end));
            Assert.True(end.IndexOf("anim FadePanel isReady=true") < end.IndexOf("scene PastMinigameRanking"));
            Assert.Equal(new[] { "Player_Film", "Player_CA" }, RankingManager.playerObjectRankList);
        }

        [Fact]
        public void FilmPushKnocksATouchingRivalAway()
        {
            var run = MenuTests.ToGame("1981_ErsteFilmstupro");
            run.Do("wait 4.1");
            var film = GameObject.FindWithTag("Player_Film").transform;
            // Film runs right, CA left: they meet; then pad 2's A knocks Film, touching CA's hitbox, away to the left.
            run.Do("axis DPadX1 1", "axis DPadX2 -1", "wait 0.6", "axis DPadX1 0", "axis DPadX2 0", "wait 0.3");
            float before = film.position.x;
            var push = run.Do("press Joystick2Button0", "wait 0.3");
            Assert.Contains("anim CA(Clone) push=true", push);
            // One press is one punch, however many of the hitboxes touch.
            Assert.Single(push, l => l == "sound PunchSound(Clone) play");
            Assert.True(film.position.x < before - 0.5f, "Film at " + film.position.x + ", was " + before);
        }

        [Fact]
        public void EachPlayerBuildsWithAHundredPressesAndIsRankedInFinishingOrder()
        {
            var run = MenuTests.ToGame("1998_AnbauValvivo");
            var start = run.Do("wait 4.1");
            Assert.Equal(new[] { "3", "2", "1", "START", "" }, Run.Texts(start, "StartTimer"));
            Assert.Equal(new[] { "hide Part1", "hide Part2", "hide Part3", "hide Part4" }, start.Where(l => l.StartsWith("hide")));

            // Each press drops bricks at the player's spot; pad 2 stays behind and finishes second.
            run.Do("press Joystick1Button0");
            Assert.Equal(GameObject.Find("SpawnPlayer1").transform.position, GameObject.Find("Ziegel(Clone)").transform.position);
            Assert.Contains("sound SoundPlayer1 play", run.Do("wait 0.1"));
            var mashing = run.Do(Presses(98, "Joystick1Button0 Joystick2Button0").Append("press Joystick1Button0").ToArray());
            Assert.Equal(new[] { "show Part1", "sound Yippie1 play", "anim Film(Clone) jump1=true" }, mashing.Skip(mashing.IndexOf("show Part1")).Take(3));
            Assert.DoesNotContain("show Part2", mashing);
            Assert.True(GameObject.Find("Part1").transform.position.y > -0.3f);
            var second = run.Do("press Joystick2Button0", "press Joystick2Button0", "wait 2");
            Assert.Contains("anim CA(Clone) jump1=true", second);
            Assert.Single(second, l => l.StartsWith("text FertigText: "));
            // The unplayed parts drop too, and every part rests at its place.
            Assert.Contains("show Part4", second);
            Assert.Equal(-0.3f, GameObject.Find("Part2").transform.position.y, 3);
            Assert.Equal(new[] { "Player_Film", "Player_CA" }, RankingManager.playerObjectRankList);

            var end = run.Until("scene PastMinigameRanking", 5);
            Assert.Equal(new[] { "param AnbauValviVoTrackPara", "anim FadePanel isReady=true", "scene PastMinigameRanking" }, end.Where(l => !l.StartsWith("sound SoundPlayer")));
            // Last finisher first, as the podium reverses it again.
            Assert.Equal(new[] { "Player_CA", "Player_Film" }, RankingManager.playerObjectRankList);
        }
    }
}
