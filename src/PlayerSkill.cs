/*
 * Player skill effects: PlayerSkill.OnSkill looks up a skill row and either applies crowd control
 * or all-target damage through the wave's actor manager, or stores a timed buff in a
 * PlayerBuffList. PlayerGaugeSkill fires a skill, turns special mode on and counts its duration
 * down while filling a UI gauge. PlayerZaha charms monsters it hits for a later blast, PlayerEri
 * refills an empty weapon slot, and PlayerAI shoots the nearest monster at fixed intervals until
 * its lifetime ends.
 */
using UnityEngine;
using System.Collections.Generic;

// 지속시간이 있는 스킬 효과 목록 (버프/디버프)
public class PlayerBuffList
{
	class Buff
	{
		public Type_SkillFactor Factor;
		public float Value;
		public float End_Time;
	}

	private List<Buff> Buff_List = new List<Buff>();

	public void Add(Type_SkillFactor factor, float value, float time)
	{
		// Stores an absolute expiry in seconds, so a 1.5 s buff added at Time.time 10 ends at
		// 11.5.
		Buff_List.Add(new Buff { Factor = factor, Value = value, End_Time = Time.time + time });
	}

	public float GetBuffValue(Type_SkillFactor factor)
	{
		float value = 0f;
		// Expired buffs are pruned on every read; matching buffs stack, so 0.2 and 0.3 of one
		// factor return 0.5, and none returns 0.
		Buff_List.RemoveAll(b => b.End_Time <= Time.time);
		foreach (Buff b in Buff_List)
		{
			if (b.Factor == factor)
				value += b.Value;
		}
		return value;
	}

	public void RemoveAll()
	{
		Buff_List.Clear();
	}
}

// 아이템/장비/펫이 쓰는 플레이어 스킬
public class PlayerSkill : MonoBehaviour
{
	public PlayerBuffList buff_info = new PlayerBuffList();
	public PlayerBuffList Debuff = new PlayerBuffList();

	public void Init()
	{
		buff_info.RemoveAll();
		Debuff.RemoveAll();
	}

	public void OnSkill(int skill_id, Vector3 pos, GameObject target)
	{
		DBC_Attribute_Skill skill = DBC_Attribute_Skill.GetById(skill_id);
		if (null == skill)
			return;

		// Vector3.zero counts as no position, so the effect spawns on the player.
		Vector3 effect_pos = Vector3.zero == pos ? transform.position : pos;
		GameParticleManager.Get.Spawner(skill.Skill_Start_Effect, effect_pos);
		GameSoundManager.Get.Play(skill.Shot_Sound, false);

		// Buffs divide this duration by 1000, so 1500 lasts 1.5 seconds; crowd-control calls
		// receive the integer unchanged.
		int time = (int)skill.Skill_ContinueTime;
		float value = (float)skill.SkillEffect_Value;
		Type_SkillFactor factor = (Type_SkillFactor)skill.Skill_Factor;

		GameActorManager actorMng = null != GameStageManager.Get.WaveMng ? GameStageManager.Get.WaveMng.actorMng : null;
		// Crowd-control and all-target damage factors act once and return, so they never become
		// buffs; with no wave manager they do nothing.
		switch (factor)
		{
		case Type_SkillFactor.Stun:
			if (null != actorMng)
				actorMng.OnStun(time);
			return;
		case Type_SkillFactor.Slow:
			if (null != actorMng)
				actorMng.OnSlow(time);
			return;
		case Type_SkillFactor.AllStop:
			if (null != actorMng)
				actorMng.OnStop(time);
			return;
		case Type_SkillFactor.EveryAttack:
		case Type_SkillFactor.AlloutAttack:
			if (null != actorMng)
				actorMng.OnAllActorDamage((float)skill.MainTarget_Dmg);
			return;
		}

		// Other factors become buffs only with a positive duration; the Debuff list is never
		// filled here.
		if (0 < time)
			buff_info.Add(factor, value, time / 1000f);
	}
}

// 필살기 게이지 스킬: 지속시간 동안 특수 모드, 게이지가 줄어든다
public class PlayerGaugeSkill : MonoBehaviour
{
	public DBC_Attribute_Skill Skill_Attribute { get; set; }

	/// <summary>
	/// Negative means idle; zero or more is the countdown in seconds.
	/// </summary>
	private float Remain_Time = -1f;

	public void Init(DBC_Attribute_Skill skill)
	{
		Skill_Attribute = skill;
	}

	public void OnInvoke()
	{
		if (null == Skill_Attribute)
			return;

		PlayerSkill skill = GetComponent<PlayerSkill>();
		if (null != skill)
			skill.OnSkill(Skill_Attribute.ID, transform.position, null);

		Remain_Time = (float)Skill_Attribute.Skill_ContinueTime / 1000f;
		GetComponent<PlayerActor>().SetSpecialMode(true);
	}

