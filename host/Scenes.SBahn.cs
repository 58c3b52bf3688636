// S-Bahn: the characters stand on a platform (x -10..10, z -2..2, top at y 0) beside a track; the
// train passes along +x with its boarding door facing the platform, and a jump (+y, +z) at the
// right moment lands in the door. A missed jump hits the train's side or flies over the track
// against the far wall, and the character drops onto the track bed (top at y -1).
using FMODUnity;
using UnityEngine;
using static Host.Build;

namespace Host
{
    internal static partial class Scenes
    {
        private static void SBahn()
        {
            Floor("Platform", Vector3.zero, new Vector3(20, 1, 4));
            Floor("TrackBed", new Vector3(0, -1, 4), new Vector3(120, 1, 28));
            Floor("Wall", new Vector3(0, 5, 10.5f), new Vector3(120, 6, 1));
            // A character landing on the track bed sounds the concrete.
            TrainSoundTrigger<concreteColissionSound>("Concrete", new Vector3(0, -0.75f, 6), new Vector3(120, 0.5f, 8));

            Spawn("SpawnPlayersTrain", 0, 1, new Vector3(-4.5f, 0, 0), new Vector3(-1.5f, 0, 0), new Vector3(1.5f, 0, 0), new Vector3(4.5f, 0, 0));
            foreach (var name in new[] { "walking1", "walking2", "walking3", "walking4", "TrainTrackObject", "TrainTrackLoud", "Gleis1SoundTrigger" })
                Emitter(name);
            Trigger("GameBoardResetPara");
            Add<Animator>("bot1");
            Add<Animator>("bot2");

            // The train runs along its local +y: turned -90° about z, local +y is world +x and local x is
            // world -y, so the boxes below give their local sizes as (height, length, depth). Its body
            // spans x -18..-6 (front at -6), y -1..5, z 3..6; each train passes the whole platform.
            var train = Obj("Train", new Vector3(-12, 2, 4.5f));
            train.transform.rotation = Quaternion.Euler(0, 0, -90);
            train.AddComponent<BoxCollider>().size = new Vector3(6, 12, 3);
            // Its defaults are the scene's: 5 trains, the first at 10 units/s, each 2 slower.
            train.AddComponent<trainMovement>().trainsLeft = Text("TrainsLeft");
            // The open door in front of the side near the front (x -8.5..-6.5, y 0.5..3, z 2.2..2.6):
            // the boarding trigger, which chimes when a character boards.
            var door = TrainSoundTrigger<TrainWinSkript>("TrainDoor", new Vector3(-7.5f, 1.75f, 2.4f), new Vector3(2.5f, 2, 0.4f), train).gameObject;
            var player = door.AddComponent<trainPlayer>();
            player.FadePanelAnim = Fade();
            player.startTimerText = Text("StartTimer");
            // The side facing the platform sounds a hit; the front sounds a crush.
            TrainSoundTrigger<trainHitSound>("TrainSide", new Vector3(-12, 2, 2.8f), new Vector3(6, 12, 0.4f), train);
            TrainSoundTrigger<TrainCrushScript>("TrainFront", new Vector3(-5.75f, 2, 4.5f), new Vector3(6, 0.5f, 3), train);

            var paras = new StudioGlobalParameterTrigger[6];
            for (int i = 0; i < paras.Length; i++)
                paras[i] = Trigger("Train" + (i + 1)).GetComponent<StudioGlobalParameterTrigger>();
            Add<testScript>("TrainSounds").trains = paras;
            ExitGame();
        }

        /// <summary>A trigger box (local size) with a sound script and the emitter it plays.</summary>
        private static T TrainSoundTrigger<T>(string name, Vector3 position, Vector3 size, GameObject parent = null) where T : Component
        {
            var go = Obj(name, position, parent);
            var box = go.AddComponent<BoxCollider>();
            box.size = size;
            box.isTrigger = true;
            AddEmitter(go);
            return go.AddComponent<T>();
        }
    }
}
