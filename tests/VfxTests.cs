// Jobs of the jump-the-obstacles games: VFX_Random and the story 2005_ErsteVFXStupro.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Xunit tests that drive the VFX jump game through scripted Run.Do commands and check the log
    /// lines each command returns, such as sounds, animations, texts and scene changes.
    /// </summary>
    public class VfxTests
    {
        /// <summary>Asserts that lines starting with the expected texts appear in this order.</summary>
        internal static void InOrder(List<string> lines, params string[] expected)
        {
            // Each search starts at the previous match, and FindIndex includes that start index,
            // so two expected prefixes can both be met by one line.
            int at = 0;
            foreach (var e in expected)
            {
                at = lines.FindIndex(at, l => l.StartsWith(e));
                // A missing text fails here, before the next FindIndex could be called with -1.
                Assert.True(at >= 0, "not in order: " + e);
            }
        }

        /// <summary>Runs the round until the scene changes: pad 1 jumps each obstacle about to hit it, pad 2 stands still.</summary>
        private static List<string> PlayOut(Run run, string scene)
        {
            var lines = new List<string>();
            // Pad 1's player is the only one steered; pad 2 gets no input and is left to be hit.
            var film = SpawnPlayers.rb[0];
            // The 3000-frame cap ends the loop even if the scene never changes; each frame is one
            // Run.Do step.
            for (int frame = 0; frame < 3000 && Engine.SceneName == scene; frame++)
            {
                // Pad 1 counts as standing only when it is both at floor height and not moving
                // vertically, so it never presses mid-air.
                bool grounded = film.transform.position.y < 0.01f && Math.Abs(film.velocity.y) < 0.01f;
                // An obstacle counts as close when it is low, to the left of the player, and
                // within 0.8 plus 0.6 times its x speed; at speed 5 that window is 3.8 units, so
                // faster obstacles trigger the jump earlier.
                bool coming = GameObject.FindGameObjectsWithTag("VFX_Object").Any(o => o.transform.position.y < 2 &&
                    o.transform.position.x < film.transform.position.x &&
                    film.transform.position.x - o.transform.position.x < 0.8f + 0.6f * o.GetComponent<Rigidbody>().velocity.x);
                lines.AddRange(run.Do(grounded && coming ? "press Joystick1Button0" : "wait 0.02"));
            }
            return lines;
        }

        [Fact]
        public void JumpTheObstaclesLastOneStandingWins()
        {
            var run = MenuTests.ToGame("VFX_Random");
            var lines = run.Do("wait 4.1");
            // The countdown text ends empty once START has been shown.
            Assert.Equal(new[] { "3", "2", "1", "START", "" }, Run.Texts(lines, "Countdown"));
            Assert.Contains("sound ThemeVFXRandom play", lines);

            // D-pad +1 runs toward -x, away from the kill zone.
            lines = run.Do("axis DPadX1 1", "wait 0.4", "axis DPadX1 0", "wait 0.4");
            // -8.2 is the least distance the 0.4 s walk toward -x must cover.
            Assert.True(SpawnPlayers.rb[0].transform.position.x < -8.2f);
            InOrder(lines, "sound walking1 play", "anim Film(Clone) run=true", "sound walking1 stop", "anim Film(Clone) run=false");
            // The first obstacle came 1.5 s into the count; it flies along +x, pushed harder every 3 s.
            var obstacle = GameObject.FindGameObjectsWithTag("VFX_Object").Single();
            Assert.True(obstacle.transform.position.x > -14 && obstacle.GetComponent<Rigidbody>().velocity.x > 0);
            // The speed is compared to three decimal places.
            Assert.Equal(5.7f, UnityEngine.Object.FindObjectOfType<spawnVFX>().objectSpeed, 3);

            lines = PlayOut(run, "VFX_Random");
            InOrder(lines, "sound JumpSound(Clone) play", "sound CutOut(Clone) play", "param ThemeVFXRandomPara", "anim Film(Clone) winner=true",
                "text FertigText: ", "sound Winner play", "anim FadePanel isReady=true", "scene PastMinigameRanking");
            // Both the winner animation and this ranking are checked against the round played by
            // PlayOut.
            Assert.Equal(new[] { "Player_CA", "Player_Film" }, RankingManager.playerObjectRankList);
        }

        [Fact]
        public void TwoJumpsThenNoInputUntilBackOnTheFloor()
        {
            var run = MenuTests.ToGame("VFX_Random");
            run.Do("wait 4");
            // The third press comes with the D-pad held, checking that a third jump and the run
            // animation are both refused while airborne.
            var lines = run.Do("press Joystick1Button0", "wait 0.2", "press Joystick1Button0", "wait 0.2", "press Joystick1Button0", "axis DPadX1 1", "wait 0.2", "axis DPadX1 0");
            Assert.Equal(2, lines.Count(l => l == "sound JumpSound(Clone) play"));
            Assert.DoesNotContain("anim Film(Clone) run=true", lines);
            Assert.False(VFXcontrol.allowedtojump[0]);

            // Landing on the floor (layer 8) gives the jumps back.
            run.Do("wait 2.5");
            // 2.5 s is enough time to land, so the jump counter is back at zero.
            Assert.True(VFXcontrol.allowedtojump[0]);
            Assert.Equal(0, VFXcontrol.jumpcount[0]);
            Assert.Contains("sound JumpSound(Clone) play", run.Do("press Joystick1Button0"));
        }

        [Fact]
        public void StoryVfxIsTheSixthStory()
        {
            var run = MenuTests.ToAfterMenu();
            // These two values, set before loadTheNextLevel, select the story scene checked below.
            GameManager.firstStoryGame = 4;
            GameManager.whichKindOfGame = 1;
            GameManager.loadTheNextLevel();
            var lines = run.Do("wait 4");
            InOrder(lines, "scene 2005_ErsteVFXStupro", "sound VFXMainTheme play", "text Countdown: START");

            lines = PlayOut(run, "2005_ErsteVFXStupro");
            InOrder(lines, "sound CutOut(Clone) play", "param VFXMainThemePara", "anim Film(Clone) winner=true", "text FertigText: ",
                "sound Winner play", "anim FadePanel isReady=true", "scene PastMinigameRanking");
            Assert.Equal(new[] { "Player_CA", "Player_Film" }, RankingManager.playerObjectRankList);
        }
    }
}
