// Stand-in for Unity's physics (Physics, Collider, Rigidbody): colliders keep their flags; casts hit nothing, and the only
// physics is the trigger message: OnTriggerEnter when two enabled colliders come within a unit of each other, one a trigger.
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
            hitInfo = default(RaycastHit);
            return false;
        }

        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            return false;
        }
    }
}
