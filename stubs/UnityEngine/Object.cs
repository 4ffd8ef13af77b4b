// Stand-in for the Unity engine (not rebuilt): scene objects and the components that the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.scene.SelectMany(o => o.components).OfType<T>().ToArray();
        }

        // Clones a component together with its object; the clone's fields hold the same values.
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = ((Component)(Object)original).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.components.Clear();
            foreach (Component component in source.components)
            {
                // MemberwiseClone copies fields shallowly, so a field that pointed at a component
                // of the source object still points at that one, whereas Unity points such
                // references at the clone's own components.
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        // A new object joins the loaded scene, as in Unity.
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public Transform transform { get { return GetComponent<Transform>(); } }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            return Engine.scene.FirstOrDefault(o => o.name == name);
        }

        // Calls the named method, private ones too, on every script of the object.
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no script has is skipped in silence, whereas Unity's default options
            // log an error when nothing receives the message.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
            {
                Engine.Call(script, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(routine);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;

        public void Rotate(float x, float y, float z)
        {
            Vector3 angles = rotation.eulerAngles;
            rotation.eulerAngles = new Vector3(angles.x + x, angles.y + y, angles.z + z);
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        public void Play()
        {
            Console.WriteLine("sound " + gameObject.name);
        }
    }

    public class ParticleSystem : Component
    {
        public void Play()
        {
            Console.WriteLine("particles " + gameObject.name + " at " + transform.position);
        }

        // No particle is drawn here, so there is nothing to clear.
        public void Clear()
        {
        }
    }

    // No physics step runs: forces change the velocities, and nothing moves the body.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;

        public void AddForce(Vector2 force)
        {
            // No mass is read here, so the force acts as on a mass of 1 for one fixed step; Unity
            // divides by the body's mass.
            velocity = new Vector2(velocity.x + force.x * Engine.FixedStep, velocity.y + force.y * Engine.FixedStep);
        }

        public void AddTorque(float torque)
        {
            angularVelocity += torque * Engine.FixedStep;
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Camera : Behaviour
    {
        private const float pixelWidth = 1280, pixelHeight = 720;
        public float orthographicSize = 5;
        public float aspect = pixelWidth / pixelHeight;

        /// <summary>
        /// Any camera is taken here, whereas Unity's main camera is the first enabled one tagged
        /// MainCamera.
        /// </summary>
        public static Camera main { get { return FindObjectOfType<Camera>(); } }

        // Maps a screen position in pixels into the camera's view, at the camera's z.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x / pixelWidth * 2 - 1) * orthographicSize * aspect,
                               centre.y + (position.y / pixelHeight * 2 - 1) * orthographicSize, centre.z + position.z);
        }
    }
}
