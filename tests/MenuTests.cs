// Jobs of the menus: intro, character selection, ready check, quit.
using System.Linq;
using StandIn;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test builds a Run, feeds it scripted presses, holds, axis moves and waits through
    /// Run.Do, then checks the printed lines it returns or static state such as GameManager.player
    /// and Engine.SceneName.
    /// </summary>
    public class MenuTests
    {
        /// <summary>Intro, then players 1 and 2 confirm their first characters: After_Menu.</summary>
        internal static Run ToAfterMenu()
        {
            var run = new Run();
            // Button2 on pad 1 starts the intro; pads 1 and 2 then confirm with Button0, and the
            // 12-second wait covers the ten-to-START countdown and the handover, so the scene
            // check only passes once After_Menu is loaded.
            run.Do("press Joystick1Button2", "wait 1", "press Joystick1Button0", "press Joystick2Button0", "wait 12");
            Assert.Equal("After_Menu", Engine.SceneName);
            return run;
        }

        /// <summary>Players 1 and 2 joined through the menus, then the game scene loaded as the board would.</summary>
        internal static Run ToGame(string scene)
        {
            var run = ToAfterMenu();
            // The game scene is loaded straight away, skipping the Gameboard; the players who
            // joined in ToAfterMenu are the ones the game tests steer as pads 1 and 2.
            Engine.LoadNow(scene);
            return run;
        }

        [Fact]
        public void IntroOpensCurtainAndUnlocksSelection()
        {
            var run = new Run();
            Assert.Contains("scene Main_Menu", run.Do("wait 0.1"));
            // Before the intro, B cycles nothing.
            Assert.DoesNotContain(run.Do("press Joystick1Button1", "wait 0.1"), l => l.StartsWith("anim"));

            // Pad 3's Button2 starts the intro here, as pad 1's does elsewhere, so it is not tied
            // to the first pad.
            var lines = run.Do("press Joystick3Button2", "wait 0.6");
            foreach (var expected in new[] { "anim Main Camera reinfahren=true", "anim Logo umfahren=true", "anim Press vorfahren=true",
                "anim Select rueberfahren=true", "param CrowdSound", "sound CurtainMoveL play", "sound CurtainMoveR play", "sound MainSoundtrack play" })
                Assert.Contains(expected, lines);
            Assert.True(CameraMovement.animationDone);

            // Both curtain halves come to rest at the stop point and stay there.
            run.Do("wait 2");
            var left = UnityEngine.GameObject.Find("CurtainLeft").transform;
            var right = UnityEngine.GameObject.Find("CurtainRight").transform;
            // The curtain positions are read, then read again two seconds later: equal readings
            // show the halves have stopped, and the 9.5 to 10.5 range shows where they stopped.
            float[] rest = { left.position.x, right.position.x };
            run.Do("wait 2");
            Assert.Equal(rest, new[] { left.position.x, right.position.x });
            Assert.All(rest, x => Assert.InRange(x, 9.5f, 10.5f));
            // Pad 1's B now brings up TV, which proves selection is unlocked after the intro.
            Assert.Contains("anim TV(Clone) idle=true", run.Do("press Joystick1Button1", "wait 0.1"));
        }

        [Fact]
        public void SelectionCyclesConfirmsAndCountsDown()
        {
            var run = new Run();
            run.Do("press Joystick1Button2", "wait 1");
            // Pad 4 shows EM (3); B skips the figures the others show and wraps: TV, VFX, Ton, EM.
            var cycled = run.Do("press Joystick4Button1", "press Joystick4Button1", "press Joystick4Button1", "press Joystick4Button1", "wait 0.1");
            // Only the cycled figures print idle=true; a line such as "anim TV(Clone) idle=true"
            // split on spaces gives "TV(Clone)", which is trimmed to "TV".
            Assert.Equal(new[] { "TV", "VFX", "Ton", "EM" }, cycled.Where(l => l.EndsWith("idle=true")).Select(l => l.Split(' ')[1].Replace("(Clone)", "")));
            Assert.Contains("sound Player4_Sound play", cycled);

            // Pad 1 confirms twice: added once, and no countdown alone.
            var once = run.Do("press Joystick1Button0", "wait 0.2", "press Joystick1Button0", "wait 2");
            Assert.Contains("anim Film(Clone) winner=true", once);
            Assert.Contains("sound Player1_Selected play", once);
            Assert.DoesNotContain("show Countdown", once);
            // Single proves the second confirm from pad 1 did not add it to GameManager.player
            // again.
            Assert.Single(GameManager.player);

            var lines = run.Do("press Joystick4Button0", "wait 10.5");
            // The handover to After_Menu waits once, not once a frame.
            Assert.Equal(1, Run.Waiting("routines"));
            lines.AddRange(run.Do("wait 1.5"));
            var countdown = Run.Texts(lines, "Countdown");
            Assert.Equal(new[] { "10", "9", "8", "7", "6", "5", "4", "3", "2", "1", "START" }, countdown);
            Assert.True(lines.IndexOf("anim FadePanel isReady=true") < lines.IndexOf("scene After_Menu"));
            // Pairs are (joystickNumber, tagIndex): pad 1 kept Film at index 0, and pad 4 kept EM
            // at index 3 after cycling once round.
            Assert.Equal(new[] { (1, 0), (4, 3) }, GameManager.player.Select(p => (p.joystickNumber, p.tagIndex)));
        }

        [Fact]
        public void ReadyCheckLoadsGameboardWhenAllJoinedAreReady()
        {
            var run = ToAfterMenu();
            run.Do();
            // Pad 3 has not joined; pad 1 pressing twice pings once.
            Assert.Empty(run.Do("press Joystick3Button0", "wait 0.1"));
            Assert.Equal(new[] { "show Check1", "show Light1", "sound Bing3 play" }, run.Do("press Joystick1Button0", "wait 0.1", "press Joystick1Button0", "wait 2"));
            var lines = run.Do("press Joystick2Button0", "wait 4.2");
            Assert.Equal(1, Run.Waiting("invokes"));
            Assert.Equal(new[] { "show Check2", "show Light2", "sound Bing4 play", "show CounterLight", "param MainThemeParamter", "anim FadePanel isReady=true" }, lines);
            // The gameboard appears 0.2 seconds after the single pending invoke that the check
            // above counted.
            Assert.Contains("scene Gameboard", run.Do("wait 0.2"));
            Assert.True(GameManager.startedFirstTime);
            Assert.Equal(2, GameManager.player.Count);
        }

        [Fact]
        public void HoldingStartLongerThanThreeSecondsQuits()
        {
            var run = new Run();
            // A two-second hold stays below the three-second limit, so releasing it must not quit.
            Assert.DoesNotContain("quit", run.Do("hold Joystick2Button7", "wait 2", "release Joystick2Button7", "wait 0.1"));
            Assert.False(Engine.Quit);
            // A hold of 3.1 seconds passes the limit just barely.
            Assert.Contains("quit", run.Do("hold Joystick2Button7", "wait 3.1", "release Joystick2Button7"));
            Assert.True(Engine.Quit);
        }
    }
}
