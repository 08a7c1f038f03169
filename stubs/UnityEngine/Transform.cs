// Stands in for UnityEngine.Transform and UnityEngine.RectTransform: parent, ordered children,
// position and scale. Every GameObject's transform is a RectTransform, so GetComponent<RectTransform>()
// always finds one. No rotation; a world position is the parent's position plus the local one.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Transform, there is no GetChild, Find or SetSiblingIndex here. Outside the
    /// stub, children are reached only by enumerating.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition = Vector3.zero;
        public Vector3 localScale = Vector3.one;

        internal Transform()
        {
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get { return parentTransform is null ? this : parentTransform.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Vector3 position
        {
            // The parents' localScale is not applied to a child's offset either, unlike Unity,
            // where a scaled parent stretches its children's local positions.
            get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            for (Transform t = newParent; t is not null; t = t.parentTransform)
            {
                if (ReferenceEquals(t, this))
                {
                    Debug.LogError("Cannot make " + name + " a child of itself or of its own child");
                    return;
                }
            }
            GameObject go = gameObject;
            bool wasActive = go.activeInHierarchy;
            Vector3 world = position;

            if (parentTransform is not null)
            {
                parentTransform.children.Remove(this);
            }
            else
            {
                EngineLoop.roots.Remove(go);
            }
            parentTransform = newParent;
            if (newParent is not null)
            {
                newParent.children.Add(this);
            }
            else if (!go.isAsset)
            {
                EngineLoop.roots.Add(go);
            }
            if (worldPositionStays)
            {
                position = world;
            }
            LifeCycle.ActiveChanged(go, wasActive);
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < children.Count; i++)
            {
                yield return children[i];
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100f, 100f);

        internal RectTransform()
        {
        }
    }
}
