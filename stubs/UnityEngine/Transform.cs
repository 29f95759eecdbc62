// Stand-in for UnityEngine.Transform (Unity engine): the hierarchy, positions and scales (no rotation).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 up { get { return new Vector3(0, 1, 0); } }

        public int childCount { get { return children.Count; } }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition); }
            set { localPosition = parentTransform == null ? value : Vector3.Unscale(value - parentTransform.position, parentTransform.lossyScale); }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        // Keeps the world position, as Unity does; the object wakes or sleeps with its new parent.
        public void SetParent(Transform newParent)
        {
            List<GameObject> before = Engine.ActiveSubtree(gameObject);
            Vector3 world = position;
            Attach(newParent);
            position = world;
            if (gameObject.activeInHierarchy) Engine.Activate(gameObject);
            else Engine.Deactivate(before);
        }

        internal void Attach(Transform newParent)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
        }

        // Past the end, a blank child stands in for what the scene would have held there.
        public Transform GetChild(int index)
        {
            // Unity throws for an index out of range instead.
            while (children.Count <= index)
            {
                GameObject blank = new GameObject("Child" + children.Count, gameObject.live);
                blank.transform.Attach(this);
            }
            return children[index];
        }

        public void SetAsLastSibling()
        {
            // A root object keeps its place here, while Unity moves it to the end of the scene's
            // root list.
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Add(this);
        }
    }
}
