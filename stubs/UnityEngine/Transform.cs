// Stand-in for the Unity engine's Transform: a parent and children, local values, and world
// position and rotation worked out through the parents (scale stays local).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get; private set; }

        /// <summary>Moves this transform under another, keeping its local values (host).</summary>
        public void SetParent(Transform newParent)
        {
            // Local values are kept, so the world pose changes, unlike Unity's SetParent, which by
            // default keeps the world position.
            if (parent != null) parent.children.Remove(this);
            parent = newParent;
            if (parent != null) parent.children.Add(this);
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public Vector3 position
        {
            // Parents' localScale is not applied here, unlike Unity, which scales the local offset
            // by it.
            get { return parent == null ? localPosition : parent.rotation * localPosition + parent.position; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 right { get { return rotation * Vector3.right; } }

        /// <summary>Turns about the local axes.</summary>
        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }

        /// <summary>Moves along the local axes.</summary>
        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
    }
}
