// Stand-in for FMOD for Unity (FMODUnity, FMOD.Studio, FMOD): no audio. An emitter prints
// "sound <object> play|stop" when it starts or stops, an event instance "sound <event path> play"
// when started; a global parameter trigger prints "param <object>" when it fires. The scenes'
// emitters play when enabled and stop when disabled (PlayEvent ObjectEnable, StopEvent
// ObjectDisable); a trigger fires when enabled.
using StandIn;
using UnityEngine;

namespace FMODUnity
{
    public enum EmitterGameEvent { None, ObjectStart, ObjectDestroy, TriggerEnter, TriggerExit, ObjectEnable, ObjectDisable }

    public class StudioEventEmitter : MonoBehaviour
    {
        public string Event = "";
        public EmitterGameEvent PlayEvent;
        public EmitterGameEvent StopEvent;
        public bool OverrideAttenuation;
        public float OverrideMinDistance;
        public float OverrideMaxDistance;
        internal bool playing;

        private void OnEnable()
        {
            if (PlayEvent == EmitterGameEvent.ObjectEnable) Play();
        }

        private void OnDisable()
        {
            if (StopEvent == EmitterGameEvent.ObjectDisable && playing)
            {
                playing = false;
                if (!Engine.Unloading) Engine.Print("sound " + gameObject.name + " stop");
            }
        }

        private void Play()
        {
            playing = true;
            Engine.Print("sound " + gameObject.name + " play");
        }
    }

    public class StudioGlobalParameterTrigger : MonoBehaviour
    {
        public EmitterGameEvent TriggerEvent = EmitterGameEvent.ObjectEnable;

        private void OnEnable()
        {
            if (TriggerEvent == EmitterGameEvent.ObjectEnable) Engine.Print("param " + gameObject.name);
        }
    }

    public static class RuntimeManager
    {
        public static FMOD.Studio.EventInstance CreateInstance(string path) => new FMOD.Studio.EventInstance(path);
    }
}

namespace FMOD
{
    public enum RESULT { OK }
}

namespace FMOD.Studio
{
    public enum STOP_MODE { ALLOW_FADEOUT, IMMEDIATE }

    public struct EventInstance
    {
        private readonly string path;
        internal EventInstance(string path) { this.path = path; }

        public RESULT start()
        {
            Engine.Print("sound " + path + " play");
            return RESULT.OK;
        }

        public RESULT stop(STOP_MODE mode)
        {
            UnityEngine.Debug.Log("FMOD " + path + ": stop " + mode);
            return RESULT.OK;
        }

        public RESULT release()
        {
            UnityEngine.Debug.Log("FMOD " + path + ": release");
            return RESULT.OK;
        }

        public RESULT setParameterByName(string name, float value, bool ignoreseekspeed = false)
        {
            UnityEngine.Debug.Log("FMOD " + path + ": " + name + " = " + value);
            return RESULT.OK;
        }
    }
}
