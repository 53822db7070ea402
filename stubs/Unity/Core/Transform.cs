// Stand-in for Unity's UnityEngine.Transform and RectTransform (not the engine; a small replacement so the game's scripts run outside Unity).
// World position = parent's position + parent's world scale * local position (rotation is kept but does not move children).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> kids = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 lossyScale => parentT == null ? localScale : Mul(parentT.lossyScale, localScale);
        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.position + Mul(parentT.lossyScale, localPosition);
            set => localPosition = parentT == null ? value : Div(value - parentT.position, parentT.lossyScale);
        }
        /// <summary>
        /// Unlike Unity, where rotation is the world rotation combining every parent's, this
        /// property reads and writes localRotation unchanged.
        /// </summary>
        public Quaternion rotation { get => localRotation; set => localRotation = value; }
        public Transform parent { get => parentT; set => SetParent(value, true); }
        public Transform root => parentT == null ? this : parentT.root;
        public int childCount => kids.Count;
        internal IEnumerable<Transform> children => kids;

        static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        static float D(float a, float b) => b == 0 ? 0 : a / b;
        static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(D(a.x, b.x), D(a.y, b.y), D(a.z, b.z));

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (!Alive(p)) p = null;
            for (var t = p; t != null; t = t.parentT) if (t == (object)this) return;
            Vector3 wp = position, ws = lossyScale;
            bool was = gameObject.activeInHierarchy;
            Attach(p);
            if (worldPositionStays) { position = wp; localScale = p == null ? ws : Div(ws, p.lossyScale); }
            if (was != gameObject.activeInHierarchy && !gameObject.isAsset) StandIn.Activation(gameObject, !was);
        }
        // Re-links without messages; a child of an asset (prefab) becomes part of the asset.
        internal void Attach(Transform p)
        {
            parentT?.kids.Remove(this);
            parentT = p;
            if (p == null) return;
            p.kids.Add(this);
            if (p.gameObject.isAsset) StandIn.MarkAsset(gameObject);
        }

        public Transform GetChild(int index) => kids[index];
        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.kids.Find(k => k.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public void Translate(Vector3 translation) => position += translation;
        public IEnumerator GetEnumerator() => kids.ToArray().GetEnumerator();
    }

    // Its world position counts as a screen pixel position (every canvas is a screen-space overlay here); pivot at the centre.
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
        public void GetWorldCorners(Vector3[] corners)
        {
            Vector3 p = position, s = lossyScale;
            float w = System.Math.Abs(sizeDelta.x * s.x) / 2, h = System.Math.Abs(sizeDelta.y * s.y) / 2;
            corners[0] = new Vector3(p.x - w, p.y - h, p.z);
            corners[1] = new Vector3(p.x - w, p.y + h, p.z);
            corners[2] = new Vector3(p.x + w, p.y + h, p.z);
            corners[3] = new Vector3(p.x + w, p.y - h, p.z);
        }
    }
}
