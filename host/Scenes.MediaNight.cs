// The story games 1983_ErsteMedianight and 2004_25_JahreAM: a race along -z from the spawn row
// (z 0) through five trigger zones (z -3 .. -15) into the goal box (z -18 .. -22), between walls.
// Each zone drops its prop just past it on one side (|x| 2..4), clear of the spawn lanes (|x| <= 1.5);
// the controller on the goal box ranks the arrivals.
using FMODUnity;
using UnityEngine;
using static Host.Build;

namespace Host
{
    internal static partial class Scenes
    {
        private static void ErsteMedianight()
        {
            var goal = RaceCourse();
            var controller = goal.AddComponent<firstMediaNightController>();
            controller.FadePanelAnim = Fade();
            controller.amLight1 = Obj("AMLight1");
            controller.amLight2 = Obj("AMLight2");
            controller.startTimerText = Text("StartTimer");
            controller.fertigText = Text("FertigText");
            var props = Props();
            for (int i = 1; i <= 5; i++)
            {
                var zone = Zone(i).AddComponent<fallingOnTrigger1983>();
                zone.whichTrigger = i;
                zone.fallingObjects = props;
            }
            Emitters("walking", 4);
            Emitter("Yippie");
            Emitter("Loser");
            Emitter("SecretTrack").gameObject.AddComponent<StudioGlobalParameterTrigger>().enabled = false;
            Decoration();
            ExitGame();
        }

        private static void FuenfundzwanzigJahreAM()
        {
            var goal = RaceCourse();
            var controller = goal.AddComponent<mediaNightController>();
            controller.FadePanelAnim = Fade();
            controller.amLight1 = Obj("AMLight1");
            controller.amLight2 = Obj("AMLight2");
            controller.startTimerText = Text("StartTimer");
            controller.fertigText = Text("FertigText");
            controller.bot = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                controller.bot[i] = Obj("Bot" + (i + 1), new Vector3(-5.5f, 0, -2 - 5 * i));
                controller.bot[i].AddComponent<Animator>();
            }
            var props = Props();
            for (int i = 1; i <= 5; i++)
            {
                var zone = Zone(i).AddComponent<fallingOnTrigger>();
                zone.whichTrigger = i;
                zone.fallingObjects = props;
            }
            Emitters("walking", 4);
            Emitter("GreenGoal");
            Emitter("Loser");
            Emitter("SecretTrack25Jahre").gameObject.AddComponent<StudioGlobalParameterTrigger>().enabled = false;
            Trigger("SecretTrack25JahreLoud", true);
            Decoration();
            ExitGame();
        }

        /// <summary>The walled floor, the players on the spawn row, and the goal box (a trigger) for the controller.</summary>
        private static GameObject RaceCourse()
        {
            Floor("Floor", new Vector3(0, 0, -11), new Vector3(12, 2, 30));
            Floor("WallLeft", new Vector3(-6.5f, 3, -11), new Vector3(1, 3, 30));
            Floor("WallRight", new Vector3(6.5f, 3, -11), new Vector3(1, 3, 30));
            Floor("WallBack", new Vector3(0, 3, 4.5f), new Vector3(14, 3, 1));
            Floor("WallFront", new Vector3(0, 3, -26.5f), new Vector3(14, 3, 1));
            Spawn("SpawnPlayers", 180, 1, new Vector3(-1.5f, 0, 0), new Vector3(-0.5f, 0, 0), new Vector3(0.5f, 0, 0), new Vector3(1.5f, 0, 0));
            var goal = Obj("GoalBox", new Vector3(0, 1, -20));
            var box = goal.AddComponent<BoxCollider>();
            box.size = new Vector3(6, 2, 4);
            box.isTrigger = true;
            return goal;
        }

        /// <summary>The five props, hanging beside the lanes just past their zones: a box with the wood sound, no body yet.</summary>
        private static GameObject[] Props()
        {
            var props = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                props[i] = Obj("Prop" + (i + 1), new Vector3(i % 2 == 0 ? -3 : 3, 5, -4.5f - 3 * i));
                props[i].AddComponent<BoxCollider>().size = new Vector3(2, 1, 1);
                props[i].AddComponent<fallingColissionSound>();
                AddEmitter(props[i]);
            }
            return props;
        }

        /// <summary>A trigger zone across the whole course.</summary>
        private static GameObject Zone(int which)
        {
            var zone = Obj("Zone" + which, new Vector3(0, 1, -3 * which));
            var box = zone.AddComponent<BoxCollider>();
            box.size = new Vector3(12, 2, 1);
            box.isTrigger = true;
            return zone;
        }

        /// <summary>Blinking lights, a visitor walking the gallery, and a chair beside the spawn row that sounds when pushed.</summary>
        private static void Decoration()
        {
            var lights = Add<blinkingLights>("BlinkingLights", new Vector3(0, 6, -11)).gameObject;
            for (int i = 1; i <= 3; i++) Obj("BlinkLight" + i, new Vector3(-8 + 4 * i, 6, -11), lights);
            // The visitor walks along its local y and turns about its local z: start facing +x, turning about world down.
            Add<visitorWalking>("Visitor").transform.rotation = Quaternion.LookRotation(new Vector3(0, -1, 0), Vector3.right);
            var chair = Add<chairMovemenetSound>("Chair", new Vector3(4, 0.3f, 0));
            chair.gameObject.AddComponent<Rigidbody>();
            chair.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 0.6f);
            chair.volumeUp = Trigger("ChairVolumeUp").GetComponent<StudioGlobalParameterTrigger>();
            chair.volumeDown = Trigger("ChairVolumeDown").GetComponent<StudioGlobalParameterTrigger>();
        }
    }
}
