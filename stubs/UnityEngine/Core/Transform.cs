// Stand-in for the Unity engine's Transform and RectTransform (UnityEngine): position, rotation and
// scale relative to a parent, the list of children (enumerable, found by name or "a/b" path) and
// world/local conversions. RectTransform adds UI size values; anchoredPosition is the local x/y.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentField;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 lp = Vector3.zero;
        internal Quaternion lr = Quaternion.identity;
        internal Vector3 ls = Vector3.one;

        internal Transform() { }

        public Transform parent
        {
            get => parentField;
            set => SetParent(value, true);
        }

        internal Transform Root()
        {
            Transform t = this;
            while (!(t.parentField is null)) t = t.parentField;
            return t;
        }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentField)) return;
            for (Transform a = p; !(a is null); a = a.parentField)
                if (ReferenceEquals(a, this)) return;
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            AttachRaw(p);
            if (worldPositionStays)
            {
                rotation = wr;
                position = wp;
                Vector3 ps = p is null ? Vector3.one : p.lossyScale;
                ls = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            EngineHost.Sync(gameObject);
        }

        static float Div(float a, float b) => b == 0f ? a : a / b;

        // Moves this transform under p (at the end) without touching local values or messages.
        internal void AttachRaw(Transform p)
        {
            parentField?.children.Remove(this);
            parentField = p;
            p?.children.Add(this);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public void SetSiblingIndex(int index)
        {
            if (parentField is null) return;
            var list = parentField.children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        // A direct child by name, or a path of names "a/b" walked down from here.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in t.children)
                    if (!c.destroyed && c.gameObject.name == part) { next = c; break; }
                if (next is null) return null;
                t = next;
            }
            return t;
        }

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Vector3 localScale { get => ls; set => ls = value; }

        public Vector3 position
        {
            get => parentField is null ? lp : parentField.TransformPoint(lp);
            set => lp = parentField is null ? value : parentField.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentField is null ? lr : parentField.rotation * lr;
            set => lr = parentField is null ? value : Quaternion.Inverse(parentField.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }

        internal Vector3 lossyScale => parentField is null ? ls : Vector3.Scale(parentField.lossyScale, ls);

        public Vector3 up
        {
            get => rotation * Vector3.up;
            set => rotation = Quaternion.FromToRotation(Vector3.up, value);
        }


        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 q = lp + lr * Vector3.Scale(ls, p);
            return parentField is null ? q : parentField.TransformPoint(q);
        }

        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 q = parentField is null ? p : parentField.InverseTransformPoint(p);
            q = Quaternion.Inverse(lr) * (q - lp);
            return new Vector3(Div(q.x, ls.x), Div(q.y, ls.y), Div(q.z, ls.z));
        }

        // Turns about the object's own axes.
        public void Rotate(Vector3 eulers) => lr = lr * Quaternion.Euler(eulers);
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

        public void Translate(Vector3 translation) => Translate(translation, Space.Self);

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.Self ? rotation * translation : translation;
        }

        // Swaps this plain Transform for a RectTransform that takes its place, values and children.
        internal RectTransform BecomeRect()
        {
            var rt = new RectTransform { lp = lp, lr = lr, ls = ls };
            Transform p = parentField;
            int index = p is null ? -1 : p.children.IndexOf(this);
            foreach (Transform c in children)
            {
                c.parentField = rt;
                rt.children.Add(c);
            }
            children.Clear();
            if (!(p is null)) { p.children[index] = rt; rt.parentField = p; }
            parentField = null;
            gameObject.AttachRaw(rt);
            destroyed = true;
            return rt;
        }
    }

    public partial class RectTransform : Transform
    {
        Vector2 _sizeDelta = new Vector2(100f, 100f);
        Vector2 _pivot = new Vector2(0.5f, 0.5f);

        internal RectTransform() { }

        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        public Vector2 sizeDelta { get => _sizeDelta; set => _sizeDelta = value; }

        // The rectangle in local space around the pivot.
        public Rect rect => new Rect(-_pivot.x * _sizeDelta.x, -_pivot.y * _sizeDelta.y, _sizeDelta.x, _sizeDelta.y);
    }
}
