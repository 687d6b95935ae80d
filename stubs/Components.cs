// Stand-in for the game engine's GameObject, Component and Transform (not the real engine):
// a plain hierarchy with true local/world pose maths.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NotCloned] internal readonly List<Component> components = new List<Component>();
        [NotCloned] internal bool activeSelfField = true;
        [NotCloned] internal bool keepOnLoad;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, typeof(Transform)) { }

        internal GameObject(string name, Type transformType)
        {
            this.name = name;
            AttachRaw(transformType);
            World.objects.Add(this);
        }

        public Transform transform { get { ThrowIfDestroyed(); return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy
        {
            get { return activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelfField) return;
            bool was = activeInHierarchy;
            activeSelfField = value;
            if (was != activeInHierarchy) World.PropagateActive(this, value);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        private Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(transform is RectTransform)) ReplaceTransform(new RectTransform());
                return transform;
            }
            if (typeof(IRectTransformComponent).IsAssignableFrom(type) && !(transform is RectTransform)) ReplaceTransform(new RectTransform());
            Component c = AttachRaw(type);
            if (c is MonoBehaviour mb && activeInHierarchy) World.Activate(mb);
            return c;
        }

        internal Component AttachRaw(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, nonPublic: true);
            c.owner = this;
            components.Add(c);
            if (c is MonoBehaviour mb) World.behaviours.Add(mb);
            return c;
        }

        private void ReplaceTransform(Transform fresh)
        {
            Transform old = transform;
            fresh.owner = this;
            fresh.localPosition = old.localPosition;
            fresh.localRotation = old.localRotation;
            fresh.localScale = old.localScale;
            fresh.parentField = old.parentField;
            if (old.parentField != null) old.parentField.children[old.parentField.children.IndexOf(old)] = fresh;
            foreach (Transform child in old.children) { child.parentField = fresh; fresh.children.Add(child); }
            old.children.Clear();
            old.destroyed = true;
            components[0] = fresh;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        // Over the active objects of the subtree, as the engine does by default.
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(this, found);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, List<T> found)
        {
            if (!go.activeInHierarchy) return;
            found.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.transform.children) Collect(child.gameObject, found);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent<T>() is T found && found != null) return found;
            return default;
        }

        // Calls the method of that name, whatever its access, on every script of this object.
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) received |= World.Call(mb, methodName, value);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Compares each object's whole name with the argument, so a name containing '/' only finds
        /// an object literally named that. Unity's GameObject.Find instead walks the hierarchy
        /// along such a path.
        /// </summary>
        public static GameObject Find(string name) { return Live().FirstOrDefault(g => g.name == name); }


        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws
        /// for an undefined tag. Only objects that are not destroyed and are active in the
        /// hierarchy are matched.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Live().Where(g => g.tag == tag).ToArray(); }

        private static IEnumerable<GameObject> Live() { return World.objects.ToArray().Where(g => !g.destroyed && g.activeInHierarchy); }
    }

    public class Component : Object
    {
        [NotCloned] internal GameObject owner;

        public GameObject gameObject { get { ThrowIfDestroyed(); return owner; } }
        public Transform transform { get { ThrowIfDestroyed(); return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
    }

    public class Transform : Component
    {
        [NotCloned] internal Transform parentField;
        [NotCloned] internal readonly List<Transform> children = new List<Transform>();
        private Vector3 localPositionField;
        private Quaternion localRotationField = Quaternion.identity;
        private Vector3 localScaleField = Vector3.one;

        internal Transform() { }

        public Vector3 localPosition { get { return localPositionField; } set { localPositionField = value; } }
        public Quaternion localRotation { get { return localRotationField; } set { localRotationField = value; } }
        public Vector3 localScale { get { return localScaleField; } set { localScaleField = value; } }

        public Vector3 position
        {
            get { return parentField == null ? localPositionField : parentField.TransformPoint(localPositionField); }
            set { localPositionField = parentField == null ? value : parentField.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentField == null ? localRotationField : parentField.rotation * localRotationField; }
            set { localRotationField = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotationField.eulerAngles; } set { localRotationField = Quaternion.Euler(value); } }

        internal Vector3 lossyScale
        {
            get { return parentField == null ? localScaleField : Scale(parentField.lossyScale, localScaleField); }
        }

        public Transform parent { get { return parentField; } }
        internal Transform root { get { return parentField == null ? this : parentField.root; } }

        public void SetParent(Transform parent) { SetParent(parent, true); }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            for (Transform t = parent; t != null; t = t.parentField)
                if (t == this) { Debug.LogError("Can't parent a transform to itself or its child."); return; }
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            SetParentRaw(parent);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                localScale = parent == null ? scale : Divide(scale, parent.lossyScale);
            }
            if (wasActive != gameObject.activeInHierarchy) World.PropagateActive(gameObject, !wasActive);
        }

        internal void SetParentRaw(Transform parent)
        {
            parentField?.children.Remove(this);
            parentField = parent;
            parent?.children.Add(this);
        }

        /// <summary>
        /// Scales each axis by lossyScale and then rotates. Under a non-uniformly scaled parent
        /// with a rotated child, this gives a different point from Unity, whose full matrix product
        /// can shear.
        /// </summary>
        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Scale(lossyScale, p); }
        internal Vector3 InverseTransformPoint(Vector3 p) { return Divide(Quaternion.Inverse(rotation) * (p - position), lossyScale); }

        // Rotates about the object's own axes.
        public void Rotate(Vector3 eulers) { localRotationField = localRotationField * Quaternion.Euler(eulers); }

        private static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        private static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
        }
    }

    public sealed class RectTransform : Transform
    {
        internal RectTransform() { }

        /// <summary>
        /// The anchors are stored, but nothing in this stub reads them, so setting them moves or
        /// resizes nothing, unlike Unity's RectTransform.
        /// </summary>
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        /// <summary>
        /// The pivot is fixed at the centre and cannot be read or set from outside, unlike Unity,
        /// where pivot is a public settable property with this default.
        /// </summary>
        private static readonly Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        /// <summary>
        /// Reads and writes localPosition directly and ignores the anchors and the parent's rect.
        /// In Unity, anchoredPosition is measured from the anchor reference point.
        /// </summary>
        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
        public Vector2 offsetMin
        {
            get { return anchoredPosition - new Vector2(sizeDelta.x * pivot.x, sizeDelta.y * pivot.y); }
            set { Vector2 d = value - offsetMin; sizeDelta -= d; anchoredPosition += new Vector2(d.x * (1f - pivot.x), d.y * (1f - pivot.y)); }
        }
        public Vector2 offsetMax
        {
            get { return anchoredPosition + new Vector2(sizeDelta.x * (1f - pivot.x), sizeDelta.y * (1f - pivot.y)); }
            set { Vector2 d = value - offsetMax; sizeDelta += d; anchoredPosition += new Vector2(d.x * pivot.x, d.y * pivot.y); }
        }
    }
}
