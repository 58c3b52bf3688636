// Jobs of the story races 1983_ErsteMedianight and 2004_25_JahreAM: countdown, D-pad steering,
// falling props, ranking by arrival in the goal box, losers, end.
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MediaNightTests
    {
        /// <summary>Pads 1..3 join (after the given menu presses), then the race scene is loaded as the board would.</summary>
        private static Run ToRace(string scene, params string[] menu)
        {
            var run = new Run();
            run.Do("press Joystick1Button2", "wait 1");
            run.Do(menu);
            run.Do("press Joystick1Button0", "press Joystick2Button0", "press Joystick3Button0", "wait 12");
            Assert.Equal(3, GameManager.player.Count);
            Engine.LoadNow(scene);
            return run;
        }

        private static Vector3 At(string name) => GameObject.Find(name).transform.position;

        [Fact]
        public void ErsteMedianightRanksArrivalsAndEndsWithOneLeftOutside()
        {
            var run = ToRace("1983_ErsteMedianight");
            var start = run.Do("wait 4.1");
            Assert.Equal(new[] { "3", "2", "1", "START", "" }, Run.Texts(start, "StartTimer"));
            Assert.Contains("sound SecretTrack play", start);

            // Pad 3 steps aside (DPadX -1 moves along +x here) and stays; pads 1 and 2 run for the goal.
            run.Do("axis DPadX3 -1", "wait 0.2", "axis DPadX3 0");
            Assert.True(At("IM(Clone)").x > 0.6f);
            var race = run.Do("axis DPadY1 1", "wait 0.5", "axis DPadY2 1", "wait 6");
            var controller = Object.FindObjectOfType<firstMediaNightController>();
            for (int i = 1; i <= 5; i++)
                Assert.Equal(i != controller.darfNicht1, GameObject.Find("Prop" + i).GetComponent<Rigidbody>() != null);
            Assert.Equal(4, race.Count(l => l == "sound WoodFall(Clone) play"));
            Assert.True(race.IndexOf("anim Film(Clone) winner=true") < race.IndexOf("anim CA(Clone) winner=true"));
            Assert.Contains("anim IM(Clone) loser=true", race);
            Assert.Contains("sound Loser play", race);
            Assert.DoesNotContain(race, l => l.Contains("looser"));
            Assert.Equal(At("IM(Clone)"), At("Loser"));
            Assert.Contains(race, l => l.StartsWith("text FertigText: ") && l.Length > 17);

            var end = run.Until("scene PastMinigameRanking", 5);
            Assert.Equal(new[] { "param SecretTrack", "anim FadePanel isReady=true", "scene PastMinigameRanking" }, end.Where(l => !l.Contains("Light")));
            Assert.Equal(new[] { "Player_IM", "Player_CA", "Player_Film" }, RankingManager.playerObjectRankList);
        }

        [Fact]
        public void AChairPushedIntoTheGoalBoxIsNoArrival()
        {
            var run = ToRace("1983_ErsteMedianight");
            run.Do("wait 4.1");
            // Pad 3 walks round the chair, shoves it toward x = 1, then behind it (NaN: the chair's x) on into the goal box.
            var chair = GameObject.Find("Chair").transform;
            var body = SpawnPlayers.rb[2].transform;
            foreach (var (x, z) in new[] { (0.5f, 1.2f), (5f, 1.2f), (5f, 0f), (2.2f, 0f), (float.NaN, 1.2f), (float.NaN, -18.5f) })
            {
                float tx = float.IsNaN(x) ? chair.position.x : x;
                for (int frame = 0; frame < 400; frame++)
                {
                    int dx = FortyTests.Steer(tx - body.position.x), dz = FortyTests.Steer(z - body.position.z);
                    run.Do($"axis DPadX3 {dx}", $"axis DPadY3 {dz}", "wait 0.02");
                    if (dx == 0 && dz == 0) break;
                }
            }
            Assert.True(chair.position.z < -18);
            Assert.DoesNotContain("Untagged", RankingManager.playerObjectRankList);
            Assert.False(firstMediaNightController.gameFinito);
        }

        [Fact]
        public void FuenfundzwanzigJahreAMRunsReversedAndEndsWithExactlyOneOutside()
        {
            // Pad 1 takes TV (4), pad 2 Film (0): pad 2's character index is pad 1's slot.
            var run = ToRace("2004_25_JahreAM", "press Joystick1Button1", "press Joystick2Button1", "press Joystick2Button1", "press Joystick2Button1", "wait 0.1");
            var start = run.Do("wait 4.1");
            Assert.Contains("anim Bot3 run=true", start);
            Assert.Contains("sound SecretTrack25Jahre play", start);

            // Reversed: DPadY 1 moves pad 1 away from the goal, DPadY -1 takes pads 2 and 3 to it.
            run.Do("axis DPadY1 1", "wait 0.3", "axis DPadY1 0");
            Assert.True(At("TV(Clone)").z > 0.5f);
            var race = run.Do("axis DPadY2 -1", "wait 0.5", "axis DPadY3 -1", "wait 6");
            Assert.True(race.IndexOf("anim Film(Clone) winner=true") < race.IndexOf("anim IM(Clone) winner=true"));
            Assert.DoesNotContain("anim TV(Clone) winner=true", race);
            Assert.Contains("anim TV(Clone) loser=true", race);
            Assert.Contains("param SecretTrack25Jahre", race);

            run.Until("scene PastMinigameRanking", 4);
            Assert.Equal(new[] { "Player_TV", "Player_IM", "Player_Film" }, RankingManager.playerObjectRankList);
        }
    }
}
