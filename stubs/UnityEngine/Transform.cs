// Stand-in for the Unity engine: Transform with a parent/child hierarchy; world values are
// computed from the local ones through the parents.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Vector3 localPos;
        internal Quaternion localRot = Quaternion.identity;
        internal Vector3 localScl = Vector3.one;
        private Transform _parent;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localScale { get => localScl; set => localScl = value; }

        public Vector3 lossyScale =>
            _parent == null ? localScl : Vector3.Scale(_parent.lossyScale, localScl);

        public Vector3 position
        {
            get => _parent == null ? localPos : _parent.TransformPoint(localPos);
            set => localPos = _parent == null ? value : _parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => _parent == null ? localRot : _parent.rotation * localRot;
            set => localRot = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public Vector3 forward
        {
            get => rotation * Vector3.forward;
            set => rotation = Quaternion.LookRotation(value, Vector3.up);
        }

        public Transform parent
        {
            get => _parent;
            set
            {
                // World position and rotation are kept across the change, but the local scale is
                // left as it was, so the world scale changes under a scaled parent; Unity keeps
                // the world scale as well.
                Vector3 p = position;
                Quaternion r = rotation;
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
        }

        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 0) rotation = Quaternion.LookRotation(dir, Vector3.up);
        }

        internal void SetParentLocal(Transform p)
        {
            _parent = p;
            p?.children.Add(this);
        }

        internal override void Cloned()
        {
            children = new List<Transform>();
            _parent = null;
        }
    }
}
