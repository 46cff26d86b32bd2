// Stand-in for Unity's UnityEngine.Camera: keeps its settings and projects points (perspective or orthographic) from its transform.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public float depth;
        public int cullingMask = -1;
        public Rect rect = new Rect(0, 0, 1, 1);
        float fixedAspect = -1f;

        static List<Camera> Live()
        {
            List<Camera> list = new List<Camera>();
            foreach (Object o in Object.FindObjectsOfType(typeof(Camera)))
            {
                Camera c = o as Camera;
                if (c != null && c.isActiveAndEnabled) list.Add(c);
            }
            list.Sort((a, b) => a.depth.CompareTo(b.depth));
            return list;
        }

        public static Camera main
        {
            get
            {
                foreach (Camera c in Live())
                    if (c.gameObject.tag == "MainCamera") return c;
                return null;
            }
        }

        public static Camera[] allCameras { get { return Live().ToArray(); } }

        public Rect pixelRect
        {
            get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
        }

        public float aspect
        {
            get
            {
                if (fixedAspect > 0) return fixedAspect;
                Rect p = pixelRect;
                return p.height > 0 ? p.width / p.height : 1f;
            }
            set { fixedAspect = value; }
        }

        // half extents of the view at distance 1 (perspective) or of the box (orthographic)
        Vector2 HalfExtent()
        {
            float h = orthographic ? orthographicSize : Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector2(h * aspect, h);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector2 e = HalfExtent();
            float d = orthographic ? 1f : l.z;
            if (d == 0) d = 1e-6f;
            return new Vector3(l.x / (d * e.x) * 0.5f + 0.5f, l.y / (d * e.y) * 0.5f + 0.5f, l.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector2 e = HalfExtent();
            float d = orthographic ? 1f : position.z;
            Vector3 l = new Vector3((position.x - 0.5f) * 2f * e.x * d, (position.y - 0.5f) * 2f * e.y * d, position.z);
            return transform.position + transform.rotation * l;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            Rect p = pixelRect;
            return new Vector3(p.x + v.x * p.width, p.y + v.y * p.height, v.z);
        }

        Vector3 ScreenToViewport(Vector3 position)
        {
            Rect p = pixelRect;
            return new Vector3(p.width > 0 ? (position.x - p.x) / p.width : 0, p.height > 0 ? (position.y - p.y) / p.height : 0, position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 v = ScreenToViewport(position);
            v.z = nearClipPlane;
            Vector3 origin = ViewportToWorldPoint(v);
            if (orthographic) return new Ray(origin, transform.rotation * Vector3.forward);
            return new Ray(origin, origin - transform.position);
        }
    }
}
