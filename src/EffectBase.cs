/*
 * Skill effects, plus small helpers for pooled particles and actor parts. After Init, EffectBase
 * moves toward End_Position each frame and, on arrival or on touching the player, runs OnHit then
 * Despawn. Subclasses keep OnHit and Despawn but replace Update with a timer or a damage tick.
 * Despawn clears bInit, which halts Update and trigger handling until the next Init.
 */
using UnityEngine;

// 스킬 이펙트: 목표(또는 지점)로 날아가 맞으면 데미지를 주고 풀로 돌아간다
public class EffectBase : MonoBehaviour
{
	public GameObject OwnerObject { get; set; }
	public int Skill_ID { get; set; }
	public float Speed = 10f;

	protected GameObject Target;
	protected Vector3 End_Position;
	protected bool bInit = false;

	public virtual void Init(GameObject target, Vector3 end_pos)
	{
		Target = target;
		End_Position = end_pos;
		// A zero end position means "use the target", so the world origin cannot be an explicit
		// destination while a target is passed.
		if (Vector3.zero == end_pos && null != target)
			End_Position = target.transform.position;
		bInit = true;
	}

	protected virtual void Update()
	{
		if (!bInit || Speed <= 0f)
			return;

		Vector3 diff = End_Position - transform.position;
		Vector3 move = diff.normalized * Speed * Time.deltaTime;
		// Snaps when this frame's step would reach or pass the end; for example, at Speed 10 and
		// 0.02 s the step is 0.2, so from 0.15 away the effect lands and hits.
		if (move.magnitude >= diff.magnitude)
		{
			transform.position = End_Position;
			OnHit();
			Despawn();
		}
		else
		{
			transform.position += move;
		}
	}

	// 보스 스킬이면 반경 안의 플레이어에게 데미지
	protected virtual void OnHit()
	{
		BossActor boss = null != OwnerObject ? OwnerObject.GetComponent<BossActor>() : null;
		DBC_Attribute_BossSkill skill = 0 != Skill_ID ? DBC_Attribute_BossSkill.GetById(Skill_ID) : null;
		PlayerActor player = Global.PlayerActor();
		if (null == boss || null == skill || null == player)
			return;

		// Only the horizontal x distance is compared with Dmg_Radius; height and depth are
		// ignored.
		if (Mathf.Abs(player.transform.position.x - transform.position.x) <= skill.Dmg_Radius)
			player.OnDamage(boss.Attribute_Boss.Dmg);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (!bInit || null == other || null == other.GetComponent<PlayerActor>())
			return;

		OnHit();
		Despawn();
	}

	public virtual void Despawn()
	{
		bInit = false;
		Target = null;
		// Effects from the particle pool go back to it; others are only deactivated.
		if (GameParticleManager.Get.IsContainPool(gameObject))
			GameParticleManager.Get.Despawner(gameObject);
		else
			gameObject.SetActive(false);
	}
}

// 악마의 눈 예고: time 초 뒤 그 자리에 터진다
public class EffectBossDevilFireReady : EffectBase
{
	private float Fire_Time;

	public void Init(float time)
	{
		Init(null, transform.position);
		Speed = 0f;
		Fire_Time = Time.time + time;
	}

	protected override void Update()
	{
		if (bInit && Time.time >= Fire_Time)
		{
			OnHit();
			Despawn();
		}
	}
}

// 티안나 드래곤 브레스: 대상을 향하고, 뿜는 동안 Damage_Interval 초마다 대상에게 주인의 데미지를 준다
public class EffectDragonAttack : EffectBase
{
	public float Damage_Interval = 0.2f;
	private float Next_Damage_Time = 0f;

	public override void Init(GameObject target, Vector3 end_pos)
	{
		base.Init(target, end_pos);
		Burn();
	}

	public void SetTarget(GameObject target)
	{
		Target = target;
		if (null != target)
		{
			transform.rotation = Quaternion.LookRotation(target.transform.position - transform.position);
			Burn();
		}
	}

