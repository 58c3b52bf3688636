// Jobs of the spotlight game 2019_40 Jahre AM: stay in the light, push the others out.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;
using static Tests.VfxTests;

namespace Tests
{
    public class FortyTests
    {
        private static Transform Light => GameObject.Find("Spotlight").transform;

        /// <summary>Steers pads 1 and 2 into the spotlight, 1 left of 2, until both are there.</summary>
        private static List<string> IntoTheLight(Run run)
        {
            var lines = new List<string>();
            for (int frame = 0; frame < 500; frame++)
            {
                bool there = true;
                for (int pad = 1; pad <= 2; pad++)
                {
                    var body = SpawnPlayers.rb[pad - 1].transform;
                    int x = Steer(Light.position.x + (pad == 1 ? -0.45f : 0.45f) - body.position.x), z = Steer(Light.position.z - body.position.z);
                    lines.AddRange(run.Do($"axis DPadX{pad} {x}", $"axis DPadY{pad} {z}"));
                    there &= x == 0 && z == 0;
                }
                if (there) break;
                lines.AddRange(run.Do("wait 0.02"));
            }
            return lines;
        }

        // The D-pad's +1 runs toward -x (DPadX) and -z (DPadY).
        internal static int Steer(float distance) => distance > 0.3f ? -1 : distance < -0.3f ? 1 : 0;

        /// <summary>Pad 1 steps up to pad 2's character and punches (A) until that one is out of the light.</summary>
        private static List<string> PushOut(Run run)
        {
            var lines = new List<string>();
            Transform film = SpawnPlayers.rb[0].transform, ca = SpawnPlayers.rb[1].transform;
            for (int frame = 0; frame < 300 && Math.Abs(ca.position.x - Light.position.x) < 1.25f; frame++)
            {
                float gap = ca.position.x - film.position.x;
                lines.AddRange(Math.Abs(gap) > 0.6f ? run.Do($"axis DPadX1 {Steer(gap)}", "wait 0.02") : run.Do("axis DPadX1 0", "press Joystick1Button0", "wait 1"));
            }
            lines.AddRange(run.Do("axis DPadX1 0"));
            return lines;
        }

        /// <summary>Whether the main camera's view (60° high, 16:9) holds the point.</summary>
        private static bool InView(Vector3 point)
        {
            var camera = Camera.main.transform;
            Vector3 local = Quaternion.Inverse(camera.rotation) * (point - camera.position);
            float half = (float)Math.Tan(Math.PI / 6);
            return local.z > 0 && Math.Abs(local.y / local.z) <= half && Math.Abs(local.x / local.z) <= half * 16 / 9;
        }

        [Fact]
        public void LastOneInTheSpotlightWins()
        {
            var run = MenuTests.ToGame("2019_40 Jahre AM");
            var lines = run.Do("wait 4.1");
            Assert.Equal(new[] { "3", "2", "1", "START", "" }, Run.Texts(lines, "StartTimer"));
            Assert.Contains("sound 40JahreTrack play", lines);

            // Both stand in the first light: nobody is out and the next light has a second less.
            // The light's cone touching their hand hitboxes is no player and passes without an error.
            var control = UnityEngine.Object.FindObjectOfType<vierzigJahreController>();
            var log = Run.CaptureLog();
            lines.AddRange(IntoTheLight(run));
            while (control.timeToNextLight == 10) lines.AddRange(run.Do("wait 0.02"));
            Assert.DoesNotContain("NullReferenceException", log.ToString());
            Assert.Equal(new[] { "10", "9", "8", "7", "6", "5", "4", "3", "2", "1", "10" }, Run.Texts(lines, "Timer"));
            Assert.DoesNotContain(lines, l => l.Contains("loser"));
            Assert.Equal(9, control.timeToNextLight);

            // In the second, pad 1 punches pad 2 out; the camera keeps both and the light in view.
            IntoTheLight(run);
            lines = PushOut(run);
            InOrder(lines, "anim Film(Clone) push=true", "sound PunchSound(Clone) play");
            Assert.All(new[] { SpawnPlayers.rb[0].transform.position, SpawnPlayers.rb[1].transform.position, Light.position, Light.position - new Vector3(0, 11.6f, 0) },
                p => Assert.True(InView(p)));
            lines = run.Until("scene PastMinigameRanking", 12);
            InOrder(lines, "sound CutOut play", "anim Film(Clone) winner=true", "anim CA(Clone) loser=true", "sound Finished play", "param vierzigJahrePara",
                "text FertigText: ", "sound Cry play", "sound Winner play", "param 40JahreTrack", "anim FadePanel isReady=true", "scene PastMinigameRanking");
            Assert.True(GameManager.playedLastGame);
            Assert.Equal(new[] { "Player_CA", "Player_Film" }, RankingManager.playerObjectRankList);
        }

        [Fact]
        public void LightTimeShrinksBySecondsDownToThree()
        {
            var run = MenuTests.ToGame("2019_40 Jahre AM");
            run.Do("wait 4.1");
            var control = UnityEngine.Object.FindObjectOfType<vierzigJahreController>();
            var times = new List<float>();
            while (times.Count < 9)
            {
                // Both are set down in each new light: the short lights are too far to walk to.
                for (int i = 0; i < 2; i++)
                {
                    SpawnPlayers.rb[i].transform.position = new Vector3(Light.position.x + i * 0.6f - 0.3f, 0, Light.position.z);
                    SpawnPlayers.rb[i].velocity = Vector3.zero;
                }
                times.Add(control.timeToNextLight);
                for (float x = Light.position.x; x == Light.position.x;) run.Do("wait 0.02");
            }
            Assert.Equal(new float[] { 10, 9, 8, 7, 6, 5, 4, 3, 3 }, times);
            Assert.Empty(RankingManager.playerObjectRankList);
        }

        [Fact]
        public void NobodyInTheLightAllOutWithoutWinner()
        {
            var run = MenuTests.ToGame("2019_40 Jahre AM");
            var lines = run.Do("wait 14.1");
            InOrder(lines, "text Timer: 1", "sound CutOut play", "anim Film(Clone) loser=true", "anim CA(Clone) loser=true");
            Assert.DoesNotContain(lines, l => l.Contains("winner"));
            run.Until("scene PastMinigameRanking", 3.3f);
            Assert.Equal(new[] { "Player_Film", "Player_CA" }, RankingManager.playerObjectRankList);
        }
    }
}
