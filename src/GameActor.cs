/*
 * Runs the shared life cycle of an NPC actor. Init takes stats from the NPCData set beforehand,
 * adds spawn, artifact and special-manager bonuses, fills HP, picks the first FSM state and
 * attaches a pooled HP gauge. Update ticks the FSM only while the actor is not in editor mode,
 * frozen, knocked back, in hit recovery or told to skip. After that it handles visibility,
 * knockback, slow, stop and shield expiry and the optional fade cycle. The damage methods lower
 * CurrentHP, whose setter refreshes the gauge, and at zero or below they go into DIE. DestroyActor
 * returns the pooled gauge and effects.
 */
using UnityEngine;

public class GameActor : MonoBehaviour
{
	/// <summary>
	/// Starts true, so Update never ticks the FSM until Init clears it.
	/// </summary>
	public bool IsEditorMode = true;

	protected GameActor					Owner;
	protected Animator					Anim;
	/// <summary>
	/// Every state change goes through ChangeState, which also records the previous state and its
	/// elapsed time for RevertPreState.
	/// </summary>
	protected FiniteStateMachine<GameActor>  FSM = new FiniteStateMachine<GameActor>();
	/// <summary>
	/// Baseline animator speed, captured in Init. OnSlow halves it, OnFast multiplies it by 1.3,
	/// and slow expiry restores it.
	/// </summary>
	protected float						Anim_Speed = 1f;
	/// <summary>
	/// Absolute Time.time deadline of the current slow; 0 means no slow is pending.
	/// </summary>
	protected float						slow_end_time = 0.0f;
	protected bool						bHit;
	private int							HP;


	protected NPCData					AttributeNpc;
	public float						Move_Speed {get; set;}
	protected bool						end {get; set;}
	protected UISlider					HPGauge;
    public bool                         Gold_Effect = false;
    /// <summary>
    /// Gauge scale as spawned from the pool, saved before InitGauge narrows it and restored in
    /// DestroyActor before the gauge is despawned.
    /// </summary>
    public Vector3                      orgin_gauge_scale;

	protected GameObject				Slow_Effect;
	public int							Skill_Shot_Count = 0;
	public bool TransparentActor = false;
	/// <summary>
	/// With the defaults the actor stays opaque for 2 s, fades over 2 s, holds faint for 1 s, then
	/// fades back in over 2 s. EnableAlpha is the alpha at which ActorPart colliders are switched.
	/// </summary>
	public float TransparentTime = 2f;
	public float TransparentKeepEnableTime = 2f;
	public float TransparentKeepTime = 1f;
	public float EnableAlpha = 0.5f;
    private float TransparentElaspedTime = 0.0f;
    private bool IsTransparent = false;

	private DropSystem					Drop_System;
	public bool							bStopAni = false;
	public bool							bSkipFSM = false;
	/// <summary>
	/// Absolute deadline of an OnStop freeze. While it is positive, PlayAnimation refuses to
	/// resume.
	/// </summary>
	protected float						StopEndTime = 0.0f;

	public GameObject Move_Dummy = null;

	public GameActor_Move_Direction eMove_Dir {get; set;}
	public bool bFast {get; set;}
	public float Appear_Time {get; set;}
	/// <summary>
	/// Knockback countdown in seconds. While it is positive, the FSM is paused and HitMove pushes
	/// the actor along +z.
	/// </summary>
	private float Hit_Move_Time;
	public float SkipTimeAfterHit = 0.5f;
	/// <summary>
	/// Counted down only once Hit_Move_Time is spent, so the FSM stays paused for SkipTimeAfterHit
	/// seconds after the knockback.
	/// </summary>
	protected float SkipHitTime;
	public bool IsTransparentAttack {get; set;}
	
	/// <summary>
	/// State left by the last ChangeState, unless it was TEMPTATION or STUN, paired with the time
	/// it had run; RevertPreState returns to it.
	/// </summary>
	private eState PreState = eState.NONE;
	private int PreStateTime = 0;

	/// <summary>
	/// The setter does not clamp, so HP can go negative. The gauge shows HP / Max_HP, e.g. 150 /
	/// 600 = 0.25, the scale tween restarts as a pulse and the drop system is told.
	/// </summary>
	public int CurrentHP
	{
		get
		{
			return HP;
		}
		set
		{
			HP = value;
			if (null != HPGauge)
			{
				HPGauge.value = (float)HP / (float)Max_HP; 
				
				TweenScale TweenScale = HPGauge.GetComponent<TweenScale>();
				if (null != TweenScale)
				{
					TweenScale.ResetToBeginning();
					TweenScale.Toggle();
				}

				if (null != Drop_System)
				{
					Drop_System.OnMarkTween();
				}
			}
		}
	}

	protected float	Shield_Time = 0.0f;
	protected GameObject Shield_Effect = null;

	/// <summary>
	/// Freezes this actor's animator and the Move_Dummy's. bStopAni also pauses the FSM in Update
	/// and makes OnSlow return early.
	/// </summary>
	public virtual void StopAnimation()
	{
		bStopAni = true;
		Anim.speed = 0.0f;

		if (null != Move_Dummy)
		{
			Animator DummyAnim = Move_Dummy.GetComponent<Animator>();
			if (null != DummyAnim)
			{
				DummyAnim.speed = 0.0f;
			}
		}
	}

