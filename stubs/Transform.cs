// Stand-in for the Unity engine: not the engine, only the members that src/ calls, in plain code.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }

    /// <summary>
    /// A child keeps its offset from its parent, scaled by the parent's scale, so it rides along
    /// when the parent moves and stays in front of it when the parent turns.
    /// </summary>
    public class Transform : Component
    {
        internal Vector3 localPosition;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentT;

        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.position + Scale(localPosition, parentT.lossyScale); }
            set
            {
                if (parentT == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 s = parentT.lossyScale;
                Vector3 d = value - parentT.position;
                localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            }
        }

        Vector3 lossyScale
        {
            get { return parentT == null ? localScale : Scale(localScale, parentT.lossyScale); }
        }

        static Vector3 Scale(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        /// <summary>
        /// Setting the parent keeps the world position.
        /// </summary>
        public Transform parent
        {
            get { return parentT; }
            set
            {
                Vector3 p = position;
                parentT?.children.Remove(this);
                parentT = value;
                parentT?.children.Add(this);
                position = p;
            }
        }

        public Transform root
        {
            get { return parentT == null ? this : parentT.root; }
        }

        public void Rotate(Vector3 eulers)
        {
            rotation.eulerAngles += eulers;
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += translation;
        }
    }
}
