// Stand-in for the Unity engine: a plain object model that lets the control run.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class GameObject : Object
    {
        private readonly List<Component> _components = new();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public Transform transform => GetComponent<Transform>();

        /// <summary>
        /// Sends no Awake message, unlike Unity, which runs Awake on an added MonoBehaviour.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            _components.Add(component);
            return component;
        }

        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        private readonly List<Transform> _children = new();

        public void SetParent(Transform parent) => parent._children.Add(this);

        public Transform Find(string path) =>
            path.Split('/').Aggregate(this, (found, name) => found?._children.FirstOrDefault(child => child.gameObject.name == name));
    }

    public class Texture2D : Object { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        private UnityAction<T0> _listeners;

        public void AddListener(UnityAction<T0> call) => _listeners += call;

        public void Invoke(T0 arg0) => _listeners?.Invoke(arg0);
    }
}

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour { }

    public class Scrollbar : Selectable
    {
        public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }

        public class ScrollEvent : Events.UnityEvent<float> { }

        private float _value;

        public Direction direction { get; set; }
        public float size { get; set; } = 0.2f;
        public int numberOfSteps { get; set; }
        public ScrollEvent onValueChanged { get; set; } = new ScrollEvent();

        /// <summary>
        /// Stores the value unclamped and unstepped, unlike Unity's Scrollbar, which clamps to 0..1
        /// and steps the value when numberOfSteps exceeds 1.
        /// </summary>
        public float value
        {
            get => _value;
            set
            {
                if (_value != value)
                    onValueChanged.Invoke(_value = value);
            }
        }
    }
}