	/// <summary>
	/// While a timed stop is pending this returns, so Update resumes only after clearing
	/// StopEndTime at the deadline, or OnDeath clears the freeze.
	/// </summary>
	public virtual void PlayAnimation()
	{
		if (0.0f < StopEndTime)
		{
			return;
		}

		bStopAni = false;
		Anim.speed = 1.0f;

		if (null != Move_Dummy)
		{
			Animator DummyAnim = Move_Dummy.GetComponent<Animator>();
			if (null != DummyAnim)
			{
				DummyAnim.speed = 1.0f;
			}
		}
	}

	public int Stand_Type {get; set;}
	public NPCSpawnData SpawnData {get; set;}
	public float Attack_Cool_Time {get; set;}
	public bool IsDropKey {get; set;}

	/// <summary>
	/// A cooldown of 0 means none was set. Otherwise it is an absolute time: set to 12 while
	/// Time.time is 10, this returns false until Time.time passes 12.
	/// </summary>
	public bool IsAttack()
	{
		if (0.0f == Attack_Cool_Time)
		{
			return true;
		}

		if (Attack_Cool_Time < Time.time)
		{
			return true;
		}

		return false;
	}

    /// <summary>
    /// Call SetAttributeNpc first. Max_HP is set before CurrentHP because the setter divides by it,
    /// and InitGauge runs last so the new gauge starts full.
    /// </summary>
    public virtual void Init()
    {
		this.Anim = this.gameObject.GetComponent<Animator>();
   
        // Speed is rolled between the min and max only for data with AI; otherwise Move_Speed
        // keeps its earlier value before bonuses are added to it.
        if (this.AttributeNpc.AI != null)
    	    this.Move_Speed = UnityEngine.Random.Range(this.AttributeNpc.Move_Speed_Min, this.AttributeNpc.Move_Speed_Max);
        
		this.bFast = false;
		this.end = false;
		this.IsEditorMode = false;

		this.bSkipFSM = false;

        this.gameObject.transform.localScale = new Vector3(AttributeNpc.prefab_Scale, AttributeNpc.prefab_Scale, AttributeNpc.prefab_Scale);

		// The artifact bonus is worked out from the speed rolled above and added on top of it.
		float add_move_speed = PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.MoveSpeed, Move_Speed);
		this.Move_Speed += add_move_speed;
		
		//시나리오로 몬스터 생성되는 경우 SpawnData가 없다.
		this.Max_HP = AttributeNpc.MaxHP;
		// Spawn data is what SpawnData holds; the bonuses are added only when it exists.
		if (SpawnData != null)
		{
			this.Max_HP += SpawnData.HP_Add_Value;
			this.Move_Speed += SpawnData.Speed_Add_Value;
		}
		if (null != GameStageManager.Get.SpecialMng)
		{
			this.Max_HP += GameStageManager.Get.SpecialMng.AddHP();
		}
		this.CurrentHP = this.Max_HP;

		// Approach_Time is passed as the SPAWN state argument. bFast was just cleared, so
		// ChangeState does not halve it.
		if (SpawnData != null)
		{
			ChangeState(eState.SPAWN, SpawnData.Approach_Time);
		}
		else
		{
			ChangeState(eState.NONE, 0);
		}

		if (null != Anim)
		{
			// Read after ChangeState, so a state that alters the animator speed when entered sets
			// the baseline.
			Anim_Speed = Anim.speed;
		}

        // Without the item pool, the stand pose, cooldown reset, opacity reset, shield reset and
        // gauge are all skipped.
        if (null == GamePoolManager.Get.GameItemPool)
        {
            return;
        }

		Anim.SetInteger("Stand", Stand_Type);
		

		Attack_Cool_Time = 0.0f;

		// Brings a reused fading actor back to full opacity. Renderers already at alpha 1 are left
		// alone.
		if (TransparentActor)
		{
			SkinnedMeshRenderer[] SkinnedMeshRendererList = this.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
			foreach (SkinnedMeshRenderer SkinnedMeshRenderer in SkinnedMeshRendererList)
			{
				SkinnedMeshRenderer.material.hideFlags = HideFlags.DontSave;
				Color color = SkinnedMeshRenderer.material.GetColor("_Color");
				if (1.0f == color.a)
				{
					continue;
				}
				
				color.a = 1.0f;
				
				SkinnedMeshRenderer.material.SetColor("_Color", color);
			}
		}

		// Starts at true, the same value UpdateTransparent sets once alpha climbs back above
		// EnableAlpha.
		IsTransparentAttack = true;

		Skill_Shot_Count = 0;

		Shield_Time = 0.0f;
		Shield_Effect = null;

		bStopAni = false;

        Is_Shield = false;

		SkipHitTime = 0.0f;

