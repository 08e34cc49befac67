// Unity エンジンの代わり（スタンドイン）: src/ とホストが呼ぶメンバーだけ。物理も描画もシーンファイルもない
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Takes effect at once: the object stops receiving messages and leaves its parent
        /// immediately, whereas Unity destroys it at the end of the current frame; the cast also
        /// makes a component argument throw, which Unity accepts.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject gameObject = (GameObject)obj;
            gameObject.destroyed = true; //もうメッセージを受けない
            gameObject.transform.SetParent(null); //すぐに親から外れる
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => this.gameObject.transform;

        public T GetComponent<T>()
        {
            return this.gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal bool destroyed;
        List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            this.transform = this.AddComponent<Transform>();
        }

        public bool activeSelf { get; private set; } = true;

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public void SetActive(bool value)
        {
            this.activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            this.components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return this.components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in this.components.ToArray())
            {
                if (!this.activeSelf || this.destroyed)
                {
                    return; //非表示か破壊済みなら何も受けない
                }
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        Transform parent;
        List<Transform> children = new List<Transform>();

        public int childCount => this.children.Count;

        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity; //自分では動かない
    }

    public class Collision
    {
        public GameObject gameObject; //ぶつかった相手

        public Collision(GameObject other)
        {
            this.gameObject = other;
        }

        public Transform transform => this.gameObject.transform;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => MathF.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z);

        public Vector3 normalized => this.magnitude == 0 ? new Vector3(0, 0, 0) : this * (1 / this.magnitude);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 operator *(float d, Vector3 a) => a * d;
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return Math.Clamp(value, min, max);
        }
    }

    public static class Input
    {
        public static Dictionary<string, float> axes = new Dictionary<string, float>(); //ホストが入れる
        public static HashSet<string> buttonsDown = new HashSet<string>(); //このフレームで押されたボタン

        public static float GetAxis(string axisName)
        {
            return axes.GetValueOrDefault(axisName);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return buttonsDown.Contains(buttonName);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        /// <summary>
        /// Fixed at one sixtieth of a second times timeScale, whereas Unity reports the measured
        /// frame time.
        /// </summary>
        public static float deltaTime => timeScale / 60f; //毎秒60フレーム
    }

    public static class Application
    {
        public static event Action quitting; //ホストはこれで終わる

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene activeScene;

        public static event Action<Scene, LoadSceneMode> sceneLoaded; //ホストがシーンのオブジェクトを作る

        public static Scene GetActiveScene()
        {
            return activeScene;
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        /// <summary>
        /// Loads synchronously: the scene is active and sceneLoaded has run before this returns,
        /// while Unity completes the load on the next frame.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            activeScene = new Scene { name = sceneName };
            sceneLoaded?.Invoke(activeScene, mode);
        }
    }
}
