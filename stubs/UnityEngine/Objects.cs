// Stand-in of the Unity engine: game objects and the components that the game's scripts use.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public bool active = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        /// <summary>A new object belongs to the loaded scene, as if the scene file held it.</summary>
        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public T AddComponent<T>() where T : Component, new() {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public GUITexture guiTexture { get { return gameObject.guiTexture; } }
        public Animation animation { get { return gameObject.animation; } }
        public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Collider : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        /// <summary>
        /// Equals the world position here, since this stub has no parents; in Unity it is relative
        /// to the parent.
        /// </summary>
        public Vector3 localPosition { get { return position; } set { position = value; } }
    }

    public class Texture
    {
        public string name;
    }

    public class Texture2D : Texture
    {
    }

    public class GUITexture : Component
    {
        public Texture texture;
        public bool enabled = true;
        public Rect pixelInset;

        /// <summary>Its rect on the screen, bottom-up: the position in viewport units times the screen, plus pixelInset.</summary>
        public Rect screenRect {
            get { return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height); }
        }

        public bool HitTest(Vector2 screenPosition) {
            return screenRect.Contains(screenPosition);
        }
    }

    public class GUIText : Component
    {
        public string text = "";
        public int fontSize;
    }

    public class Animation : Component
    {
        /// <summary>
        /// Only records the clip's name for the host to print; Unity would play the clip.
        /// </summary>
        public void Play(string clip) {
            Engine.Clips.Add(clip);
        }
    }
}
