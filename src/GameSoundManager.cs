/*
 * Hands out GameObjects carrying an AudioSource for named sound requests, parents them under a
 * lazily created persistent manager, and recycles them through per-name free lists. Play reuses or
 * creates an object and attaches SoundAutoDestruct, which polls each frame and calls Despawn once
 * playback ends. PlayDelay and PlayTime wrap Play and Despawn in coroutines on the manager.
 * InitSoundPool and InitPlayerSound only gather non-empty names from the data tables into
 * Sound_Names. GameClassParticleManager pools particle effects in a similar way, through a
 * GamePool child it creates on first use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 사운드 요청을 받아 AudioSource 오브젝트로 관리한다 (소리는 내지 않는다)
public class GameSoundManager : MonoBehaviour
{
	static GameSoundManager _instance = null;
	public static GameSoundManager Get
	{
		get
		{
			if (null == _instance)
			{
				GameObject obj = new GameObject("GameSoundManager");
				_instance = obj.AddComponent<GameSoundManager>();
				DontDestroyOnLoad(obj);
			}
			return _instance;
		}
	}

	// 재생 요청된 사운드 이름 (순서대로)
	public List<string> Played = new List<string>();
	// 스테이지/캐릭터 초기화로 준비된 사운드 이름
	public HashSet<string> Sound_Names = new HashSet<string>();

	/// <summary>
	/// Keyed by GameObject name: Play names new objects after their sound and Despawn files each
	/// object under its own name, so a recycled object goes back to the list of the sound that made
	/// it.
	/// </summary>
	private Dictionary<string, List<GameObject>> Free_List = new Dictionary<string, List<GameObject>>();

	public GameObject Play(string name, bool loop = false)
	{
		// Null or empty names return null before being recorded in Played; any other name is
		// accepted whether or not Sound_Names contains it.
		if (string.IsNullOrEmpty(name))
			return null;

		Played.Add(name);

		GameObject obj = null;
		List<GameObject> free = null;
		if (Free_List.TryGetValue(name, out free))
		{
			// Takes entries from the end of the list; destroyed objects compare equal to null
			// under Unity's equality, so the loop drops them and keeps looking.
			while (free.Count > 0 && null == obj)
			{
				obj = free[free.Count - 1];
				free.RemoveAt(free.Count - 1);
			}
		}

		if (null == obj)
		{
			obj = new GameObject(name);
			obj.AddComponent<AudioSource>();
		}

		obj.transform.parent = transform;
		obj.SetActive(true);
		if (null == obj.GetComponent<SoundAutoDestruct>())
			obj.AddComponent<SoundAutoDestruct>();

		AudioSource source = obj.GetComponent<AudioSource>();
		// Loop and pitch are reset on every call because a reused source keeps the settings of its
		// previous sound.
		source.loop = loop;
		source.pitch = 1f;
		source.Play();

		return obj;
	}

	public void PlayDelay(string name, float delay, bool loop = false)
	{
		StartCoroutine(PlayAfter(name, delay, loop));
	}

	IEnumerator PlayAfter(string name, float delay, bool loop)
	{
		yield return new WaitForSeconds(delay);
		Play(name, loop);
	}

	// time 초 동안만 재생
	public GameObject PlayTime(string name, float time, bool loop)
	{
		GameObject obj = Play(name, loop);
		if (null != obj)
			StartCoroutine(StopAfter(obj, time));
		return obj;
	}

	IEnumerator StopAfter(GameObject obj, float time)
	{
		yield return new WaitForSeconds(time);
		// The activeSelf test skips an object that SoundAutoDestruct already returned and
		// deactivated.
		if (null != obj && obj.activeSelf)
			Despawn(obj.transform);
	}

	public void Despawn(Transform t)
	{
		if (null == t)
			return;

		AudioSource source = t.GetComponent<AudioSource>();
		if (null != source)
			source.Stop();

		GameObject obj = t.gameObject;
		obj.SetActive(false);
		obj.transform.parent = transform;

		List<GameObject> free = null;
		if (!Free_List.TryGetValue(obj.name, out free))
		{
			free = new List<GameObject>();
			Free_List.Add(obj.name, free);
		}
		// The Contains check keeps an object despawned twice from being listed twice, so Play
		// cannot hand the same object out twice.
		if (!free.Contains(obj))
			free.Add(obj);
	}

	// 스테이지에 나오는 몬스터/보스 사운드
	public void InitSoundPool(List<NPCSpawnData> spawn_list, DBC_Attribute_Stage stage)
	{
		foreach (NPCSpawnData data in spawn_list)
		{
			// An ID of 0 skips the lookup; each row can add ability hit, death and attack sounds
			// and boss hit and death sounds, and the HashSet collapses duplicates.
			DBC_Attribute_NPCAbility ability = 0 != data.NPCAbility_ID ? DBC_Attribute_NPCAbility.GetById(data.NPCAbility_ID) : null;
			if (null != ability)
				AddNames(ability.Hit_Sound, ability.Death_Sound, ability.Attack_Sound);

			DBC_Attribute_Boss boss = 0 != data.BossID ? DBC_Attribute_Boss.GetById(data.BossID) : null;
			if (null != boss)
				AddNames(boss.Hit_Sound, boss.Death_Sound);
		}
	}

	public void InitPlayerSound(DBC_Attribute_Char attribute)
	{
		if (null != attribute)
			AddNames(attribute.Fire_Sound, attribute.Gethit_Sound, attribute.Reload_Sound);
	}

	void AddNames(params string[] names)
	{
		foreach (string name in names)
		{
			if (!string.IsNullOrEmpty(name))
				Sound_Names.Add(name);
		}
	}
}

// 재생이 끝난 사운드 오브젝트를 돌려준다 (클립이 없으면 1초 뒤)
public class SoundAutoDestruct : MonoBehaviour
{
	private float Start_Time;

	void OnEnable()
	{
		Start_Time = Time.time;
	}

	void Update()
	{
		AudioSource source = GetComponent<AudioSource>();
		if (null == source)
			return;

		bool end = !source.isPlaying;
		// Start_Time is reset in OnEnable, so each reuse of a pooled object restarts the
		// one-second count; a looping source without a clip is returned only when it stops
		// playing.
		if (!source.loop && null == source.clip && Time.time - Start_Time >= 1f)
			end = true;

		if (end)
			GameSoundManager.Get.Despawn(transform);
	}
}

// 클래스(캐릭터) 전용 파티클 ("Pool/GameClassParticlePool/이름")
public class GameClassParticleManager : MonoBehaviour
{
	static GameClassParticleManager _instance = null;
	public static GameClassParticleManager Get
	{
		get
		{
			if (null == _instance)
			{
				// Reuses a manager already in the scene before creating one; unlike the sound
				// manager, this one is not marked DontDestroyOnLoad.
				_instance = FindObjectOfType(typeof(GameClassParticleManager)) as GameClassParticleManager;
				if (null == _instance)
				{
					GameObject obj = new GameObject("GameClassParticleManager");
					_instance = obj.AddComponent(typeof(GameClassParticleManager)) as GameClassParticleManager;
				}
			}
			return _instance;
		}
	}

	private GamePool Pool;

	public void Init()
	{
		if (null != Pool)
			return;

		GameObject obj = new GameObject("GameClassParticlePool");
		obj.transform.parent = transform;
		Pool = obj.AddComponent<GamePool>();
		Pool.Resource_Path = "Pool/GameClassParticlePool";
	}

	public GameObject Spawner(string particleName, Vector3 position)
	{
		return Spawner(particleName, position, Quaternion.identity);
	}

	public GameObject Spawner(string particleName, Vector3 position, Quaternion rotation)
	{
		if (string.IsNullOrEmpty(particleName))
			return null;

		// Init returns at once after the first call, so calling it on every spawn builds the pool
		// only once.
		Init();
		Transform obj = Pool.Spawn(particleName, position, rotation);
		if (null == obj)
			return null;

		/// 스크립트가 있는 이펙트(EffectBase)는 스스로 돌아간다 (자이든 브레스는 플레이어가 들고 있다)
		if (null == obj.GetComponent<ParticleAutoDestruct>() && null == obj.GetComponent<EffectBase>())
			obj.gameObject.AddComponent<ParticleAutoDestruct>();

		foreach (ParticleSystem ps in obj.gameObject.GetComponentsInChildren<ParticleSystem>())
			ps.Play(true);

		return obj.gameObject;
	}

	public void Despawner(GameObject obj)
	{
		if (null == obj)
			return;

		foreach (ParticleSystem ps in obj.GetComponentsInChildren<ParticleSystem>())
			ps.Stop(true);

		// Objects that this pool did not spawn, or any object when no pool exists yet, are
		// destroyed instead of pooled.
		if (null != Pool && Pool.IsSpawned(obj.transform))
			Pool.Despawn(obj.transform);
		else
			Destroy(obj);
	}

	public bool IsContainPool(GameObject obj)
	{
		return null != Pool && null != obj && Pool.IsSpawned(obj.transform);
	}
}
