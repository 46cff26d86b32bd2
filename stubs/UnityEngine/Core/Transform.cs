// Stand-in for Unity's UnityEngine.Transform (engine host): parent/children tree with local and world position, rotation, scale.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentT;
        Vector3 lp = new Vector3(0f, 0f, 0f), ls = new Vector3(1f, 1f, 1f);
        Quaternion lr = new Quaternion(0f, 0f, 0f, 1f);

        internal Transform() { }

        public Transform parent { get { return parentT; } set { SetParent(value, true); } }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentT) return;
            for (Transform t = p; t != null; t = t.parentT) if (t == this) return;
            Vector3 wp = position; Quaternion wr = rotation; Vector3 wsc = lossyScale;
            bool was = gameObject.activeInHierarchy;
            if (parentT != null) parentT.children.Remove(this);
            parentT = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                Vector3 ps = p != null ? p.lossyScale : new Vector3(1f, 1f, 1f);
                ls = new Vector3(Div(wsc.x, ps.x), Div(wsc.y, ps.y), Div(wsc.z, ps.z));
            }
            if (was != gameObject.activeInHierarchy) EngineHost.ActiveChanged(gameObject, !was);
        }
        internal void AttachRaw(Transform p) { parentT = p; p.children.Add(this); }
        internal void CopyLocal(Transform src) { lp = src.lp; lr = src.lr; ls = src.ls; }
        static float Div(float a, float b) { return b == 0f ? a : a / b; }

        public Vector3 localPosition { get { return lp; } set { lp = value; } }
        public Quaternion localRotation { get { return lr; } set { lr = value; } }
        public Vector3 localScale { get { return ls; } set { ls = value; } }

        public Vector3 position
        {
            get { return parentT == null ? lp : parentT.TransformPoint(lp); }
            set { lp = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentT == null ? lr : parentT.rotation * lr; }
            set { lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale
        {
            get { if (parentT == null) return ls; Vector3 p = parentT.lossyScale; return new Vector3(p.x * ls.x, p.y * ls.y, p.z * ls.z); }
        }

        public Vector3 forward { get { return (rotation * new Vector3(0f, 0f, 1f)); } set { rotation = Quaternion.LookRotation(value, new Vector3(0f, 1f, 0f)); } }
        public Vector3 right { get { return (rotation * new Vector3(1f, 0f, 0f)); } }
        public Vector3 up { get { return (rotation * new Vector3(0f, 1f, 0f)); } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 r = (rotation * new Vector3(p.x * s.x, p.y * s.y, p.z * s.z));
            Vector3 w = position;
            return new Vector3(r.x + w.x, r.y + w.y, r.z + w.z);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 w = position, s = lossyScale;
            Vector3 r = (Quaternion.Inverse(rotation) * new Vector3(p.x - w.x, p.y - w.y, p.z - w.z));
            return new Vector3(Div(r.x, s.x), Div(r.y, s.y), Div(r.z, s.z));
        }
        public Vector3 TransformDirection(Vector3 d) { return (rotation * d); }

        public void Translate(Vector3 t) { Vector3 d = TransformDirection(t); Vector3 p = position; position = new Vector3(p.x + d.x, p.y + d.y, p.z + d.z); }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 euler) { lr = lr * Quaternion.Euler(euler); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void LookAt(Transform target) { LookAt(target.position, new Vector3(0f, 1f, 0f)); }
        public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
        public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, new Vector3(0f, 1f, 0f)); }
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 p = position;
            Vector3 d = new Vector3(worldPosition.x - p.x, worldPosition.y - p.y, worldPosition.z - p.z);
            if (d.x != 0f || d.y != 0f || d.z != 0f) rotation = Quaternion.LookRotation(d, worldUp);
        }

        public int childCount { get { return children.Count; } }
        /// <summary>
        /// An out-of-range index throws the list's ArgumentOutOfRangeException here, whereas Unity
        /// throws a UnityException reporting that the transform child is out of bounds.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }
        public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
        public Transform FindChild(string path) { return Find(path); }
        public Transform Find(string path)
        {
            Transform cur = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in cur.children) if (c.gameObject.name == part) { next = c; break; }
                if (next == null) return null;
                cur = next;
            }
            return cur;
        }
        public void SetSiblingIndex(int index)
        {
            // On a root object this does nothing, whereas Unity reorders it among the scene's root
            // objects.
            if (parentT == null) return;
            parentT.children.Remove(this);
            parentT.children.Insert(Math.Max(0, Math.Min(index, parentT.children.Count)), this);
        }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }
}
