// Stand-in for the Unity engine's UI, scene management, navigation, event system and Resources.
// A Text's text and a Graphic's colour are printed once a frame, as the screen would show them, when
// they have changed while shown; nothing is drawn.
using System.Collections.Generic;
using StandIn;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        private Color _color = Color.white, shownColor = Color.white;

        public Color color
        {
            get => _color;
            set { _color = value; Engine.Changed(this); }
        }

        internal override void PrintChanges() => Engine.PrintColor(this, ref shownColor, _color);
    }

    public class Text : Graphic
    {
        private string _text = "", shownText = "";

        public string text
        {
            get => _text;
            set { _text = value; Engine.Changed(this); }
        }

        internal override void PrintChanges()
        {
            base.PrintChanges();
            if (shownText == _text) return;
            shownText = _text;
            if (gameObject.activeInHierarchy) Engine.Print("text " + gameObject.name + ": " + _text);
        }
    }

    public class Image : Graphic
    {
        public float fillAmount { get; set; } = 1;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.SceneName, buildIndex = Engine.BuildOrder.IndexOf(Engine.SceneName) };
        /// <summary>
        /// The index is ignored and the active scene is always returned, unlike Unity, which
        /// returns the loaded scene at that index.
        /// </summary>
        public static Scene GetSceneAt(int index) => GetActiveScene();
        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex >= 0 && sceneBuildIndex < Engine.BuildOrder.Count ? Engine.BuildOrder[sceneBuildIndex] : "#" + sceneBuildIndex);
        public static void LoadScene(string sceneName) => Engine.RequestScene(sceneName);
        /// <summary>
        /// The mode is ignored, so Additive replaces the scene just as Single does, unlike Unity,
        /// where Additive keeps the scenes already loaded.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Engine.RequestScene(sceneName);
    }
}

namespace UnityEngine.AI
{
    /// <summary>No navigation mesh: the agent walks straight toward its destination at its speed.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float height = 2;
        public float radius = 0.5f;
        private Vector3 _destination;
        private bool hasDestination;

        public Vector3 destination { get => _destination; set { _destination = value; hasDestination = true; } }

        private void Update()
        {
            if (!hasDestination) return;
            Vector3 to = _destination - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = to.magnitude <= step ? _destination : transform.position + to.normalized * step;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector3 position;
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly List<KeyValuePair<string, Object>> registry = new List<KeyValuePair<string, Object>>();

        public static T Load<T>(string path) where T : Object
        {
            foreach (var entry in registry)
                if (entry.Key == path && entry.Value is T t) return t;
            return null;
        }

        public static Object[] LoadAll(string path)
        {
            var list = new List<Object>();
            foreach (var entry in registry)
                if (entry.Key.StartsWith(path + "/")) list.Add(entry.Value);
            return list.ToArray();
        }
    }
}
