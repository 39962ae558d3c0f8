// Stand-in for the Unity engine's render, sound and UI parts (UnityEngine, UnityEngine.UI): they keep their state only.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Material : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Stays true until Stop is called, since nothing here runs out. In Unity, isPlaying turns
        /// false when the clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }

        // A disabled source does not play.
        public void Play() { isPlaying = enabled && gameObject.activeInHierarchy; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        public Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetInteger(string name, int value) { values[name] = value; }
        public void SetBool(string name, bool value) { values[name] = value; }
        public int GetInteger(string name) { return values.TryGetValue(name, out object v) ? (int)v : 0; }
        public bool GetBool(string name) { return values.TryGetValue(name, out object v) && (bool)v; }
        public void Play(int stateNameHash, int layer, float normalizedTime) { values["state"] = stateNameHash + " at " + normalizedTime.ToString("F2"); }
    }

    public class SkinnedMeshRenderer : Component
    {
        public Material material;
    }

    public class LineRenderer : Component { }

    public class Collider2D : Behaviour { }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Returns the first camera on an active object, whatever its tag, while Unity's main is
        /// the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return FindObjectOfType<Camera>(); } }
    }

    public class ParticleSystem : Component
    {
        public float duration = 1f;
        float startedAt;

        // Plays from the moment its object becomes active.
        void OnEnable() { startedAt = Time.time; }

        public bool IsAlive() { return gameObject.activeInHierarchy && Time.time - startedAt < duration; }
    }

    public static class RectTransformUtility
    {
        // As for an overlay canvas: the screen point on the rectangle's plane.
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.localPosition.z);
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get { return Engine.SceneName(buildIndex); } }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.activeScene }; }
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestLoad(sceneBuildIndex); }

        public static void LoadScene(string sceneName)
        {
            int index = Engine.SceneIndex(sceneName);
            if (index < 0) Debug.Log("Scene '" + sceneName + "' couldn't be loaded");
            else Engine.RequestLoad(index);
        }
    }
}
