/*
 * Object pooling for prefabs loaded from Resources. GamePoolPrefabs loads and caches a prefab by
 * name under the pool's Resource_Path. GamePool spawns by reusing a deactivated instance of that
 * prefab or by instantiating a new one, and Despawn returns tracked instances to the prefab's free
 * list. GamePoolManager owns an item pool and an actor pool and, in Init, preloads the actor
 * prefabs a stage needs.
 */
using UnityEngine;
using System.Collections.Generic;

// 프리팹 이름 → 원본 (Resource_Path/이름 에서 처음 쓸때 로딩, 없으면 null)
public class GamePoolPrefabs
{
	private GamePool Pool;
	private Dictionary<string, Transform> Prefab_List = new Dictionary<string, Transform>();

	public GamePoolPrefabs(GamePool pool)
	{
		Pool = pool;
	}

	public Transform this[string name]
	{
		get
		{
			if (string.IsNullOrEmpty(name))
				return null;

			Transform prefab = null;
			if (Prefab_List.TryGetValue(name, out prefab))
				return prefab;

			// A failed load is not cached, so a missing name hits Resources again on every lookup.
			GameObject obj = Resources.Load(Pool.Resource_Path + "/" + name, typeof(GameObject)) as GameObject;
			if (null != obj)
			{
				prefab = obj.transform;
				Prefab_List.Add(name, prefab);
			}
			return prefab;
		}
	}

	public bool ContainsKey(string name)
	{
		return null != this[name];
	}
}

// 프리팹 인스턴스를 만들고 재사용하는 풀
public class GamePool : MonoBehaviour
{
	public string Resource_Path = "";

	private GamePoolPrefabs _prefabs;
	public GamePoolPrefabs prefabs
	{
		get
		{
			if (null == _prefabs)
				_prefabs = new GamePoolPrefabs(this);
			return _prefabs;
		}
	}

	/// <summary>
	/// Spawned maps each live instance to its prefab; Despawned holds the reusable instances for
	/// each prefab.
	/// </summary>
	private Dictionary<Transform, Transform> Spawned = new Dictionary<Transform, Transform>();
	private Dictionary<Transform, List<Transform>> Despawned = new Dictionary<Transform, List<Transform>>();

	public Transform Spawn(string name)
	{
		Transform prefab = prefabs[name];
		if (null == prefab)
		{
			Debug.Log("Could not find [" + name + "]");
			return null;
		}
		return Spawn(prefab);
	}

	public Transform Spawn(string name, Vector3 position, Quaternion rotation)
	{
		Transform prefab = prefabs[name];
		if (null == prefab)
		{
			Debug.Log("Could not find [" + name + "]");
			return null;
		}
		return Spawn(prefab, position, rotation);
	}

	public Transform Spawn(Transform prefab)
	{
		// Uses the prefab's own position and rotation as the spawn pose.
		return Spawn(prefab, prefab.position, prefab.rotation);
	}

	public Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation)
	{
		Transform inst = null;
		List<Transform> free = null;
		if (Despawned.TryGetValue(prefab, out free))
		{
			// Pops from the end; entries that compare null, such as destroyed objects, are
			// discarded until a usable one appears.
			while (free.Count > 0 && null == inst)
			{
				inst = free[free.Count - 1];
				free.RemoveAt(free.Count - 1);
			}
		}

		if (null == inst)
		{
			GameObject obj = Object.Instantiate(prefab.gameObject) as GameObject;
			// Renaming drops the "(Clone)" suffix Unity adds, so the instance keeps the prefab's
			// name.
			obj.name = prefab.name;
			inst = obj.transform;
		}

		inst.parent = transform;
		inst.position = position;
		inst.rotation = rotation;
		Spawned[inst] = prefab;
		inst.gameObject.SetActive(true);
		return inst;
	}

	public void Despawn(Transform inst)
	{
		if (null == inst)
			return;

		// Even an instance this pool did not spawn is deactivated and reparented, but only tracked
		// instances enter a free list.
		inst.gameObject.SetActive(false);
		inst.parent = transform;

		Transform prefab = null;
		if (!Spawned.TryGetValue(inst, out prefab))
			return;

		// Removing it first means a second Despawn of the same instance does not add it to the
		// free list twice.
		Spawned.Remove(inst);
		List<Transform> free = null;
		if (!Despawned.TryGetValue(prefab, out free))
		{
			free = new List<Transform>();
			Despawned.Add(prefab, free);
		}
		free.Add(inst);
	}

	public bool IsSpawned(Transform inst)
	{
		return null != inst && Spawned.ContainsKey(inst);
	}
}

public class GamePoolManager : MonoBehaviour
{
	static GamePoolManager _instance = null;
	public static GamePoolManager Get
	{
		get
		{
			if (null == _instance)
			{
				// Reuses a manager already in the scene before creating a new object.
				_instance = FindObjectOfType(typeof(GamePoolManager)) as GamePoolManager;
				if (null == _instance)
				{
					GameObject obj = new GameObject("GamePoolManager");
					_instance = obj.AddComponent(typeof(GamePoolManager)) as GamePoolManager;
				}
			}
			return _instance;
		}
	}

	// 게임 씬의 스테이지 초기화 전에는 null
	public GamePool GameItemPool { get; private set; }
	public GamePool GameActorPool { get; private set; }

	GamePool CreatePool(string name)
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = transform;
		GamePool pool = obj.AddComponent<GamePool>();
		// Prefabs for this pool then load from Resources under Pool/<pool name>, for example
		// Pool/GameActorPool/<prefab>.
		pool.Resource_Path = "Pool/" + name;
		return pool;
	}

	// 스테이지에 나오는 몬스터, 보스 프리팹을 미리 찾아 둔다
	public void Init(List<NPCSpawnData> spawn_list, DBC_Attribute_Stage stage)
	{
		if (null == GameItemPool)
			GameItemPool = CreatePool("GameItemPool");
		if (null == GameActorPool)
			GameActorPool = CreatePool("GameActorPool");

		List<string> names = new List<string>();
		foreach (NPCSpawnData data in spawn_list)
		{
			AddAbilityPrefab(names, data.NPCAbility_ID);
			AddAbilityPrefab(names, data.HalloweenChild);
			AddBossPrefab(names, data.BossID);
		}

		if (null != stage)
		{
			AddBossPrefab(names, stage.BossID);
			AddBossPrefab(names, stage.BossID02);
			AddBossPrefab(names, stage.WithBossID);
			AddBossPrefab(names, stage.WithBossID02);
		}

		foreach (string name in names)
		{
			// Looking up each name loads and caches it now, so later spawns by name skip the
			// Resources load; missing names are only logged.
			if (null == GameActorPool.prefabs[name])
				Debug.Log("Could not find [" + name + "]");
		}
	}

	void AddAbilityPrefab(List<string> names, int ability_id)
	{
		// An id of 0 means no entry; names that are empty or already listed are skipped.
		if (0 == ability_id)
			return;
		DBC_Attribute_NPCAbility ability = DBC_Attribute_NPCAbility.GetById(ability_id);
		if (null != ability && !string.IsNullOrEmpty(ability.prefab_Name) && !names.Contains(ability.prefab_Name))
			names.Add(ability.prefab_Name);
	}

	void AddBossPrefab(List<string> names, int boss_id)
	{
		if (0 == boss_id)
			return;
		DBC_Attribute_Boss boss = DBC_Attribute_Boss.GetById(boss_id);
		if (null != boss && !string.IsNullOrEmpty(boss.prefab_Name) && !names.Contains(boss.prefab_Name))
			names.Add(boss.prefab_Name);
	}
}
