// Wuerfel: push the others off the cube platform into the water.
using UnityEngine;
using static Host.Build;

namespace Host
{
    internal static partial class Scenes
    {
        private static void Wuerfel()
        {
            Floor("Platform", Vector3.zero, new Vector3(8, 4, 8));
            Spawn("SpawnPlayers", 0, 2, new Vector3(-2, 0, -2), new Vector3(2, 0, -2), new Vector3(-2, 0, 2), new Vector3(2, 0, 2));

            // The trigger box spans 40 by 40 units around the platform and y = -7 to -5, so it
            // sits well below the platform and anything that falls off lands in it.
            var water = Obj("Water", new Vector3(0, -6, 0));
            var box = water.AddComponent<BoxCollider>();
            box.size = new Vector3(40, 2, 40);
            box.isTrigger = true;
            // The control script sits on the water object itself, so the trigger's messages reach
            // it.
            var control = water.AddComponent<wuerfel_control>();
            control.FadePanelAnim = Fade();
            control.startTimerText = Text("StartTimer");
            control.fertigText = Text("Fertig");

            Emitters("walking", 4);
            foreach (var name in new[] { "Crows", "Startsequenz", "WuerfelMusic", "Winner" }) Emitter(name);
            Emitter("WuerfelLoud", true);
            // The global parameter trigger is added switched off, so it does not fire when the
            // scene loads.
            Emitter("WuerfelQuiet").gameObject.AddComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = false;
            ExitGame();
        }
    }
}
