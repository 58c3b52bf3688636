// The spotlight game 2019_40 Jahre AM: the controller sets the spotlight, a tall trigger, down
// anywhere over x -10..5, z -6..7; the stage holds all of its 2 x 2 spot. The camera stands far in
// front at the light's height, so turning to the light keeps the stage in view.
using FMODUnity;
using UnityEngine;
using static Host.Build;

namespace Host
{
    internal static partial class Scenes
    {
        private static void FortyYears()
        {
            Floor("Stage", new Vector3(-2.5f, 0, 0.5f), new Vector3(17, 1, 15));
            Spawn("SpawnPlayers", 180, 1, new Vector3(-4, 0, -1), new Vector3(-1, 0, -1), new Vector3(-4, 0, 2), new Vector3(-1, 0, 2));
            Emitters("walking", 4);
            foreach (var sound in new[] { "CutOut", "Cry", "Winner", "Finished" }) Emitter(sound);
            Emitter("40JahreTrack").gameObject.AddComponent<StudioGlobalParameterTrigger>().enabled = false;
            Trigger("vierzigJahreParaLoud", true);
            Trigger("vierzigJahrePara");

            // Reaches from its height (11.6) down to the floor.
            var spotlight = Obj("Spotlight", new Vector3(0, 11.6f, 0));
            var cone = spotlight.AddComponent<BoxCollider>();
            cone.isTrigger = true;
            cone.center = new Vector3(0, -5.8f, 0);
            cone.size = new Vector3(2, 11.6f, 2);
            var control = spotlight.AddComponent<vierzigJahreController>();
            control.triggerObject = spotlight;
            control.FadePanel = Fade();
            control.timerText = Text("Timer");
            control.startTimerText = Text("StartTimer");
            control.fertigText = Text("FertigText");

            var camera = Obj("Main Camera", new Vector3(-2.5f, 11.6f, -30), tag: "MainCamera");
            camera.AddComponent<Camera>();
            camera.AddComponent<cameraAM40>().targetCube = spotlight;
            Add<Light>("StageLightLeft", new Vector3(-10, 12, -6)).gameObject.AddComponent<SpotlightMovement>();
            Add<Light>("StageLightRight", new Vector3(5, 12, -6)).gameObject.AddComponent<SpotlightMovement>();
            ExitGame();
        }
    }
}
