/*
 * Spawns named particle effects from a SpawnPool that sits on a prefab instance loaded in Awake,
 * and returns them to the pool on despawn. Spawning looks up a prefab by name, places it, applies
 * any EffectOffset, and starts every particle system under it. Despawning disables trails, stops
 * and clears the particle systems, then hands the transform back to the pool. Spawning only works
 * once Awake has loaded the pool.
 */
using UnityEngine;
using PathologicalGames;

public class GameParticleManager : MonoBehaviour
{
    private GameObject PoolObject;
    public GameParticleManager()
    { }

    private static GameParticleManager _instance = null;
    /// <summary>
    /// Reuses a manager that already exists in the scene if one is found, and otherwise creates
    /// one. The object is not marked to survive scene loads.
    /// </summary>
    public static GameParticleManager Get
    {
        get
        {
            if (null == _instance)
            {
                _instance = FindObjectOfType(typeof(GameParticleManager)) as GameParticleManager;

                if (null == _instance)
                {
                    GameObject obj = new GameObject("GameParticleManager");
                    _instance = obj.AddComponent(typeof(GameParticleManager)) as GameParticleManager;
                }

            }

            return _instance;
        }
    }

    /// <summary>
    /// The pool instance is loaded only when PoolObject is still null. If loading fails, every
    /// later Spawner call logs and returns null.
    /// </summary>
    void Awake()
    {
        if (PoolObject == null)
        {
            string PoolPath = "Pool/GameParticlePool";
            PoolObject = Global.LoadResourceInstance(PoolPath);
        }
    }

    void Start()
    {

    }

    /// <summary>
    /// Euler angles are converted to a quaternion by setting eulerAngles on an identity quaternion;
    /// for example, (0, 180, 0) faces the effect the opposite way.
    /// </summary>
    public GameObject Spawner(string particleName, Vector3 position, Vector3 rotation)
    {
        Quaternion tmp = Quaternion.identity;
        tmp.eulerAngles = rotation;

        return Spawner(particleName, position, tmp);
    }

    /// <summary>
    /// GameParticleManager.Get.Spawner("StarFanatique_02_v1", new Vector3(0, 40f, 10.9f), new Vector3(0, 180f, 0));
    /// </summary>
    /// <param name="particleName">Particle name.</param>
    /// <param name="position">Position.</param>
    /// <param name="rotation">Euler angle rotation</param>
    public GameObject Spawner(string particleName, Vector3 position, Quaternion rotation)
    {
        // An empty name returns null before the pool is touched.
        if (particleName.Length <= 0)
        {
            return null;
        }

        if (null == PoolObject)
        {
            Debug.Log("Particle Pool Object Null - not init(" + particleName + ") spawn call");
            return null;
        }

        SpawnPool pool = PoolObject.GetComponent<SpawnPool>();

        // Names not registered in the pool's prefab table are logged and give null rather than an
        // exception.
        if (false == pool.prefabs.ContainsKey(particleName))
        {
            Debug.Log("Could not find [" + particleName + "]");
            return null;
        }

        Transform Trans = pool.prefabs[particleName];
        Transform obj = pool.Spawn(Trans, position, rotation);
        ParticleAutoDestruct pd = obj.GetComponent<ParticleAutoDestruct>();

        // ParticleAutoDestruct is added only when missing, so a reused pooled instance does not
        // end up with two.
        if (null == pd)
        {
            obj.gameObject.AddComponent<ParticleAutoDestruct>();
        }

        EffectOffset offset = obj.GetComponent<EffectOffset>();

        // The offset is added after the spawn position and rotation are set, so it shifts the
        // effect relative to the requested values.
        if (null != offset)
        {
            obj.position += offset.Position_Offeset;

            Quaternion tmp = obj.rotation;
            tmp.eulerAngles += offset.Rotation_Offtset;
            obj.rotation = tmp;
        }

        ParticleSystem[] arrPs = obj.gameObject.GetComponentsInChildren<ParticleSystem>();

        foreach (ParticleSystem obParticleSystem in arrPs)
        {
            TrailRenderer trailCheck = obParticleSystem.gameObject.GetComponent<TrailRenderer>();

            // Trails are turned back on here because Despawner disables them.
            if (null != trailCheck)
            {
                trailCheck.renderer.enabled = true;
            }

            // Play(true) also starts the child systems.
            obParticleSystem.Play(true);
        }


        return obj.gameObject;
    }

    public GameObject Spawner(string particleName, Vector3 position)
    {
        // 회전을 없게 만들기 위해 Quatarnion identity 함수를 사용 하여 원래의 방향을 보게 만듬 
        return Spawner(particleName, position, Quaternion.identity);
    }

    public void Despawner(GameObject obj)
    {
        // 탭에 있던 이팩트들이 화면에 잠시 남아 있었음 
        if (obj.transform.parent != this.gameObject)
        {
            obj.transform.parent = this.transform;
        }

        // Particles are stopped and cleared before Despawn, so a reused instance starts without
        // leftover particles.
        SpawnPool pool = PoolObject.GetComponent<SpawnPool>();

        ParticleSystem[] arrPs = obj.gameObject.GetComponentsInChildren<ParticleSystem>();

        foreach (ParticleSystem obParticleSystem in arrPs)
        {
            TrailRenderer trailCheck = obParticleSystem.gameObject.GetComponent<TrailRenderer>();

            if (null != trailCheck)
            {
                trailCheck.renderer.enabled = false;
            }

            obParticleSystem.Stop(true);
            obParticleSystem.Clear(true);
        }

        pool.Despawn(obj.transform);

    }

    /// <summary>
    /// Reports whether the pool currently counts the object as spawned.
    /// </summary>
    public bool IsContainPool(GameObject obj)
    {
        SpawnPool pool = PoolObject.GetComponent<SpawnPool>();

        return pool.IsSpawned(obj.transform);
    }

}
