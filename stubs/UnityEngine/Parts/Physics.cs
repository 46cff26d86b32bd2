// Stand-in for Unity's physics (Physics, Collider, Rigidbody): colliders keep their flags, and each is taken as a ball of half a
// unit around its object. The only physics is the trigger message (OnTriggerEnter when two enabled colliders come within a unit
// of each other, one a trigger), and the casts: the nearest enabled collider of the mask's layers that the ray meets.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class Rigidbody : Component { }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void SendTriggers(List<GameObject> objects)
        {
            List<Collider> live = new List<Collider>();
            foreach (GameObject go in objects)
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (Component c in go.components) if (c is Collider col && !col.destroyed && col.enabled) live.Add(col);
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    if ((!a.isTrigger && !b.isTrigger) || Vector3.Distance(a.transform.position, b.transform.position) > 1f) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b)))
                    {
                        EngineHost.Send(a.gameObject, "OnTriggerEnter", b);
                        EngineHost.Send(b.gameObject, "OnTriggerEnter", a);
                    }
                }
            touching = now;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return SphereCast(ray, 0f, out hitInfo, maxDistance, layerMask);
        }

        // The ray, widened by the radius, meets a collider's ball between its origin and maxDistance; the nearest one is hit.
        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            float nearest = float.MaxValue, reach = 0.5f + radius;
            foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
            {
                Collider col = (Collider)o;
                if (!col.enabled || (layerMask & (1 << col.gameObject.layer)) == 0) continue;
                Vector3 to = col.transform.position - ray.origin, dir = ray.direction;
                float along = to.x * dir.x + to.y * dir.y + to.z * dir.z, off = (to - dir * along).magnitude;
                if (off > reach) continue;
                float distance = along - (float)System.Math.Sqrt(reach * reach - off * off);
                if (distance < 0f || distance > maxDistance || distance >= nearest) continue;
                nearest = distance;
                hitInfo.collider = col;
                hitInfo.point = ray.origin + dir * distance;
            }
            return hitInfo.collider != null;
        }
    }
}
