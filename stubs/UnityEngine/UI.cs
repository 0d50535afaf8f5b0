// Plain stand-in for the Unity engine: UI components, event system, tilemaps and scenes. The scene
// list and the pointer are set by the host's part (Host.cs).
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    /// <summary>Its value is held between minValue and maxValue.</summary>
    public class Slider : Behaviour
    {
        public float maxValue = 1;
        internal float minValue;
        [SerializeField] float current;

        public float value
        {
            get => current;
            set => current = Mathf.Clamp(value, minValue, maxValue);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        internal bool pointerOverUI;

        public static EventSystem current { get; } = new EventSystem();

        public bool IsPointerOverGameObject() => pointerOverUI;
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.Tilemaps
{
    public class Tilemap : Component
    {
        public Color color = Color.white;
    }

    public class TilemapRenderer : Renderer
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneUtility
    {
        public static string GetScenePathByBuildIndex(int buildIndex) =>
            buildIndex >= 0 && buildIndex < SceneManager.paths.Count ? SceneManager.paths[buildIndex] : "";
    }

    /// <summary>Loading a scene makes it active and drops the old scene's objects, but those kept
    /// with DontDestroyOnLoad.</summary>
    public static class SceneManager
    {
        internal static readonly List<string> paths = new List<string>();
        internal static int active;

        public static int sceneCountInBuildSettings => paths.Count;

        public static Scene GetActiveScene() => new Scene { name = Path.GetFileNameWithoutExtension(SceneUtility.GetScenePathByBuildIndex(active)), buildIndex = active };

        public static void LoadScene(string sceneName) =>
            LoadScene(paths.FindIndex(p => Path.GetFileNameWithoutExtension(p) == sceneName));

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= paths.Count)
            {
                Debug.LogError("Scene " + sceneBuildIndex + " is not in the build");
                return;
            }
            // Old objects go at once, while Unity completes the load in the next frame. The new
            // scene's objects are not built here.
            foreach (GameObject go in Host.objects.Where(go => !go.keptOnLoad && go.transform.parent == null).ToList())
                Host.Destroy(go);
            active = sceneBuildIndex;
            Time.levelLoadTime = Time.time;
        }
    }
}
