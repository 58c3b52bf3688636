// Stand-in for the Unity engine: Animator (parameters printed when a script changes them), Camera,
// renderers and lights. Nothing is drawn; a renderer's visibility is its place in a camera's view; a
// light's colour is printed once a frame when it has changed while shown.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    /// <summary>Parameter changes are printed once a frame, as the screen would show them: a bool set and
    /// reset within one frame prints nothing.</summary>
    public class Animator : Behaviour
    {
        private Dictionary<string, bool> bools = new Dictionary<string, bool>();
        private Dictionary<string, bool> shown = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
            Engine.Changed(this);
        }

        internal override void PrintChanges()
        {
            foreach (var pair in bools)
            {
                shown.TryGetValue(pair.Key, out bool old);
                if (old == pair.Value) continue;
                shown[pair.Key] = pair.Value;
                Engine.Print("anim " + gameObject.name + " " + pair.Key + "=" + (pair.Value ? "true" : "false"));
            }
        }

        internal override void Cloned()
        {
            bools = new Dictionary<string, bool>(bools);
            shown = new Dictionary<string, bool>(shown);
        }
    }

    public class Animation : Behaviour { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float aspect = 16f / 9f;
        internal const float screenWidth = 1920, screenHeight = 1080;

        public static Camera main
        {
            get
            {
                foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    var cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabled) return cam;
                }
                return null;
            }
        }

        /// <summary>Whether a world point lies inside this camera's view (in front, within the field of view).</summary>
        internal bool Sees(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (point - transform.position);
            if (local.z <= 0.01f) return false;
            float halfV = (float)Math.Tan(fieldOfView * Math.PI / 360);
            return Math.Abs(local.y / local.z) <= halfV && Math.Abs(local.x / local.z) <= halfV * aspect;
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float halfV = (float)Math.Tan(fieldOfView * Math.PI / 360);
            float nx = (pos.x / screenWidth * 2 - 1) * halfV * aspect;
            float ny = (pos.y / screenHeight * 2 - 1) * halfV;
            return new Ray(transform.position, transform.rotation * new Vector3(nx, ny, 1));
        }
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
    }

    public class Renderer : Behaviour
    {
        internal bool visible;
        /// <summary>The mesh's box in its own space; a BoxCollider added beside the renderer takes it, as in Unity.</summary>
        public Bounds localBounds { get; set; }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        private List<Vector3> points = new List<Vector3>();

        public int positionCount
        {
            get => points.Count;
            set
            {
                while (points.Count < value) points.Add(Vector3.zero);
                if (points.Count > value) points.RemoveRange(value, points.Count - value);
            }
        }

        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public Vector3 GetPosition(int index) => points[index];
        internal override void Cloned() => points = new List<Vector3>(points);
    }

    public class Light : Behaviour
    {
        private Color _color = Color.white, shownColor = Color.white;

        public Color color
        {
            get => _color;
            set { _color = value; Engine.Changed(this); }
        }

        internal override void PrintChanges() => Engine.PrintColor(this, ref shownColor, _color);
    }
}