		this.InitGauge();
    }

	/// <summary>
	/// Gauge width is scale.x × min(1, 1/4 + Max_HP/600). With scale.x = 1 and Max_HP 150 this
	/// gives 0.25 + 0.25 = 0.5, and any Max_HP of 450 or more keeps the full width. The tween then
	/// pulses from that width up to 1.5 times it.
	/// </summary>
	protected void InitGauge()
	{
        Transform hpgauge_tr = GamePoolManager.Get.GameItemPool.Spawn("MonsterGauge");
        if (null != hpgauge_tr)
        {
            HPGauge = hpgauge_tr.GetComponent<UISlider>();
            //보스 몬스터의 경우 HP가 20,025,000이라 게이지의 길이가 너무 길어진다.
            GameObject GaugePos = Global.GetChild(this.gameObject, "GaugePos");
            float Value = (float)Max_HP / 600.0f;
            Vector3 scale = HPGauge.transform.localScale;
            orgin_gauge_scale = scale;
            scale.x = Mathf.Min(scale.x, scale.x / 4f + scale.x * Value);
            HPGauge.transform.localScale = scale;

            HPGauge.transform.position = GaugePos.transform.position;
            HPGauge.transform.parent = GaugePos.transform;
            HPGauge.value = 1f;


            TweenScale TweenScale = HPGauge.GetComponent<TweenScale>();
            if (null != TweenScale)
            {
                TweenScale.from = HPGauge.transform.localScale;
                TweenScale.to = HPGauge.transform.localScale * 1.5f;
            }
        }
	}

	/// <summary>
	/// Clamps only at the top: Max_HP 100, HP 90 and a = 20 give 100. A negative a passes through
	/// unclamped.
	/// </summary>
	public virtual void SetHP_Plus(int a)
	{
		CurrentHP = Mathf.Min(Max_HP, CurrentHP + a);
	}

	public int Max_HP {get; set;}

	/// <summary>
	/// The base versions do nothing or return zero vectors; subclasses give them meaning.
	/// </summary>
	public virtual int GetSpawnUniqueIndex() 		{ return 0; }
	public virtual void SetSpawnUniqeIndex(int Index){}

	public virtual NPCData GetAttributeNpc() {return this.AttributeNpc;}
	public virtual void SetAttributeNpc(NPCData attribute) {this.AttributeNpc = attribute; }

	public virtual void PlayAttack(){}

	public virtual void InitializeFSM(){}

	public virtual void CreateHudText(){}
	public virtual void SetStateText(string text){}

	/// <summary>
	/// The slow effect is moved under the particle manager before it is despawned, so it no longer
	/// follows this actor. The gauge gets back its saved scale before it returns to the pool, and
	/// DropSystem.OnExit runs before its component is destroyed.
	/// </summary>
	public virtual void DestroyActor()
	{
		if (null != Slow_Effect)
		{
			Slow_Effect.transform.parent = GameParticleManager.Get.gameObject.transform;
			GameParticleManager.Get.Despawner(Slow_Effect);
			Slow_Effect = null;
		}

        if (null != HPGauge && null != GamePoolManager.Get.GameItemPool)
        {
            HPGauge.transform.parent = GamePoolManager.Get.GameItemPool.transform;
            HPGauge.transform.localScale = orgin_gauge_scale;
            GamePoolManager.Get.GameItemPool.Despawn(HPGauge.transform);
            HPGauge = null;
        }

		if (null != Drop_System)
		{
			Drop_System.OnExit();
			Destroy(Drop_System);
			Drop_System = null;
		}
	}

	public virtual void OnOpenDoor(bool auto_close) {}
	public virtual void OnCloseDoor() {}

	public virtual void OnKnock() {}

	public virtual void SetAnimPosition(int position) {}

	public virtual Vector3 GetAppearStartPosition() { return new Vector3(0, 0, 0); }
	public virtual Vector3 GetAppearEndPosition() { return new Vector3(0, 0, 0); }
	public virtual void SetAppearPosition(Vector3 start, Vector3 end) {}

	public virtual void SetReferencePosition(Vector3 positionS) {}
	public virtual Vector3 GetReferencePosition() { return new Vector3(0, 0, 0); }
	
	public Animator GetAnim() {return this.Anim;}
	public void	SetOwner(GameActor owner) {this.Owner = owner;}
	public GameActor GetOwner() {return this.Owner;}

	public virtual void AttackEvent() {}
	
	/// <summary>
	/// Replaces any existing DropSystem with a new component bound to this actor.
	/// </summary>
	public virtual void OnDropSystem()
	{
		if (null != Drop_System)
		{
			GameObject.Destroy(Drop_System);
			Drop_System = null;
		}
		
		Drop_System = this.gameObject.AddComponent<DropSystem>();
		
		Drop_System.Init(this);
	}

	/// <summary>
	/// The sign of Dmg carries the headshot flag and the bHead argument is overwritten: −35 means a
	/// 35-point headshot. Damage is truncated to int, so 12.9 becomes 12. Dead or shielded actors
	/// take nothing.
	/// </summary>
	public virtual void OnDamage(float Dmg, Vector3 dmgPos, bool bHead = false)
	{
		if (Dmg < 0.0f)
		{
			bHead = true;
			Dmg = Mathf.Abs(Dmg);
		}
		else
		{
			bHead = false;
		}

		if (this.GetCurrentState() == eState.DIE)
		{
			return;
		}

		if (Is_Shield)
		{
			return;
		}

		this.CurrentHP -= (int)Dmg;

		{
			// The damage text spawns 1.5 units toward −z from the hit point.
			Vector3 pos = dmgPos;
			pos.z -= 1.5f;

            Transform tr = GamePoolManager.Get.GameItemPool.Spawn("ElementText", pos, Quaternion.identity);
			if (null != tr)
			{
				ElementText hud = tr.GetComponent<ElementText>();
				if (null != hud)
				{
					hud.Init((int)Dmg, bHead);
				}
			}
        }


		// On a kill the player is told, any pending EndHit is cancelled and the actor is forced
		// visible. OnDeath runs before the DIE state is entered.
		if (this.CurrentHP <= 0)
		{
			Global.PlayerActor().OnKill(this);
			if (IsInvoking("EndHit"))
			{
				CancelInvoke("EndHit");
			}

			OnVisible(true);
			
			OnDeath();
			this.ChangeState(eState.DIE, 0);

			GameSoundManager.Get.Play(this.AttributeNpc.Death_Sound, false);
		}
		else
		{
			if (Anim != null)
				ChangeAni(eMecanimState.Hit);

			// A surviving actor gets a 1000 ms slow with no slow effect shown.
			OnSlow(1000, false);

			GameSoundManager.Get.Play(this.AttributeNpc.Hit_Sound, false);
		}

		// The camera shakes on every hit that gets past the dead and shield checks, killing blows
		// included.
		MoveCamera main_camera = Camera.main.GetComponent<MoveCamera>();
		if (null != main_camera)
		{
			main_camera.DoShake();
		}

		Vector3 hit_pos = dmgPos;
		hit_pos.z -= 1.0f;

		bool Is_Hit = false;
		bool Is_Attack = false;
		// GetState(NONE) returns the current state's object. The headshot feedback below plays
		// only when neither flag is set: the actor is outside ATTACK and MOVE, or has been out for
		// more than 1 s since Appear_Time while its state is not a moving attack.
		if (GetCurrentState() == eState.ATTACK || GetCurrentState() == eState.MOVE)
		{
			FSMState<GameActor> curState = GetState(eState.NONE);
			
			if (Time.time - Appear_Time < 1f)
			{
				Is_Hit = true;
			}
			else if(curState.bMoveAttack)
			{
				Is_Attack = true;
			}
		}

		Quaternion rot = Quaternion.identity;
		rot.eulerAngles = new Vector3(-90f,0f,0f);

		if (Is_Attack)
		{
		}
		else if (Is_Hit)
		{

		}
		else
		{	
			if (bHead)
			{
				// The sound has a 40% chance of playing, while player classes 1 and 7 force rand
				// to 0 so it always plays. The particle effect always spawns.
				int rand = Random.Range(0,100);
				if(Global.PlayerActor().Attribute.Class == 1 || Global.PlayerActor().Attribute.Class == 7)
				{
					rand = 0;
				}
				if(rand < 40)
				{
					GameSoundManager.Get.Play("AllGhost_Headshot", false);
				}
				GameParticleManager.Get.Spawner("AllGhost_Headshot", hit_pos, rot);
			}
		}



		
	}

	/// <summary>
	/// HP falls by the absolute damage, but the text gets the raw (int)Dmg and the caller's bHead.
	/// The hit animation plays even on a killing blow. A kill goes to GameClearManager, and DIE is
	/// entered before OnDeath. There is no slow, hit sound or camera shake.
	/// </summary>
	public void OnBombDamage(float Dmg, Vector3 dmgPos, bool bHead = false)
	{
		if (this.GetCurrentState() == eState.DIE)
		{
			return;
		}

		if (Is_Shield)
		{
			return;
		}
		
		this.CurrentHP -= (int)Mathf.Abs(Dmg);

		{
			Vector3 pos = dmgPos;
			pos.z -= 1.5f;
		
			Transform tr = GamePoolManager.Get.GameItemPool.Spawn("ElementText", pos, Quaternion.identity);
			if (null != tr)
			{
				ElementText hud = tr.GetComponent<ElementText>();
				if (null != hud)
				{
					hud.Init((int)Dmg, bHead);
				}
			}
		}

	
		if (Anim != null)
			ChangeAni(eMecanimState.Hit);

		if (this.CurrentHP <= 0)
		{
			GameClearManager.Get.OnMonsterKill(this);
			
			this.ChangeState(eState.DIE, 0);
			OnDeath();
			
			GameSoundManager.Get.Play(this.AttributeNpc.Death_Sound, false);
		}
	}

	/// <summary>
	/// Uses the same negative-means-headshot rule as OnDamage but plays no animation, slow or
	/// camera shake. A kill is reported to GameClearManager.
	/// </summary>
	public void OnNonHitDamage(float Dmg, Vector3 dmgPos, bool bHead = false)
	{
		if (Dmg < 0.0f)
		{
			bHead = true;
			Dmg = Mathf.Abs(Dmg);
		}
		else
		{
			bHead = false;
		}

		if (this.GetCurrentState() == eState.DIE)
		{
			return;
		}
		
		if (Is_Shield)
		{
			return;
		}
		
		this.CurrentHP -= (int)Dmg;
		
		{
			Vector3 pos = dmgPos;
			pos.z -= 1.5f;
			
			Transform tr = GamePoolManager.Get.GameItemPool.Spawn("ElementText", pos, Quaternion.identity);
			if (null != tr)
			{
				ElementText hud = tr.GetComponent<ElementText>();
				if (null != hud)
				{
					hud.Init((int)Dmg, bHead);
				}
			}
		}

		if (this.CurrentHP <= 0)
		{
			GameClearManager.Get.OnMonsterKill(this);
			
			this.ChangeState(eState.DIE, 0);
			OnDeath();
			
			GameSoundManager.Get.Play(this.AttributeNpc.Death_Sound, false);
		}
		else
		{
			GameSoundManager.Get.Play(this.AttributeNpc.Hit_Sound, false);
		}
	}
	public int RoomIndex {get; set;}

	public virtual bool IsEnd() {return this.end;}
	public virtual void SetEnd(bool b) {this.end = b;}

	public virtual bool IsHit() {return this.bHit;}
	public virtual void SetHit(bool b) {this.bHit = b;}

	protected virtual void Update()
	{
		// The FSM ticks only when all five pause conditions are clear: not editor mode, not
		// frozen, no knockback, no hit recovery and no skip request.
		if (false == IsEditorMode && false == bStopAni && 0.0f >= Hit_Move_Time && 0.0f >= SkipHitTime && false == bSkipFSM)
		{
			FSM.Update();
		}
		
		UpdateVisible();
		
		HitMove();
		
		// When a slow expires the speed goes back to Anim_Speed, unless a freeze is holding it at
		// 0. The slow effect is then detached and despawned.
		if (0.0f != slow_end_time && slow_end_time <= Time.time)
		{
			if (false == bStopAni)
			{
				Anim.speed = Anim_Speed;
			}
			slow_end_time = 0.0f;
			
			if( null != Slow_Effect ) 
			{
				Slow_Effect.transform.parent = GameParticleManager.Get.gameObject.transform;
				GameParticleManager.Get.Despawner(Slow_Effect);
				Slow_Effect = null;
			}
		}
		
		if (0.0f != StopEndTime && StopEndTime <= Time.time)
		{
			// Cleared before PlayAnimation is called, because PlayAnimation returns early while
			// StopEndTime is positive.
			StopEndTime = 0.0f;
			PlayAnimation();
		}

		if (TransparentActor)
		{
			UpdateTransparent();
		}

        // The shield counts down by frame time and despawns its effect once it reaches zero.
        if (Is_Shield)
        {
            Shield_Time -= Time.deltaTime;
            if (Shield_Time <= 0.0f)
            {
                Is_Shield = false;

                if (null != Shield_Effect)
                {
                    GameParticleManager.Get.Despawner(Shield_Effect);
                    Shield_Effect = null;
                }
            }
        }
    }

	/// <summary>
	/// A dead actor is forced opaque. Otherwise the default cycle runs: opaque until 2 s, at 3.2 s
	/// alpha is 0.4 (below 0.5) and the colliders turn off, at 3.8 s alpha clamps to exactly 0.1
	/// and the hold starts. After a 1 s hold the actor fades back, the colliders return once alpha
	/// passes 0.5, and at alpha 1 the cycle resets.
	/// </summary>
	protected void UpdateTransparent()
	{
		SkinnedMeshRenderer[] SkinnedMeshRendererList = this.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
		if (CurrentHP <= 0)
		{
			foreach (SkinnedMeshRenderer SkinnedMeshRenderer in SkinnedMeshRendererList)
			{
				SkinnedMeshRenderer.material.hideFlags = HideFlags.DontSave;
				
				Color color = SkinnedMeshRenderer.material.GetColor("_Color");
				if (1.0f == color.a)
				{
					continue;
				}
				
				color.a = 1.0f;
				
				SkinnedMeshRenderer.material.SetColor("_Color", color);
			}
			
			return;
		}
		 
		TransparentElaspedTime += Time.smoothDeltaTime;

        float ratio = 1.0f;
        float alpha = 0.1f;

        if (false == IsTransparent)
		{
			// Early returns during the wait and hold phases write no colours, so the alpha last
			// written stays in place.
			if (TransparentElaspedTime < TransparentKeepEnableTime)
			{
				return;
			}
			
			ratio = (TransparentElaspedTime - TransparentKeepEnableTime) / TransparentTime;
            alpha = Mathf.Max(0.1f, 1.0f - ratio);
			// Exact comparison works because Mathf.Max returns the 0.1f literal itself once the
			// fade has run out.
			if (0.1f == alpha)
			{
                IsTransparent = true;
                TransparentElaspedTime = 0.0f;
            }
			else if (alpha < EnableAlpha)
			{
				IsTransparentAttack = false;
				
				ActorPart[] ActorPartList = this.gameObject.GetComponentsInChildren<ActorPart>();
				foreach (ActorPart part in ActorPartList)
				{
					part.SetColliderEnable(false);
				}
			}
		}
		else
		{
            if (TransparentElaspedTime < TransparentKeepTime)
            {
                return;
            }

            ratio = (TransparentElaspedTime - TransparentKeepTime) / TransparentTime;
            alpha = Mathf.Min(1.0f, ratio);
            if (1.0f == alpha)
            {
                IsTransparent = false;
                TransparentElaspedTime = 0.0f;
            }
            else if (alpha > EnableAlpha)
			{
				IsTransparentAttack = true;
				
				ActorPart[] ActorPartList = this.gameObject.GetComponentsInChildren<ActorPart>();
				foreach (ActorPart part in ActorPartList)
				{
					part.SetColliderEnable(true);
				}
			}
		}

		foreach (SkinnedMeshRenderer SkinnedMeshRenderer in SkinnedMeshRendererList)
		{
			SkinnedMeshRenderer.material.hideFlags = HideFlags.DontSave;
			
			Color color = SkinnedMeshRenderer.material.GetColor("_Color");
			color.a = alpha;
			SkinnedMeshRenderer.material.SetColor("_Color", color);
		}
	}
    
	/// <summary>
	/// Hides or shows skinned meshes and switches ActorPart colliders to match. When hiding,
	/// particle systems carrying EffectBase are detached from the actor instead of disabled;
	/// showing does not re-attach them. The gauge and the BoardSprite child follow render.
	/// </summary>
	public virtual void SetMeshRenderEnable(bool render)
	{
		Transform[] Transforms = this.transform.gameObject.GetComponentsInChildren<Transform>();
		foreach (Transform t in Transforms)
		{
			//모습만 감춤.
			SkinnedMeshRenderer render_smr = t.GetComponent<SkinnedMeshRenderer>();
			if (render_smr != null)
			{
				render_smr.enabled = render;
			}
			
			ActorPart _actorPart = t.gameObject.GetComponent<ActorPart>();
			if (_actorPart != null)
			{
				_actorPart.SetColliderEnable(render);
			}					
		}

		ParticleSystem[] particles = this.gameObject.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem part in particles)
		{
			EffectBase effect = part.gameObject.GetComponent<EffectBase>();
			if (null != effect)
			{
				if (!render)
				{
					effect.transform.parent = null;
				}
			}
			else if (null != part)
			{
				part.renderer.enabled = render;
			}
		}
        if (null != HPGauge)
        {
            HPGauge.gameObject.SetActive(render);
        }

        GameObject BoardSprite = Global.GetChild(this.gameObject, "BoardSprite");
        if (null != BoardSprite)
        {
            BoardSprite.SetActive(render);
        }
    }

    public void SetGaugeEnable(bool b)
    {
        // SetActive is called only when the state actually changes.
        if (null != HPGauge && HPGauge.gameObject.activeSelf != b)
        {
            HPGauge.gameObject.SetActive(b);
        }
    }

	/// <summary>
	/// Counts only enabled skinned mesh renderers on active children. An actor with none counts as
	/// not rendered.
	/// </summary>
	public bool IsRender()
	{
		SkinnedMeshRenderer[] rens = this.transform.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();			
		foreach ( SkinnedMeshRenderer _ren in rens ) 
		{
			if (_ren != null && _ren.enabled == true)
			{
				return true;
			}
    	}

    	return false;
    }

	/// <summary>
	/// With bFast the argument is halved, e.g. 3000 becomes 1500. Asking for the current state does
	/// nothing. Entering ATTACK adds the camera-to-actor yaw to the current rotation. TEMPTATION
	/// and STUN are never saved as PreState, so reverting from them returns to the state before
	/// them.
	/// </summary>
	public virtual void ChangeState(eState state, int arg = 0)
	{
		if (true == this.bFast)
		{
			arg = (int)(arg / 2.0f);
		}

		if (state == GetCurrentState())
		{
			return;
		}

		switch (state)
		{
		case eState.ATTACK:
			{
				Vector3 offset = this.gameObject.transform.position - Camera.main.gameObject.transform.position;
				offset.Normalize();
				Vector3 euler = Quaternion.LookRotation(offset).eulerAngles;
				euler.x = 0.0f;
				euler.z = 0.0f;
				
				transform.rotation *= Quaternion.Euler(euler);
			}
			break;
		}

		if (GetCurrentState() != eState.TEMPTATION && GetCurrentState() != eState.STUN)
		{
			FSMState<GameActor> temp_state = GetState(GetCurrentState());
			if (null != temp_state)
			{
				PreStateTime = temp_state.GetStateTime();
			}
			PreState = GetCurrentState();
		}
		FSM.ChangeState(state, arg);
	}

	/// <summary>
	/// Falls back to the FSM's own previous state when nothing has been recorded.
	/// </summary>
	public void RevertPreState()
	{
		if (eState.NONE != PreState)
		{
			ChangeState(PreState, PreStateTime);
		}
		else
		{
			this.RevertToPreviousState();
		}
	}

	public eState GetCurrentState()
	{
		return this.FSM.GetState();
	}

	/// <summary>
	/// NONE stands for the current state here.
	/// </summary>
	public FSMState<GameActor> GetState(eState state = eState.NONE)
	{
		if (eState.NONE == state)
		{
			state = GetCurrentState();
		}
		return this.FSM.GetState(state);
	}

	public void RevertToPreviousState()
	{
		this.FSM.RevertToPreviousState();
	}

	public void Unregister()
	{
		this.FSM.Unregister();
	}

	/// <summary>
	/// Releases any OnStop freeze at speed 1 and clears StopEndTime, so Update will not resume the
	/// animation later.
	/// </summary>
	public virtual void OnDeath()
	{
		if (false != bStopAni)
		{
			bStopAni = false;
			
			if (null != Anim)
			{
				Anim.speed = 1.0f;
			}
			StopEndTime = 0.0f;
		}
	}

	public virtual void OnDrop()
	{
		if (null == Drop_System)
		{
			return;
		}

		Drop_System.OnDrop();
	}

	/// <summary>
	/// Each renderer's shared shader, inactive children included, is looked up again by name and
	/// reassigned. Because the material is shared, every user of it is affected.
	/// </summary>
	void Awake()
	{
		Refresh_Shader(this.gameObject);
	}

	#region shader
	private void Refresh_Shader(GameObject go)
	{
		Renderer[] _renderers = go.GetComponentsInChildren<Renderer>(true);
		for (int i = 0; i < _renderers.Length; i++)
		{
			Material _material = _renderers[i].sharedMaterial;
			if (_material != null && _material.shader != null)
			{
				string _name = _material.shader.name;
				Shader _shader = Shader.Find(_name);
				if (_shader != null)
				{
					_renderers[i].sharedMaterial.shader = _shader;
				}
			}
		}//for (int i = 0; i < _renderers.Length; i++)
	}
	#endregion shader
	
	/// <summary>
	/// Every call cancels a pending EndHit. A Hit is ignored while the animator is attacking.
	/// Repeated hits alternate the Hit parameter between 6 and 3, starting at 6. A stunned actor
	/// only cross-fades to Hit6 and keeps its State. Otherwise knockback and recovery start unless
	/// the ATTACK state is a moving attack, and EndHit returns to Stand after 0.7 s.
	/// </summary>
	public void ChangeAni(eMecanimState state)
	{
		if (null == Anim)
		{
			return;
		}

		if (IsInvoking("EndHit"))
		{
			CancelInvoke("EndHit");
		}

		if (state == eMecanimState.Hit)
		{
			eMecanimState CurState = (eMecanimState)Anim.GetInteger("State");
			if (( CurState == eMecanimState.Attack) ||
			    (CurState == eMecanimState.MoveAttack) ||
				(CurState == eMecanimState.Attack_Ready))
			{
				return;
			}

			if (CurState == eMecanimState.Hit)
			{
				int HitCode = Anim.GetInteger("Hit");
				if (HitCode == 6)
				{
					Anim.SetInteger("Hit", 3);
				}
				else
				{
					Anim.SetInteger("Hit", 6);
				}
			}
			else
			{
				Anim.SetInteger("Hit", 6);
			}

			if (CurState == eMecanimState.Stun)
			{
				Anim.CrossFade("Hit6", 0.2f);
				return;
			}

			bool MoveSkipHit = true;
			if (GetCurrentState() == eState.ATTACK)
			{
				FSMState<GameActor> curState = GetState(eState.ATTACK);
				if (null != curState)
				{
					if (curState.bMoveAttack)
					{
						MoveSkipHit = false;
					}
				}
			}

			if (MoveSkipHit)
			{
				Hit_Move_Time = 0.1f;

				SkipHitTime = SkipTimeAfterHit;
			}
		}

		if (state == eMecanimState.Hit)
		{
			Invoke("EndHit", 0.7f);
		}
		int State = (int)state;
		Anim.SetInteger("State", State);
	}

	protected virtual void EndHit()
	{
		ChangeAni(eMecanimState.Stand);
	}

	/// <summary>
	/// Pushes the actor along +z at 24 units per second, about 2.4 units over the 0.1 s knockback.
	/// The push is capped 3 units short of spawn point 1's z. After that, SkipHitTime counts down
	/// each frame.
	/// </summary>
	private void HitMove()
	{
		if (0.0f < Hit_Move_Time)
		{
			Vector3 diff = 24.0f * Time.smoothDeltaTime * new Vector3(0, 0, 1);
			Vector3 end_point = transform.position + diff;
			float end_point_z = GameStageManager.Get.RoomMng.GetSpawnPosition(1).transform.position.z - 3.0f;
			if (end_point.z > end_point_z)
			{
				end_point.z = end_point_z;
			}
			transform.position = end_point;
			
			Hit_Move_Time -= Time.deltaTime;
		}
		else
		{
			HitSkipState();
		}
	}

	private void HitSkipState()
	{
		SkipHitTime -= Time.deltaTime;
	}

	public virtual void GameOver()
	{
		ChangeState(eState.DISAPPEAR, 0);
	}

	/// <summary>
	/// Dead actors ignore stuns. The pending EndHit is cancelled so it cannot override the stun
	/// animation.
	/// </summary>
	public virtual void OnStun(int stun_time)
	{
		if (0 >= CurrentHP)
		{
			return;
		}

		if (IsInvoking("EndHit"))
		{
			CancelInvoke("EndHit");
		}
		
		ChangeState(eState.STUN, stun_time);
	}

	public bool IsSlow()
	{
	    if (slow_end_time > Time.time)
		{
	        return true;
		}
	    return false;
	}
	/// <summary>
	/// Only shown while rendered, and only one at a time. It is placed at the Hit3 child when that
	/// exists, otherwise 0.7 above the actor's origin, and parented so it follows the actor.
	/// </summary>
	public void OnSlowEffect()
	{
		if (!IsRender())
		{
			return;
		}
		
		GameObject slow_child = Global.GetChild (this.gameObject, "Hit3");
		
		if (null == Slow_Effect)
		{
			Vector3 slow_position = this.transform.position;
			slow_position.y += 0.7f;
			
			if (null != slow_child)
			{
				slow_position = slow_child.transform.position;
			}
			
			Quaternion rot = Quaternion.identity;
			rot.eulerAngles = new Vector3(-20f,0f,0f);

			Slow_Effect = GameParticleManager.Get.Spawner("AllGhost_Slow", slow_position, rot);
			if (null != Slow_Effect)
			{
				if (null != slow_child)
				{
					Slow_Effect.transform.parent = slow_child.transform;
				}
				else
				{
					Slow_Effect.transform.parent = this.transform;
				}
			}
		}
	}

	/// <summary>
	/// time is in milliseconds, and the later deadline wins: with a slow lasting until t = 12,
	/// OnSlow(1000) at t = 10 gives 11 and is ignored. In SPAWN or KNOCK each accepted call also
	/// delays the next state by half the spawn time, using integer division (1500 gives 750).
	/// </summary>
	public virtual void OnSlow(int time, bool is_effect = true)
	{
		if (bStopAni)
		{
			return;
		}

	    float seconds = time / 1000f;
	    float end_time = Time.time + seconds;
	    if (this.slow_end_time > end_time)
		{
	        return;
		}

	    Anim.speed = Anim_Speed / 2.0f;
	    this.slow_end_time = Time.time + (time / 1000f);
	
		int extend_time = 0;
		switch (GetCurrentState())
		{
		case eState.SPAWN:
		{
			if (SpawnData != null)
			{
				extend_time = (int)SpawnData.Approach_Time / 2;
			}
		}
		break;
		case eState.KNOCK:
		{
			if (SpawnData != null)
			{
				extend_time = (int)SpawnData.Knock_Time / 2;
			}					
		}
		break;
		}
		
		if (is_effect)
		{
			OnSlowEffect();
		}

		if (0 != extend_time)
		{
			FSMState<GameActor> curState = GetState(GetCurrentState());
			if (null != curState)
			{
				curState.SetNextStateTimePlus(extend_time);
			}
		}
	}

	/// <summary>
	/// Sets no expiry of its own. Later ChangeState arguments are halved, and a slow's expiry
	/// resets the speed to Anim_Speed.
	/// </summary>
	public virtual void OnFast()
	{
		bFast = true;

	    Anim.speed = Anim_Speed * 1.3f;
	}

	/// <summary>
	/// Uses the same later-deadline-wins rule as OnSlow, with time in milliseconds, then freezes
	/// the animation until Update releases it.
	/// </summary>
	public virtual void OnStop(int time)
	{
		float seconds = time / 1000f;
		float end_time = Time.time + seconds;
		if (this.StopEndTime > end_time)
		{
			return;
		}

		StopAnimation();
		StopEndTime = Time.time + seconds;
	}

	/// <summary>
	/// Animation event handler that takes only string values, used as sound or effect names.
	/// </summary>
	protected virtual void OnSound(AnimEvents e)
	{
		if (e.ValueType != AnimEvents.MethodValueType.STRING)
		{
			return;
		}

		GameSoundManager.Get.Play(e.MethodValue, false);
	}

	protected virtual void OnEffect(AnimEvents e)
	{
		if (e.ValueType != AnimEvents.MethodValueType.STRING)
		{
			return;
		}

		Vector3 pos = this.transform.position;
		if (null != e.AttachedObject)
		{
			pos = e.AttachedObject.transform.position;
		}

		GameParticleManager.Get.Spawner(e.MethodValue, pos);
	}

	/// <summary>
	/// Forwards to the current state, passing false here and true for the keep-shot event.
	/// </summary>
	protected virtual void OnShot(AnimEvents e)
	{
		FSMState<GameActor> state = GetState(GetCurrentState());
		state.OnShotEvent(this, false);
	}

	protected virtual void OnKeepShot(AnimEvents e)
	{
		FSMState<GameActor> state = GetState(GetCurrentState());
		state.OnShotEvent(this, true);
	}

    protected bool Is_Shield { get; set; }

    /// <summary>
    /// The damage methods return early while this is set; Update counts Shield_Time down and then
    /// despawns the effect. The effect is placed 0.5 toward −z and parented to the actor.
    /// </summary>
    public void SetShield(float time, string effect_name)
    {
        Is_Shield = true;
        Shield_Time = time;

        Vector3 pos = this.transform.position;
        pos.z -= 0.5f;
        Shield_Effect = GameParticleManager.Get.Spawner(effect_name, pos);
        if (null != Shield_Effect)
        {
            Shield_Effect.transform.parent = transform;
        }
    }

    private bool Is_Visible { get; set; }
	/// <summary>
	/// A non-rendered actor is reported visible. Otherwise the actor counts as visible only when
	/// its screen point lies strictly inside the screen and it is in front of the camera
	/// (camera-space z above 0). The result is sent to SceneGame every frame.
	/// </summary>
	private void UpdateVisible()
	{
		if (!IsRender())
		{
			OnVisible(true);
			return;
		}

		bool bVisible = true;
		Vector3 vPos = Camera.main.transform.InverseTransformPoint(this.transform.position);
		Vector3 vScreenPos = Camera.main.WorldToScreenPoint(this.transform.position);
		if (0 < vScreenPos.x && vScreenPos.x < Screen.width)
		{
			if (0 < vScreenPos.y && vScreenPos.y < Screen.height)
			{
				if (0 < vPos.z)
				{
					bVisible = true;
				}
				else
				{
					bVisible = false;
				}
			}
			else
			{
				bVisible = false;
			}
		}
		else
		{
			bVisible = false;
		}

		OnVisible(bVisible);
	}

	public void OnVisible(bool b)
	{
		Is_Visible = b;
		SceneGame sceneGame = Global.GetSceneGame();
		if (null != sceneGame)
		{
			if (b)
			{
				sceneGame.VisibleActor(this.gameObject);
			}
			else
			{
				// Left or right is decided by comparing world x with the camera's x.
				bool bLeft = false;
				if (transform.position.x < Camera.main.transform.position.x)
				{
					bLeft = true;
				}
				sceneGame.InvisibleActor(this.gameObject, bLeft);
			}
		}

	}
	public bool Weithertips
	{
		get; set;
	}
	
	public string Tips
	{
		get; set;
	}
}
