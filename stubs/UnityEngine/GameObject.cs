// Stand-in for the Unity engine (not Unity's code): scene objects, their components and
// Instantiate, with only the members that the game's scripts and the host program call.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Transform
    {
        public Vector3 position;
        public Transform parent;
        public GameObject gameObject;
    }

    public class GameObject
    {
        /// <summary>The objects Instantiate made in the loaded scene; the host empties it on a load.</summary>
        internal static readonly List<GameObject> Instantiated = new List<GameObject>();

        public string name;
        public bool activeSelf = true;
        public readonly Transform transform = new Transform();
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Unity also sends OnEnable or OnDisable to the scripts when the flag changes; this stub
        /// only sets the flag.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>Calls the method of that name, public or not, on each script of this object.</summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
                // A message with no receiver on the object does nothing here, where Unity by
                // default logs an error.
                if (component is MonoBehaviour && method != null)
                {
                    method.Invoke(component, null);
                }
            }
        }

        internal GameObject Clone(Vector3 position)
        {
            GameObject clone = new GameObject(name + "(Clone)");
            clone.activeSelf = activeSelf;
            clone.transform.position = position;
            // Only the components are copied; Unity's Instantiate also clones the object's
            // children, which this stub leaves out.
            foreach (Component component in components)
            {
                clone.Attach(component.Copy());
            }
            return clone;
        }
    }

    public class Component
    {
        public GameObject gameObject;

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// The rotation argument is ignored here, whereas Unity gives it to the clone.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = original.Clone(position);
            GameObject.Instantiated.Add(clone);
            return clone;
        }
    }

    public class Sprite
    {
        public string name;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class MeshRenderer : Component
    {
        public Material material = new Material();

        internal override Component Copy()
        {
            MeshRenderer copy = (MeshRenderer)base.Copy();
            copy.material = new Material(material);
            return copy;
        }
    }

    public class Material
    {
        readonly Dictionary<string, Color> colours = new Dictionary<string, Color>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Material()
        {
        }

        public Material(Material source)
        {
            colours = new Dictionary<string, Color>(source.colours);
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }

        public Color color
        {
            get { return colours.TryGetValue("_Color", out Color value) ? value : new Color(1, 1, 1, 1); }
            set { SetColor("_Color", value); }
        }

        public void SetColor(string name, Color value)
        {
            colours[name] = value;
        }

        public void SetTextureOffset(string name, Vector2 value)
        {
            offsets[name] = value;
        }

        public Vector2 GetTextureOffset(string name)
        {
            return offsets.TryGetValue(name, out Vector2 value) ? value : new Vector2(0, 0);
        }
    }
}
