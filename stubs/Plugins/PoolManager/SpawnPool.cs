// Stand-in for PathologicalGames PoolManager's SpawnPool: prefabs by name, Spawn copies (or reuses a despawned copy), Despawn deactivates.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    // Prefabs by name; an unknown name gives null.
    public class PrefabsDict : Dictionary<string, Transform>
    {
        public new Transform this[string name]
        {
            get { Transform t; TryGetValue(name, out t); return t; }
            set { base[name] = value; }
        }
    }

    public class SpawnPool : MonoBehaviour
    {
        public PrefabsDict prefabs = new PrefabsDict();

        readonly List<Transform> spawned = new List<Transform>();
        readonly Dictionary<Transform, List<Transform>> despawned = new Dictionary<Transform, List<Transform>>();
        readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();

        // The pool's prefab list as the editor holds it: the pool object's (inactive) children.
        void Awake()
        {
            foreach (Transform child in transform) prefabs[child.name] = child;
        }

        public Transform Spawn(Transform prefab)
        {
            return Spawn(prefab, prefab.position, prefab.rotation);
        }

        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            Transform inst = null;
            List<Transform> free;
            if (despawned.TryGetValue(prefab, out free))
            {
                free.RemoveAll(t => t == null);
                if (free.Count > 0) { inst = free[0]; free.RemoveAt(0); }
            }
            if (inst == null)
            {
                inst = ((GameObject)Object.Instantiate(prefab.gameObject)).transform;
                inst.name = prefab.name;
                inst.parent = transform;
                prefabOf[inst] = prefab;
            }
            inst.position = pos;
            inst.rotation = rot;
            inst.gameObject.SetActive(true);
            spawned.Add(inst);
            return inst;
        }

        public void Despawn(Transform inst)
        {
            if (!spawned.Remove(inst))
            {
                Debug.Log("SpawnPool " + name + ": " + inst.name + " was not spawned by this pool");
                return;
            }
            inst.gameObject.SetActive(false);
            List<Transform> free;
            if (!despawned.TryGetValue(prefabOf[inst], out free))
                despawned[prefabOf[inst]] = free = new List<Transform>();
            free.Add(inst);
        }

        public bool IsSpawned(Transform inst)
        {
            return spawned.Contains(inst);
        }
    }
}
