// Scripts that sit in no game scene (Standard Assets utilities and loose components): each is held
// by a scene that the test builds the way a Unity scene would hold it, and driven with host commands.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using Xunit;

namespace Tests
{
    /// <summary>Stands in for the Standard Assets character that PlaceTargetWithMouse sends its target to.</summary>
    public class Follower : MonoBehaviour
    {
        public Transform target;
        private void SetTarget(Transform newTarget) => target = newTarget;
    }

    public class LooseScriptTests
    {
        /// <summary>A fresh run that loads the scene "Loose", built by the given code (its objects woken in creation order).</summary>
        internal static Run Scene(Action build)
        {
            // The Run is made first because its constructor resets the game's static fields and
            // boots the host. Only after that is "Loose" registered and loaded, so the build runs
            // against clean state.
            var run = new Run();
            Engine.RegisterScene("Loose", build);
            Engine.LoadNow("Loose");
            // A Do with no commands runs nothing and only moves the run's read mark to the end of
            // the output. Lines printed while the scene loaded therefore stay in Lines but are not
            // returned by the test's first Do.
            run.Do();
            return run;
        }

        internal static GameObject Obj(string name, Vector3 position = default, GameObject parent = null)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.parent = parent.transform;
            // The position is set in world space and defaults to the origin, also for children.
            go.transform.position = position;
            return go;
        }

        /// <summary>A body without gravity, so only the script moves it.</summary>
        internal static Rigidbody Body(string name)
        {
            var body = Obj(name).AddComponent<Rigidbody>();
            body.useGravity = false;
            return body;
        }