	void Update()
	{
		if (Remain_Time < 0f)
			return;

		Remain_Time = Mathf.Max(0f, Remain_Time - Time.deltaTime);
		GameObject root = GameObject.Find("UIGameRoot");
		GameObject go = null != root ? Global.GetChild(root, "SpecialGauge") : null;
		USpecialGauge gauge = null != go ? go.GetComponent<USpecialGauge>() : null;
		// The gauge shows remaining over total, e.g. 5000 ms total after 2 s shows 0.6; the 0.001
		// floor avoids dividing by zero for a duration of 0.
		if (null != gauge && null != Skill_Attribute)
			gauge.SetGauge(Remain_Time / Mathf.Max(0.001f, (float)Skill_Attribute.Skill_ContinueTime / 1000f));

		if (0f < Remain_Time)
			return;

		Remain_Time = -1f;
		GetComponent<PlayerActor>().SetSpecialMode(false);
	}

	public void Destory()
	{
		Skill_Attribute = null;
		Remain_Time = -1f;
	}
}

// 치세: 맞춘 몬스터를 매혹하고 한번에 터뜨린다
public class PlayerZaha : PlayerGunner
{
	public int Charm_Time = 3000;
	private List<GameActor> Charm_List = new List<GameActor>();

	public override void SendDamage(GameObject victim, Vector3 hit_pos, int hit_type = 0)
	{
		base.SendDamage(victim, hit_pos, hit_type);

		ActorPart part = victim.GetComponent<ActorPart>();
		GameActor actor = null != part && null != part.parentObject ? part.parentObject.GetComponent<GameActor>() : null;
		// Each living monster is charmed only once until the list is cleared.
		if (null == actor || actor.CurrentHP <= 0 || Charm_List.Contains(actor))
			return;

		Charm_List.Add(actor);
		actor.ChangeState(eState.TEMPTATION, Charm_Time);
	}

	public void ExplosionCharm()
	{
		// Dead or ended monsters are skipped; each other charmed one takes Skill_Damage, then the
		// list empties.
		foreach (GameActor actor in Charm_List)
		{
			if (actor.CurrentHP <= 0 || actor.IsEnd())
				continue;

			GameParticleManager.Get.Spawner(Attribute.Gethit_Effect, actor.transform.position);
			actor.OnDamage(Attribute.Skill_Damage, actor.transform.position, false);
		}
		Charm_List.Clear();
	}

	public void RemoveAllCharm()
	{
		foreach (GameActor actor in Charm_List)
		{
			if (actor.GetCurrentState() == eState.TEMPTATION)
				actor.RevertPreState();
		}
		Charm_List.Clear();
	}
}

// 바루레이나: 총처럼 쏘고 (재장전 게이지만 없다), 이어하기 때 무기를 다시 든다
public class PlayerEri : PlayerGunner
{
	public void InitWeapon()
	{
		// A weapon already equipped is kept; only an empty slot gets the character's basic weapon.
		if (null == EquipWeapon && null != Attribute)
			EquipWeapon = DBC_Attribute_Weapon.GetById(Attribute.BasicWeapon);
	}
}

// 친구 소환: EndTime 초 동안 가까운 몬스터를 공격한다
public class PlayerAI : MonoBehaviour
{
	public string FriendName { get; set; }
	public DBC_Attribute_Char Friend_Character_Data { get; set; }
	public int Weapon_ID { get; set; }
	public float EndTime { get; set; }
	public float Shot_Interval = 0.5f;

	private bool bInit = false;
	private float Elapsed_Time;
	private float Shot_Time;

	public void Init()
	{
		bInit = true;
		Elapsed_Time = 0f;
		Shot_Time = 0f;

		GameParticleManager.Get.Spawner("Friend_Appear", transform.position);
		GameSoundManager.Get.Play("StoreItem_Friend", false);
	}

	void Update()
	{
		if (!bInit)
			return;

		Elapsed_Time += Time.deltaTime;
		// Lifetime is EndTime seconds counted from Init; Update does nothing before Init.
		if (Elapsed_Time >= EndTime)
		{
			bInit = false;
			Destroy(gameObject);
			return;
		}

		Shot_Time += Time.deltaTime;
		if (Shot_Time < Shot_Interval)
			return;
		// The timer resets to 0 instead of subtracting, so with a 0.5 s interval and 0.3 s frames
		// shots land at 0.6 and 1.2 s; a shot with no target still uses up the interval.
		Shot_Time = 0f;

		GameWaveManager wave = GameStageManager.Get.WaveMng;
		if (null == wave || null == wave.actorMng || null == Friend_Character_Data)
			return;

		GameActor actor = wave.actorMng.GetCloseActor(transform.position, null);
		if (null == actor)
			return;

		GameSoundManager.Get.Play(Friend_Character_Data.Fire_Sound, false);
		actor.OnDamage(Friend_Character_Data.Damage, actor.transform.position, false);
	}
}