	protected override void Update()
	{
		// Damage keeps ticking only while the particle system is still emitting; the movement in
		// the base Update never runs here.
		if (null != particleSystem && particleSystem.enableEmission)
			Burn();
	}

	// 불길이 닿은 대상 (몬스터/보스 부위): 주인의 SendDamage
	void Burn()
	{
		PlayerActor owner = null != OwnerObject ? OwnerObject.GetComponent<PlayerActor>() : null;
		if (null == owner || null == Target || !Target.activeInHierarchy || Time.time < Next_Damage_Time)
			return;

		// With the 0.2 s default, this allows at most five hits per second on the target.
		Next_Damage_Time = Time.time + Damage_Interval;
		owner.SendDamage(Target, Target.transform.position);
	}
}

// 스폰 위치/회전 보정
public class EffectOffset : MonoBehaviour
{
	public Vector3 Position_Offeset = Vector3.zero;
	public Vector3 Rotation_Offtset = Vector3.zero;
}

// 일정 시간 뒤 파티클을 풀로 돌려준다
public class ParticleAutoDestruct : MonoBehaviour
{
	public float Life_Time = 3f;
	protected float Start_Time;

	void OnEnable()
	{
		// Resets on each enable, so a pooled instance gets a full Life_Time every time it is
		// reused.
		Start_Time = Time.time;
	}

	void Update()
	{
		if (Time.time - Start_Time < Life_Time)
			return;

		if (GameClassParticleManager.Get.IsContainPool(gameObject))
			GameClassParticleManager.Get.Despawner(gameObject);
		else if (GameParticleManager.Get.IsContainPool(gameObject))
			GameParticleManager.Get.Despawner(gameObject);
		else
			Destroy(gameObject);
	}
}

// 지속시간(ms)이 끝나면 파티클을 없앤다
public class ParticleAutoTimeDestruct : MonoBehaviour
{
	private float End_Time;

	public void Init(short time)
	{
		// Converts milliseconds, so 1500 gives 1.5 s, and a short caps the delay near 32.8 s. Init
		// must run before Update, because End_Time starts at 0.
		End_Time = Time.time + time / 1000f;
	}

	void Update()
	{
		if (Time.time >= End_Time)
			Destroy(gameObject);
	}
}

// 몸 부위 (머리/방패), 맞으면 부모 액터가 데미지를 받는다
public class ActorPart : MonoBehaviour
{
	public bool bHead = false;
	public bool bShield = false;

	private GameObject _parentObject;
	public GameObject parentObject
	{
		get
		{
			if (null == _parentObject)
			{
				// The search starts at this object itself, and the result is cached; when no
				// GameActor is found, the search repeats on every access.
				for (Transform t = transform; null != t; t = t.parent)
				{
					if (null != t.GetComponent<GameActor>())
					{
						_parentObject = t.gameObject;
						break;
					}
				}
			}
			return _parentObject;
		}
	}

	// 방패에 막힘
	public void OnDamage(PlayerActor player)
	{
		GameActor actor = null != parentObject ? parentObject.GetComponent<GameActor>() : null;
		if (null != actor && null != actor.GetAttributeNpc())
			GameSoundManager.Get.Play(actor.GetAttributeNpc().Hit_Sound, false);
	}

	public void SetColliderEnable(bool enable)
	{
		if (null == collider)
			return;

		collider.enabled = enable;
	}
}

// 등장 후에 숨기는 부위
public class HidePart : MonoBehaviour
{
	public void SetMeshRender(bool render)
	{
		foreach (Renderer r in GetComponentsInChildren<Renderer>())
			r.enabled = render;
	}
}

// 구출 대상 (날아갈 때 붙는 이동 더미)
public class RescueActor : MonoBehaviour
{
	public GameObject Move_Dummy = null;
}