        internal static void Near(Vector3 expected, Vector3 actual)
        {
            // The tolerance applies to the length of the difference vector, not to each component
            // separately.
            Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", was " + actual);
        }

        [Fact]
        public void SceneAndUrlLoaderClosesItsMenuLoadsTheSceneAndOpensUrls()
        {
            var run = Scene(() =>
            {
                var loader = Obj("SceneLoader");
                Obj("PauseMenu", parent: loader).AddComponent<PauseMenu>();
                loader.AddComponent<SceneAndURLLoader>();
            });
            // The whole output is compared, so opening the URL must print exactly one line.
            Assert.Equal(new[] { "url https://example.org/am40" }, run.Do("send SceneLoader LoadURL https://example.org/am40"));
            // Only the first two lines are checked: the pause menu must be hidden before the scene
            // changes, and any lines the load prints after that are ignored.
            Assert.Equal(new[] { "hide PauseMenu", "scene After_Menu" }, run.Do("send SceneLoader SceneLoad After_Menu").Take(2));
        }

        [Fact]
        public void MenuSceneLoaderAddsOneCopyOfItsMenu()
        {
            Scene(() =>
            {
                // The menu is created while MakingAssets is on and switched off before the loader.
                // The check below expects only the clone to be found by tag, so the original made
                // this way must not count as a scene object.
                Engine.MakingAssets = true;
                var menu = new GameObject("MenuUI") { tag = "MenuUI" };
                Engine.MakingAssets = false;
                Obj("MenuSceneLoader").AddComponent<MenuSceneLoader>().menuUI = menu;
            }).Do("wait 0.1");
            // Assert.Single fails on zero matches and on two, so this checks that exactly one copy
            // was added.
            Assert.Equal("MenuUI(Clone)", Assert.Single(GameObject.FindGameObjectsWithTag("MenuUI")).name);
        }

        [Fact]
        public void LevelResetClickReloadsTheLoadedScene()
        {
            var run = Scene(() => Obj("Reset").AddComponent<LevelReset>());
            // The reference is kept so the test can see that the reload replaced this object.
            var before = GameObject.Find("Reset");
            Assert.Equal(new[] { "scene Loose" }, run.Do("click Reset"));
            // This uses == rather than Assert.Null, so the UnityEngine.Object equality operator
            // can report the destroyed object as null even though the C# reference is still set.
            Assert.True(before == null);
            // A new "Reset" exists, which shows that the scene's build code ran again.
            Assert.NotNull(GameObject.Find("Reset"));
        }

        [Fact]
        public void ClickOnAColliderPlacesTheTargetAboveItAndSendsIt()
        {
            Follower follower = null;
            var run = Scene(() =>
            {
                // The camera sits at (0, 10, -10) and is pitched 45 degrees down. Its centre ray
                // therefore drops 10 over 10 units forward and meets y = 0 at z = 0, the top face
                // of the ground box centred at y = -0.5.
                var camera = Obj("Main Camera", new Vector3(0, 10, -10));
                camera.tag = "MainCamera";
                camera.transform.rotation = Quaternion.Euler(45, 0, 0);
                camera.AddComponent<Camera>();
                Obj("Ground", new Vector3(0, -0.5f, 0)).AddComponent<BoxCollider>().size = new Vector3(20, 1, 20);
                follower = Obj("Walker").AddComponent<Follower>();
                // The marker starts at (5, 5, 5), so reaching (0, 1.5, 0) can only come from the
                // click, at 1.5 above the hit point.
                Obj("Marker", new Vector3(5, 5, 5)).AddComponent<PlaceTargetWithMouse>().setTargetOn = follower.gameObject;
            });
            var marker = GameObject.Find("Marker").transform;
            // The screen's middle looks at the ground's centre; moving while held does nothing.
            run.Do("mouse 960 540", "hold Mouse0", "mouse 1500 700", "wait 0.1", "release Mouse0");
            Near(new Vector3(0, 1.5f, 0), marker.position);
            // Follower.target is only written by its private SetTarget, so this shows the marker
            // was sent on to the follower.
            Assert.Equal(marker, follower.target);

            // The top edge looks past the ground's far edge: nothing is hit.
            run.Do("mouse 960 1080", "press Mouse0");
            // A miss leaves the marker where the first click put it.
            Near(new Vector3(0, 1.5f, 0), marker.position);
        }

        [Fact]
        public void NextCameraShowsTheNextObjectAndItsName()
        {
            var run = Scene(() =>
            {
                var cameras = new[] { Obj("Cam1"), Obj("Cam2"), Obj("Cam3") };
                // Only Cam1 starts active, so the switch begins at index 0.
                cameras[1].SetActive(false);
                cameras[2].SetActive(false);
                var cameraSwitch = Obj("Switch").AddComponent<CameraSwitch>();
                cameraSwitch.objects = cameras;
                cameraSwitch.text = Obj("CameraName").AddComponent<Text>();
            });
            // This line was printed while the scene loaded, so the test reads it from Lines: the
            // Do inside Scene had already consumed it.
            Assert.Contains("text CameraName: Cam1", run.Lines);
            Assert.Equal(new[] { "hide Cam1", "show Cam2", "text CameraName: Cam2" }, run.Do("send Switch NextCamera"));
            Assert.Equal(new[] { "hide Cam2", "show Cam3", "text CameraName: Cam3" }, run.Do("send Switch NextCamera"));
            // From Cam3 the switch wraps to Cam1. Show and hide come out in array order, not in
            // the order of switching.
            Assert.Equal(new[] { "show Cam1", "hide Cam3", "text CameraName: Cam1" }, run.Do("send Switch NextCamera"));
        }

        [Fact]
        public void MenuControlCyclesTheShownFigureOnItsPad()
        {
            var figures = new List<GameObject>();
            // One builder serves both controller numbers. The shared list is cleared on each build
            // so that it holds only the current scene's figures.
            Func<int, Run> scene = controller => Scene(() =>
            {
                figures.Clear();
                foreach (var name in new[] { "Filmer", "CAler", "IMler", "EMler", "TVler", "VFXler", "Toner" })
                {
                    var figure = Obj(name);
                    // Every renderer starts disabled, so shown() reports exactly the figures the
                    // control turned on.
                    figure.AddComponent<MeshRenderer>().enabled = false;
                    figures.Add(figure);
                }
                var control = Obj("MenuControl").AddComponent<Menu_Control>();
                control.filmer = figures[0]; control.caler = figures[1]; control.imler = figures[2]; control.emler = figures[3];
                control.tvler = figures[4]; control.vfxler = figures[5]; control.toner = figures[6];
                control.whichcontroller = controller;
            });
            var run = scene(0);
            Func<string> shown = () => string.Join(" ", figures.Where(f => f.GetComponent<MeshRenderer>().enabled).Select(f => f.name));
            // This instance listens to pad 1, so pad 2's A must not move it; Filmer, its starting
            // figure, must be the one shown.
            run.Do("press Joystick2Button0", "wait 0.1");
            Assert.Equal("Filmer", shown());

            var cycle = new List<string>();
            for (int i = 0; i < 8; i++)
            {
                run.Do("press Joystick1Button0");
                cycle.Add(shown());
            }
            // Seven figures and eight presses: the seventh press wraps back to Filmer and the
            // eighth lands on CAler.
            Assert.Equal(new[] { "CAler", "IMler", "EMler", "TVler", "VFXler", "Toner", "Filmer", "CAler" }, cycle);
            // Holding the D-pad left steps backward from CAler, past Filmer and Toner, and the
            // test expects it to stop on VFXler.
            run.Do("axis DPadX1 -1", "wait 0.1");
            Assert.Equal("VFXler", shown());

            // Pad 2's instance starts at its own figure, CAler, and A moves on from it.
            run = scene(1);
            // One 0.02 s frame is enough for the pad-2 instance to show its own figure.
            run.Do("wait 0.02");
            Assert.Equal("CAler", shown());
            run.Do("press Joystick2Button0");
            Assert.Equal("IMler", shown());
        }

        [Fact]
        public void MediaControllerPushesTheBodiesWhileNotBothNightsAreFinished()
        {
            var bodies = new Rigidbody[4];
            var run = Scene(() =>
            {
                // The bodies go into the static SpawnPlayers.rb array so the controller can find
                // them there. Run restores that array before the next test.
                for (int i = 0; i < 4; i++) SpawnPlayers.rb[i] = bodies[i] = Body("Player" + (i + 1));
                Obj("MediaController").AddComponent<MediaController>();
            });
            // Pads 1 and 2: X along z, Y along -x; pads 3 and 4: X along x, Y along z.
            run.Do("axis DPadX1 1", "axis DPadY2 1", "axis DPadX3 1", "axis DPadY4 1", "wait 1");
            // One second of full input leaves a speed of 15 along each pad's axis.
            Near(new Vector3(0, 0, 15), bodies[0].velocity);
            Near(new Vector3(-15, 0, 0), bodies[1].velocity);
            Near(new Vector3(15, 0, 0), bodies[2].velocity);
            Near(new Vector3(0, 0, 15), bodies[3].velocity);

            // Both flags are static and are set straight on the type. Run's reset puts them back
            // before the next test.
            mediaNightController.gameFinished = true;
            run.Do("axis DPadX1 -1", "wait 1");
            Near(Vector3.zero, bodies[0].velocity);
            firstMediaNightController.gameFinito = true;
            run.Do("wait 1");
            Near(Vector3.zero, bodies[0].velocity);
        }

        [Fact]
        public void PathSeekingPatrolsTheFirstThreePointsRunning()
        {
            PathSeeking seeker = null;
            var run = Scene(() =>
            {
                var walker = Obj("Visitor", new Vector3(-3, 0, 0));
                walker.AddComponent<Animator>();
                walker.AddComponent<NavMeshAgent>();
                seeker = walker.AddComponent<PathSeeking>();
                // The fourth point, at (30, 0, 30), lies outside the 6 by 6 square that the loop
                // checks, so visiting it would fail the bound check.
                seeker.points = new[] { new Vector3(0, 0, 0), new Vector3(6, 0, 0), new Vector3(6, 0, 6), new Vector3(30, 0, 30) }
                    .Select((p, i) => Obj("Point" + i, p).transform).ToArray();
            });
            Assert.Equal(new[] { "anim Visitor run=true" }, run.Do("wait 0.02"));
            var visits = new List<int> { seeker.i };
            // 800 frames of 0.02 s make 16 simulated seconds. The index is recorded only when it
            // changes.
            for (int n = 0; n < 800; n++)
            {
                run.Do("wait 0.02");
                Vector3 p = seeker.transform.position;
                Assert.True(p.x <= 6 && p.z <= 6, "left the patrol at " + p);
                if (seeker.i != visits.Last()) visits.Add(seeker.i);
            }
            // The patrol cycles through indices 0 to 2 and never picks index 3.
            Assert.Equal(new[] { 0, 1, 2, 0, 1, 2, 0, 1, 2, 0 }, visits.Take(10));
        }

        [Fact]
        public void PadsPushTheirPlayersBodies()
        {
            Rigidbody[] jumpers = null, walkers = null;
            var run = Scene(() =>
            {
                jumpers = new[] { Body("Jumper1"), Body("Jumper2"), Body("Jumper3"), Body("Jumper4") };
                var train = Obj("JumpOnTheTrain").AddComponent<jumpOnTheTrain>();
                (train.player1, train.player2, train.player3, train.player4) = (jumpers[0].gameObject, jumpers[1].gameObject, jumpers[2].gameObject, jumpers[3].gameObject);
                walkers = new[] { Body("Walker1"), Body("Walker2"), Body("Walker3"), Body("Walker4") };
                var cube = Obj("WuerfelCharController").AddComponent<Würfel_Char_Controller>();
                (cube.player1, cube.player2, cube.player3, cube.player4) = (walkers[0].gameObject, walkers[1].gameObject, walkers[2].gameObject, walkers[3].gameObject);
            });
            // A: an impulse up and along z for that pad's player only.
            run.Do("press Joystick3Button0");
            // The velocities are compared exactly. An impulse of (0, 0.7, 1) on a body of the
            // default mass 1 gives that velocity, and only pad 3's jumper gets it.
            Assert.Equal(new[] { Vector3.zero, Vector3.zero, new Vector3(0, 0.7f, 1), Vector3.zero }, jumpers.Select(b => b.velocity));

            // D-pad: 1.5 units/s more each second, X to -x and Y to -z.
            run.Do("axis DPadX2 1", "axis DPadY2 -1", "wait 1");
            // DPadX2 at 1 gives -1.5 along x, and DPadY2 at -1 pushed toward -z gives +1.5 along
            // z.
            Near(new Vector3(-1.5f, 0, 1.5f), walkers[1].velocity);
            Assert.Equal(new[] { Vector3.zero, Vector3.zero, Vector3.zero }, new[] { walkers[0], walkers[2], walkers[3] }.Select(b => b.velocity));
        }

        [Fact]
        public void PressesOnAnyPadAndTheTimerFillTheBar()
        {
            Image bar = null;
            var run = Scene(() =>
            {
                bar = Obj("LoadingBar").AddComponent<Image>();
                var fill = Obj("Fill").AddComponent<FillLoadingBar>();
                fill.loadingBar = bar;
                fill.anim = Obj("FadePanel").AddComponent<Animator>();
            });
            // Four rounds of four pads make 16 presses, filling 16 of 20 steps, so the fill is
            // 0.8.
            for (int i = 0; i < 4; i++) run.Do("press Joystick1Button0 Joystick2Button0 Joystick3Button0 Joystick4Button0");
            Assert.Equal(16 / 20f, bar.fillAmount, 3);
            // One more for every 100 frames.
            run.Do("wait 1.9");
            Assert.Equal(16 / 20f, bar.fillAmount, 3);
            run.Do("wait 0.02");
            Assert.Equal(17 / 20f, bar.fillAmount, 3);
            // Two presses bring the bar to 19 of 20 and print nothing.
            Assert.Empty(run.Do("press Joystick1Button0 Joystick2Button0"));
            // The 20th press fills the bar and sets the fade panel's isReady.
            Assert.Equal(new[] { "anim FadePanel isReady=true" }, run.Do("press Joystick3Button0"));
            Assert.Equal(1, bar.fillAmount, 3);
        }

        [Fact]
        public void EachJumpAddsAnInkPointInRows()
        {
            LineRenderer line = null;
            var run = Scene(() =>
            {
                var inker = Obj("Inker", new Vector3(-6, 3, 0));
                line = inker.AddComponent<LineRenderer>();
                var ink = inker.AddComponent<Inker>();
                // Six dots in two rows make three dots per row.
                ink.dotAmount = 6;
                ink.rows = 2;
                ink.borderPoint = Obj("Border", new Vector3(6, -1, 0));
            });
            // Two jumps give two points.
            run.Do("wait 0.1", "press Space", "press Space");
            Assert.Equal(2, line.positionCount);
            for (int i = 0; i < 5; i++) run.Do("press Space");
            // Seven jumps in all, but the count stops at dotAmount, 6.
            Assert.Equal(6, line.positionCount);

            // Three to a row, each 2 to 6 further right (4 a dot); then back to the left and 2 down.
            var points = Enumerable.Range(0, 6).Select(line.GetPosition).ToArray();
            // The first step of each row is measured from the inker's x of -6. The others are
            // measured between neighbouring dots in that row.
            float[] steps = { points[0].x + 6, points[1].x - points[0].x, points[2].x - points[1].x, points[3].x + 6, points[4].x - points[3].x };
            Assert.All(steps, step => Assert.InRange(step, 2, 6));
            // The second row starts about 2 lower than the first, within plus or minus 0.4.
            Assert.InRange(points[3].y - points[2].y, -2.4f, -1.6f);
        }
    }
}
