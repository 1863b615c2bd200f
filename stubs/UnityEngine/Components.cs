// Stand-in for the Unity engine: the built-in components and attributes the scripts use.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// Fixed here, while Unity takes both from the camera and the screen.
        /// </summary>
        const float orthographicSize = 5f, aspect = 9f / 16f;

        /// <summary>
        /// Unity also requires the MainCamera tag.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (var go in Engine.objects)
                {
                    var camera = go.GetComponent<Camera>();
                    if (camera && camera.enabled)
                        return camera;
                }
                return null;
            }
        }

        /// <summary>An orthographic camera's view: (0,0) is its bottom left, (1,1) its top right.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x - 0.5f) * 2f * orthographicSize * aspect,
                p.y + (position.y - 0.5f) * 2f * orthographicSize, p.z + position.z);
        }
    }

    public class Canvas : Behaviour { }

    public class Animator : Behaviour
    {
        string trigger;
        public void SetTrigger(string name) { trigger = name; }
    }

    public class Collider2D : Behaviour { }

    public class AudioSource : Behaviour
    {
        public bool mute;
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }
}
