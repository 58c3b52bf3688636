// The jump-the-obstacles games, VFX_Random and the story 2005_ErsteVFXStupro: a stage along x. The
// players stand in a row on the floor (layer 8); obstacles spawn at the left, past the x = -10.5 the
// scripts hold the players at, and are pushed along +x; the kill zone is at the right.
using StandIn;
using UnityEngine;
using static Host.Build;

namespace Host
{
    internal static partial class Scenes
    {
        private static void VfxRandom()
        {
            JumpStage();
            var control = KillZone().AddComponent<VFXcontrol>();
            control.countdown = Text("Countdown");
            control.fertigtext = Text("FertigText");
            control.FadePanelAnim = Fade();
            var spawner = Add<spawnVFX>("SpawnVFX");
            spawner.spawnObjects = Obstacles();
            spawner.spawnLocations = ObstacleLocations();
            spawner.objectSpeed = 5;
            Emitter("ThemeVFXRandom");
            Trigger("ThemeVFXRandomPara");
            Trigger("ThemeVFXRandomParaReset", true);
            ExitGame();
        }

        private static void ErsteVfxStupro()
        {
            JumpStage();
            var control = KillZone().AddComponent<VFX_Control_Story>();
            control.countdown = Text("Countdown");
            control.fertigText = Text("FertigText");
            control.FadePanelAnim = Fade();
            var spawner = Add<spawnVFX_Story>("SpawnVFX");
            spawner.spawnObjects = Obstacles();
            spawner.spawnLocations = ObstacleLocations();
            spawner.objectSpeed = 5;
            Emitter("VFXMainTheme");
            Trigger("VFXMainThemePara");
            ExitGame();
        }

        /// <summary>The floor on layer 8, the players in a row on it, their footsteps and the winner's sound.</summary>
        private static void JumpStage()
        {
            Floor("Floor", new Vector3(-2, 0, 0), new Vector3(32, 1, 6)).layer = 8;
            Spawn("SpawnPlayers", 0, 1, new Vector3(-8, 0, 0), new Vector3(-6.5f, 0, 0), new Vector3(-5, 0, 0), new Vector3(-3.5f, 0, 0));
            Emitters("walking", 4);
            Emitter("Winner");
        }

        /// <summary>A trigger over the floor from x = 1 to its right end.</summary>
        private static GameObject KillZone()
        {
            var zone = Obj("KillZone", new Vector3(7.5f, 3, 0));
            var box = zone.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(13, 10, 6);
            return zone;
        }

        /// <summary>Low (jump over it), middle (jump high) and high (don't jump into it), left of the stage.</summary>
        private static Transform[] ObstacleLocations() => new[]
        {
            Obj("SpawnLow", new Vector3(-14, 0.7f, 0)).transform, Obj("SpawnMiddle", new Vector3(-14, 1.3f, 0)).transform,
            Obj("SpawnHigh", new Vector3(-14, 2.6f, 0)).transform
        };

        /// <summary>The obstacle prefabs: they fly (no gravity) and the spawner pushes them.</summary>
        private static GameObject[] Obstacles()
        {
            Engine.MakingAssets = true;
            var prefabs = new GameObject[2];
            for (int i = 0; i < prefabs.Length; i++)
            {
                prefabs[i] = Obj(i == 0 ? "Fireball" : "Smoke", tag: "VFX_Object");
                prefabs[i].AddComponent<Rigidbody>().useGravity = false;
                prefabs[i].AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 0.6f);
            }
            Engine.MakingAssets = false;
            return prefabs;
        }
    }
}
