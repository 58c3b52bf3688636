// Small helpers the scene builders use to make the objects the scripts look up.
using FMODUnity;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    internal static class Build
    {
        public static GameObject Obj(string name, Vector3 position = default, GameObject parent = null, string tag = null, bool active = true)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.parent = parent.transform;
            go.transform.position = position;
            if (tag != null) go.tag = tag;
            if (!active) go.SetActive(false);
            return go;
        }

        public static T Add<T>(string name, Vector3 position = default, bool active = true) where T : Component =>
            Obj(name, position, active: active).AddComponent<T>();

        /// <summary>An FMOD emitter; enabling it plays it, disabling it stops it.</summary>
        public static StudioEventEmitter Emitter(string name, bool on = false, GameObject parent = null) =>
            AddEmitter(Obj(name, parent: parent), on);

        public static StudioEventEmitter AddEmitter(GameObject go, bool on = false)
        {
            var e = go.AddComponent<StudioEventEmitter>();
            e.PlayEvent = EmitterGameEvent.ObjectEnable;
            e.StopEvent = EmitterGameEvent.ObjectDisable;
            e.enabled = on;
            return e;
        }

        /// <summary>An FMOD global parameter trigger; it fires when enabled.</summary>
        public static GameObject Trigger(string name, bool on = false)
        {
            var go = Obj(name);
            go.AddComponent<StudioGlobalParameterTrigger>().enabled = on;
            return go;
        }

        public static Text Text(string name, bool active = true) => Add<Text>(name, active: active);

        /// <summary>The fade panel: an Animator driven with the bool "isReady".</summary>
        public static Animator Fade() => Add<Animator>("FadePanel");

        public static GameObject[] Objects(string prefix, int count, bool active)
        {
            var list = new GameObject[count];
            for (int i = 0; i < count; i++) list[i] = Obj(prefix + (i + 1), active: active);
            return list;
        }

        public static StudioEventEmitter[] Emitters(string prefix, int count, bool on = false)
        {
            var list = new StudioEventEmitter[count];
            for (int i = 0; i < count; i++) list[i] = Emitter(prefix + (i + 1), on);
            return list;
        }

        /// <summary>A static floor (a box collider with no body) whose top is at the given height.</summary>
        public static GameObject Floor(string name, Vector3 top, Vector3 size)
        {
            var floor = Obj(name, top - new Vector3(0, size.y / 2, 0));
            floor.AddComponent<BoxCollider>().size = size;
            return floor;
        }

        /// <summary>The scene's SpawnPlayers: the characters at the four places, turned and scaled.</summary>
        public static SpawnPlayers Spawn(string name, float rotation, float scale, params Vector3[] places)
        {
            var spawn = Add<SpawnPlayers>(name);
            spawn.spawnPositions = places;
            spawn.roationSpawn = rotation;
            spawn.spawnScale = scale;
            return spawn;
        }

        /// <summary>Every scene has the quit check (hold Start for more than 3 s).</summary>
        public static void ExitGame() => Add<ExitGame>("ExitGame");
    }
}
