// Stand-in for the parts of the Unity engine (UnityEngine) that the scripts and the host call. Unity cannot
// run here: the objects live in one scene in memory, and the host (example/) builds it and runs its frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Components of type T on the objects active in the scene.
        public static T[] FindObjectsOfType<T>() =>
            GameObject.Sahne.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour { }

    public class GameObject : Object
    {
        // The objects of the loaded scene; SceneManager.LoadScene empties it.
        internal static readonly List<GameObject> Sahne = new List<GameObject>();
        readonly List<Component> bilesenler = new List<Component>();
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Sahne.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.ebeveyn == null || transform.ebeveyn.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var bilesen = new T { gameObject = this };
            bilesenler.Add(bilesen);
            return bilesen;
        }

        public T GetComponent<T>() => bilesenler.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => bilesenler.OfType<T>().ToArray();

        // Calls the named method, private ones too, on every MonoBehaviour of the object.
        public void SendMessage(string methodName, object value = null)
        {
            bool alindi = false;
            foreach (var betik in GetComponents<MonoBehaviour>())
            {
                var yontem = betik.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (yontem == null) continue;
                yontem.Invoke(betik, yontem.GetParameters().Length == 0 ? null : new[] { value });
                alindi = true;
            }
            if (!alindi) Debug.Log("SendMessage " + methodName + ": " + name + " has no receiver");
        }

        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Sahne.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        internal Transform ebeveyn;
        readonly List<Transform> cocuklar = new List<Transform>();

        public Vector3 eulerAngles => rotation.aci;
        public Transform GetChild(int index) => cocuklar[index];

        public void SetParent(Transform parent)
        {
            ebeveyn?.cocuklar.Remove(this);
            ebeveyn = parent;
            parent?.cocuklar.Add(this);
        }

        // Adds the angles, kept in 0..360 as Unity reads them back.
        public void Rotate(Vector3 eulers) => rotation = Quaternion.Euler(rotation.aci.x + eulers.x, rotation.aci.y + eulers.y, rotation.aci.z + eulers.z);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    // Held as its Euler angles in 0..360.
    public struct Quaternion
    {
        internal Vector3 aci;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { aci = new Vector3(Derece(x), Derece(y), Derece(z)) };
        static float Derece(float a) => (a % 360 + 360) % 360;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }

    public class Renderer : Component { public bool enabled = true; }
    public class MeshRenderer : Renderer { public Material material; }
    public class TrailRenderer : Renderer { }
    public class MeshFilter : Component { public Mesh mesh; }

    public class Mesh : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Color> renkler = new Dictionary<string, Color>();
        public void SetColor(string name, Color value) => renkler[name] = value;
        public Color GetColor(string name) => renkler.GetValueOrDefault(name);
    }

    // No sound here: keeps and logs the clips it played.
    public class AudioSource : Behaviour
    {
        public readonly List<AudioClip> Calinanlar = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip)
        {
            Calinanlar.Add(clip);
            Debug.Log("Ses: " + clip.name);
        }
    }

    // Keeps the triggers set.
    public class Animator : Behaviour
    {
        public readonly List<string> Tetikler = new List<string>();
        public void SetTrigger(string name) => Tetikler.Add(name);
    }

    // Saved values, in memory: they outlive scene loads, not the program.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> degerler = new Dictionary<string, object>();
        static T Oku<T>(string key, T yoksa) => degerler.TryGetValue(key, out var deger) && deger is T t ? t : yoksa;
        public static int GetInt(string key) => Oku(key, 0);
        public static float GetFloat(string key) => Oku(key, 0f);
        public static string GetString(string key) => Oku(key, "");
        public static void SetInt(string key, int value) => degerler[key] = value;
        public static void SetFloat(string key, float value) => degerler[key] = value;
        public static void SetString(string key, string value) => degerler[key] = value;
        public static void DeleteAll() => degerler.Clear();
    }

    // The art is missing: every asset is blank, named after the path's last part.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new() => new T { name = path.Substring(path.LastIndexOf('/') + 1) };
    }

    public static class Time
    {
        public static float timeScale = 1;
        // Set by the host each frame.
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static string version => Assembly.GetEntryAssembly()?.GetName().Version?.ToString();
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    // No leaderboard or sign-in here: the last score and board reported are kept and logged, and the callback hears false.
    public static class Social
    {
        public static long SonSkor;
        public static string SonSkorTablosu;

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            SonSkor = score;
            SonSkorTablosu = board;
            Debug.Log("Social.ReportScore: " + score + " -> " + board);
            callback(false);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
    public class Image : Behaviour { public Sprite sprite; }
    public class Button : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Set by the host: builds the named scene and starts it.
        public static Action<string> SahneKur;

        public static void LoadScene(string sceneName)
        {
            GameObject.Sahne.Clear();
            SahneKur(sceneName);
        }
    }
}
