/*
 * Drives a player actor that fires a continuous stream while a charge gauge lasts, and that has a
 * timed special mode. Update ticks special-mode damage, then checks or picks the auto-attack
 * target, then drains the gauge while bCharge_Use is set or refills it otherwise, and mirrors it
 * to the UI. The touch handlers track up to two fingers in Touch_Infos. A finger that lands on the
 * move collider drags the player and camera sideways, while one other finger, held in
 * Fire_Touch_Index, aims and fires through OnShot. EnableFire toggles particle emission, the fire
 * sound and bCharge_Use together.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerZyden : PlayerActor
{
	/// <summary>
	/// Seconds since the last special-mode damage tick; Update compares it with
	/// Special_Skill_Damage_Interval.
	/// </summary>
	float Special_Skill_Elasped = 0.0f;
	public float Special_Skill_Damage_Interval = 0.5f;
	DBC_Attribute_Skill Special_Skill_Data = null;
	GameObject Special_Skill_Effect = null;
	float Special_Skill_Damage = 0.0f;
	
	public float Charge_Gauge_Value =40.0f;
	/// <summary>
	/// Current charge, kept between 0 and Victoria_ForceMax. It drains by Victoria_ForceTimeUse per
	/// second while bCharge_Use is true and refills by Victoria_Recharge per second otherwise.
	/// </summary>
	float Charge_Gauge = 0.0f;
	bool bCharge_Use = false;

	/// <summary>
	/// Finger index that owns firing, or -1 when none does, so only one finger fires at a time.
	/// </summary>
	int Fire_Touch_Index = -1;
	GameObject Fire_Effect = null;
	GameObject Fire_Sound = null;
	//========================================================================================
	public override void Init (bool realy =false) 		// 로딩 화면 일 경우 용
	{
		// For AI actors the method stops after base.Init, so Charge_Gauge keeps its initial 0 and
		// Special_Skill_Data stays null, which keeps special-mode damage from ticking.
		base.Init (realy);

		/// AI
		if (bAI)
			return;
		Charge_Gauge = (float)Attribute.Victoria_ForceMax;
		bCharge_Use = false;

		Special_Skill_Data = DBC_Attribute_Skill.GetById(Attribute.Special_Skill);
		if (Special_Skill_Data == null)
			return;

		// Special-mode damage is computed once here and reused by every tick.
		Special_Skill_Damage = this.Damage (Type_Entity.None, false);
	}

	public override void SetSpecialMode (bool b)
	{
		base.SetSpecialMode(b);

		if (b) {
			Special_Skill_Elasped = 0.0f;

			if (Special_Skill_Data == null)
				return;

			// The effect is parented to a child of the main camera so it follows the view; any
			// missing piece leaves the mode active without an effect.
			GameObject RainEffect_Position = Global.GetChild(Camera.main.gameObject, "RainEffect_Position");
			if (null == RainEffect_Position)
				return;

			Special_Skill_Effect = GameClassParticleManager.Get.Spawner(Special_Skill_Data.Skill_Main_Effect, RainEffect_Position.transform.position);
			if (null == Special_Skill_Effect)
				return;

			Special_Skill_Effect.transform.parent = RainEffect_Position.transform;
		} else {
			if (null == Special_Skill_Effect)
				return;
			GameClassParticleManager.Get.Despawner(Special_Skill_Effect);
			Special_Skill_Effect = null;
		}
	}

	void Start () {
	
	}
	
	protected override void Update () 
	{
		if (IsGameScene == false)
			return;
		
		base.Update ();
		
		
		// 특수
		if (IsSpecialMode()) {
			Special_Skill_Elasped += Time.deltaTime;
			// Resetting to 0 rather than subtracting drops leftover time: with a 0.5 interval and
			// 0.3-second frames, elapsed reaches 0.6 and a tick lands on every second frame.
			if (Special_Skill_Elasped >= Special_Skill_Damage_Interval && GameStageManager.Get.WaveMng && null != Special_Skill_Data) {
				List<GameActor> list = GameStageManager.Get.WaveMng.actorMng.GetAllActors();
				for (int i = 0; i < list.Count; i++) {
					// Regular actors are hit only if rendered and alive; bosses below are hit on
					// every tick without those checks.
					if (list[i].IsRender() && list[i].CurrentHP > 0) {
						list[i].OnDamage (Special_Skill_Damage, list[i].transform.position);
						GameClassParticleManager.Get.Spawner (Special_Skill_Data.Skill_Hit_Effect, list[i].transform.position);
					}
				}
				
				
				foreach (BossActor listboss in GameStageManager.Get.WaveMng.actorMng.Boss_Actors) 
				{
					listboss.OnDamage (Special_Skill_Damage, listboss.transform.position);
					GameClassParticleManager.Get.Spawner (Special_Skill_Data.Skill_Hit_Effect, listboss.transform.position);
				}
				Special_Skill_Elasped = 0.0f;
			}
		}
		
		if (null == Attribute)
			return;
		
		// 자동으로 탐색 볼륨안에 적이 살았나 검색 

		if (AutoAttack && null != AutoTarget)
		{
			// A target is dropped when it has ended, is dead or is not attackable, which lets the
			// block below pick a new one in the same frame. The BossActor check runs only when the
			// object has no GameActor.
			GameActor enemyActor = AutoTarget.GetComponent<GameActor>();
			if (null != enemyActor)
			{
				if (enemyActor.IsEnd() || enemyActor.CurrentHP <= 0 || enemyActor.IsTransparentAttack == false)
				{
					EnableFire (false);
					AutoTarget = null;
				}
			}
			else
			{
				BossActor bossActor = AutoTarget.GetComponent <BossActor>();
				if ( null != bossActor)
				{
					if (bossActor.IsEnd || bossActor.CurrentHP <= 0 || bossActor.IsTransparentAttack == false)
					{
						EnableFire (false);
						AutoTarget = null;
					}
				}
			}
		}
		
		if (AutoAttack && null == AutoTarget)
		{
			AutoTargeting();
		}
		else if (AutoAttack &&  AutoTarget)
		{
			/// 자동 공격
			if (Charge_Gauge > 0.0f && null != Fire_Effect)
			{
				EffectDragonAttack dragonAttackScript = Fire_Effect.GetComponent <EffectDragonAttack>();
				if (null != dragonAttackScript)
				{
					GameObject obj = GetTargetPart (AutoTarget);
					if (null != obj)
					{
						EnableFire (true);
						Vector3 lookAtPos = obj.transform.position - this.transform.position;
						this.transform.rotation = Quaternion.LookRotation (lookAtPos);
						dragonAttackScript.SetTarget (obj);
					}
				}
			}
			else 
			{ 
				// Reached when the gauge is empty or no Fire_Effect exists yet, since only OnShot
				// spawns it; clearing the target sends the next frame back to AutoTargeting.
				AutoTarget = null;
				EnableFire (false);
			}
		}
		
		if (bCharge_Use)
		{
			// Example: with Victoria_ForceTimeUse 10 and a 0.02-second frame, the gauge falls by
			// 0.2 per frame and stops at 0.
			Charge_Gauge = Mathf.Max (0.0f, Charge_Gauge - (float)(Attribute.Victoria_ForceTimeUse * Time.deltaTime));
			UpdateChargeUI();
		}
		else 
		{
			Charge_Gauge =Mathf.Min ((float)(Attribute.Victoria_ForceMax), Charge_Gauge + (float)(Attribute.Victoria_Recharge * Time.deltaTime));
			UpdateChargeUI();
		}

		// This runs on every frame while the game is over, so firing cannot resume.
		if (GameStageManager.Get.gameOver) {
			EnableFire (false);
			if (null != Fire_Sound) {
				Fire_Sound.audio.Stop();
			}
		}
	}
	void UpdateChargeUI()
	{
		if (bAI)
			return;

		// Looks up the UI root by name on each call, and Update calls this on every frame.
		GameObject UIGameRoot = GameObject.Find ("UIGameRoot");
		if (null != UIGameRoot)
		{
			UVictoriaGauage uiVictoriaGauge = UIGameRoot.GetComponentInChildren <UVictoriaGauage>();
			if ( null != uiVictoriaGauge)
			{
				if (uiVictoriaGauge.gameObject.activeSelf == false)
				{
					NGUITools.SetActive (uiVictoriaGauge.gameObject, true);
				}
				// The rate is the fraction of a full gauge, so 30 of 100 gives 0.3; the flag is
				// true while recharging.
				uiVictoriaGauge.SetRate ( Charge_Gauge/(float)(Attribute.Victoria_ForceMax), bCharge_Use == false );
			}
		}
	}
	//========================================================================================
	// Override FUNCTIONS 
	public override bool OnShot (Vector3 pickPos, GameObject pickObj) 
	{
		/// 발사할 수 없는 오브젝트 
		if (false == Global.AttributeInfo.IsShot(pickObj))
			return false;
		
		/// 일정시간 이상 발사 할 수 없다. 
		if (Charge_Gauge < (float)(Attribute.Victoria_ForceTimeUse))
			return false;

		// The check above demands one second's worth of drain, since Update drains
		// Victoria_ForceTimeUse per second.
		if (null != Fire_Sound) {
			if (Fire_Sound.audio != null && Fire_Sound.audio.isPlaying == false) {
				Fire_Sound.audio.loop = true;
				Fire_Sound.audio.Play();
			}
		}
		else {
			// The first shot creates the looping sound, strips its SoundAutoDestruct and keeps it
			// in Fire_Sound; later shots restart that same object.
			Fire_Sound = GameSoundManager.Get.Play (Attribute.Fire_Sound, true);
			if (Fire_Sound != null) {
				SoundAutoDestruct autoDest = Fire_Sound.GetComponent <SoundAutoDestruct>();
				if (null != autoDest)
				{
					GameObject.Destroy (autoDest);
				}
			}
		}

		bCharge_Use = true;
		/// 애니메이션 변경 
		SetAni (	State.ATTACK);
		
		/// 바라보는 방향을 pickObj 로 회전 
		Vector3 lookAtPos = pickPos - this.transform.position;
		Quaternion lookAtRot = Quaternion.LookRotation(lookAtPos);
		Vector3 lookAtRotEuler = lookAtRot.eulerAngles;

		// eulerAngles.x lies in 0 to 360, where values near 360 are small negative pitches. Pitch
		// is clamped to plus or minus 15 degrees: 300 becomes -15 and 40 becomes 15, while 350 and
		// 10 pass unchanged.
		if (lookAtRotEuler.x < 0.0f)
			lookAtRotEuler.x = 360.0f + lookAtRotEuler.x;
		
		if (lookAtRotEuler.x >= 270.0f && lookAtRotEuler.x < 345.0f) {
			lookAtRotEuler.x = -15.0f;
		}
		else if (lookAtRotEuler.x > 15.0f && lookAtRotEuler.x <= 90.0f) {
			lookAtRotEuler.x = 15.0f;
		}
		
		lookAtRot.eulerAngles = lookAtRotEuler;
		this.transform.rotation = lookAtRot;
		
		// The shot point falls back to the actor's own position when the bone is missing.
		GameObject weaponShotPointObj = Global.GetChild(this.gameObject, "Bone_Gun_R_Shot");
		Vector3 weaponShotPointVector = transform.position;
		if (null != weaponShotPointObj) weaponShotPointVector = weaponShotPointObj.transform.position;
		else weaponShotPointObj = this.gameObject;
		
		/// GetEffect 이펙트 무기별로 다르게 품이유. 
		/// 플레이어에게 미리 붙여놓고 켜준다. 
		if (Fire_Effect == null) {
			// The first shot spawns the effect, parents it to the player and initializes it at the
			// picked target. EnableFire is not called on this path, but bCharge_Use was already
			// set above.
			Fire_Effect = GameClassParticleManager.Get.Spawner (EquipWeapon.Weapon_Effect, weaponShotPointVector, this.transform.rotation);
			if (null != Fire_Effect) 
			{
				Fire_Effect.transform.parent = this.transform;
				EffectBase effectScript = Fire_Effect.GetComponent <EffectBase>();
				if (null != effectScript) 
				{
					effectScript.OwnerObject = this.gameObject;
					effectScript.Init (pickObj, pickPos);
				}
			}
		}
		else {
			
			/// 자동 공격 
			if (bAI || AutoAttack)
			{
				if ( null != Fire_Effect)
				{
					EffectDragonAttack dragonAttackScript = Fire_Effect.GetComponent <EffectDragonAttack>();
					if ( null != dragonAttackScript) {
						dragonAttackScript.SetTarget (pickObj);
					}
				}
			}
			
			// Later shots reuse the attached effect and just turn emission back on; AI and auto
			// attack also retarget it.
			EnableFire (true);
		}
		
		
		return true;
	}
	
	public void EnableFire (bool b)
	{
		// Toggles emission rather than destroying the effect, so it stays attached for reuse.
		// Turning fire off also returns the actor to Stand, ends gauge drain and stops the sound.
		if (null != Fire_Effect) {
			ParticleSystem[] children = Fire_Effect.GetComponentsInChildren <ParticleSystem>();
			foreach (ParticleSystem child in children) {
				child.enableEmission = b;
			}
		}

		if (false == b) {
			Stand ();
		}
		bCharge_Use = b;
		if (null != Fire_Sound && b == false) {
			Fire_Sound.audio.Stop();
		}
	}
	
	protected override void TouchStart (Gesture gesture)
	{
		if (MoveSkip)
			return;

		if (Touch_Infos.Count == 2)  // 최대 2개까지  
			return ;
		
		if (Touch_Infos.ContainsKey (gesture.fingerIndex))
			return ; 
		
		if ( GameStageManager.Get.gameOver)
			return ;
		
		int key = gesture.fingerIndex;
		bool bPlayer = false;
		
		Vector3 screenPos = gesture.GetTouchToWordlPoint (start_pos.z, true);  // start_pos.z =>z 
		// A touch on the move collider is refused while another move touch, stored with value
		// true, is tracked. Move_OffSet keeps the gap between finger and player, so dragging does
		// not snap the player to the finger.
		if ( gesture.pickObject != null && gesture.pickObject.layer == LayerMask.NameToLayer ("MoveCollider") )
		{
			foreach (KeyValuePair <int, bool> kvp in Touch_Infos)
			{
				if (kvp.Value == true)
					return ;
			}

			Move_OffSet = screenPos.x - this.transform.position.x;
			bPlayer = true;
			
			bMove = false;
			SetMoveButton(false);
		}
		// Without a wave or room manager the touch returns before being recorded, so its later
		// Down and Up events are ignored.
		if (bPlayer == false) // Player가 아니면 
		{
			/// 웨이브 웨이팅, 로딩 등등에서는 발사불가 
			if (null == GameStageManager.Get.WaveMng)
				return;
			if (null == GameStageManager.Get.RoomMng)
				return ;
			
			GameObject pickObj = gesture.pickObject;
			// The world depth is the picked object's z, or 0 when nothing was picked.
			screenPos = gesture.GetTouchToWordlPoint (0.0f, true);
			if (gesture.pickObject)
				screenPos = gesture.GetTouchToWordlPoint (gesture.pickObject.transform.position.z, true);
			// Only the first finger to fire successfully owns firing; the touch is recorded below
			// even if OnShot fails.
			if (Fire_Touch_Index == (-1) && OnShot (screenPos, pickObj)) {
				// While a finger fires, AutoAttack comes from the saved setting with default
				// false; on release it is re-read with default true.
				AutoAttack = GameDataSerializeManager.GetBoolUserID("AutoAttack", false);
				Fire_Touch_Index = gesture.fingerIndex;
			}
		}
		
		Touch_Infos.Add (key, bPlayer);
	}

	protected override void TouchDown (Gesture gesture)
	{
		if (MoveSkip)
			return;

		if (GameStageManager.Get != null && (GameStageManager.Get.gameOver))
			return ;
		
		if (false == Touch_Infos.ContainsKey (gesture.fingerIndex))  // 일단 등록된 이후 
			return ;

		if (Touch_Infos [gesture.fingerIndex] == false) // 배틀 필드 위에서 OnShot 할떄 
		{
			/// 터치 이벤트 복귀(drag 용)

			if (Fire_Touch_Index == gesture.fingerIndex)
			{
				if (ShotSkip)
				{
					EnableFire (false);
					if (null != Fire_Sound)
					{
						Fire_Sound.audio.Stop();
					}
					return ;
				}
				if (bAI) {
					if (Global.PlayerActor ().ShotSkip == false) {
					}
					else {
						EnableFire (false);
						if (null != Fire_Sound)
						{
							Fire_Sound.audio.Stop();
						}
						return ;
					}
				}

				// A finger that is not already firing needs the same minimum charge as OnShot.
				if (false == bCharge_Use && Charge_Gauge < Attribute.Victoria_ForceTimeUse)
					return ;
				

				// The aim depth comes from the room's spawn position 1.
				Vector3 touchPos = gesture.GetTouchToWordlPoint ( GameStageManager.Get.RoomMng.GetSpawnPosition (1).transform.position.z, true);
				
				if ( Charge_Gauge <= 0.0f)
				{
					EnableFire (false);
				}
				else 
				{
					// Target 갱신 
					GameObject obj = GetPickeGameObject (gesture.position);
					EffectDragonAttack dragonAttackScript = Fire_Effect.GetComponent <EffectDragonAttack>();
					if ( null != dragonAttackScript) {
						dragonAttackScript.SetTarget (obj);
					}
					
					Vector3 lookAtPos = touchPos - this.transform.position;
					this.transform.rotation = Quaternion.LookRotation (lookAtPos);

					if (! bCharge_Use ) 
					{
						EnableFire (true);
					}
					
					bCharge_Use = true;
				}
			}
			return ;
		}

		// Dragging waits until the camera script reports bInit.
		MoveCamera mc = Camera.main.gameObject.GetComponent <MoveCamera>();
		if (null!=mc && false == mc.bInit)
			return ;

		Vector3 screenPos = gesture.GetTouchToWordlPoint (start_pos.z, true);
		
		Vector3 startPosition = this.transform.position;
		Vector3 position = this.transform.position;
		
		// The new x is clamped between the camera's PlayerStartPosition and PlayerEndPostion
		// children.
		position.x = screenPos.x - Move_OffSet;
		
		GameObject sp = Global.GetChild (Camera.main.gameObject, "PlayerStartPosition");
		GameObject ep = Global.GetChild (Camera.main.gameObject, "PlayerEndPostion");

		if (position.x < sp.transform.position.x)
		{
			position.x = sp.transform.position.x;
		}
		else if (position.x > ep.transform.position.x)
		{
			position.x = ep.transform.position.x;
		}
		
		this.transform.position = position;
		
		
		Vector3 cameraPosition = Camera.main.transform.position;
		// The camera follows the player's actual displacement divided by move_rate, clamped to the
		// camera's first and last positions; a 2-unit step with move_rate 4 moves the camera 0.5.
		float length = (this.transform.position.x - startPosition.x) / move_rate;
		
		
		cameraPosition.x += length;

		if (cameraPosition.x < mc.FirstPosition.x) {
			cameraPosition.x = mc.FirstPosition.x;
		}
		else if (cameraPosition.x > mc.LastPosition.x) {
			cameraPosition.x = mc.LastPosition.x;
		}

		Camera.main.transform.position = cameraPosition;
			

		if (null == Anim)
			return ;
		
		// Only left or right swipes update Dir and switch to MOVE; other swipe types leave the
		// animation unchanged.
		switch (gesture.swipe)
		{
		case EasyTouch.SwipeType.Left:
			Anim.SetFloat ("Dir", -1.0f);
			break;
		case EasyTouch.SwipeType.Right:
			Anim.SetFloat ("Dir", 1.0f);
			break;
		default:
			return;
		}
		
		SetAni (State.MOVE);
	}
	
	protected override void TouchUp (Gesture gesture)
	{
		if (GameStageManager.Get.gameOver)
			return ;

		if (false == Touch_Infos.ContainsKey (gesture.fingerIndex))  
			return ;

		// Releasing a move finger shows the move button again.
		if (Touch_Infos [gesture.fingerIndex]) // 플레이어가 터치된것이면 
		{
			SetMoveButton(true);
		}
		

		if (Touch_Infos [gesture.fingerIndex] == false) // 배틀 필드 위에서 OnShot 할떄 
		{
			/// 터치 이벤트 복귀(drag 용)
			if (Fire_Touch_Index == gesture.fingerIndex)
			{
				// Releasing the firing finger reloads, stops fire and frees Fire_Touch_Index for
				// the next touch.
				AutoAttack = GameDataSerializeManager.GetBoolUserID("AutoAttack", true);
				if (false == Touch_Infos [gesture.fingerIndex])
				{
					Reload();
				}
				EnableFire(false);
				if (null != Fire_Sound)
				{
					Fire_Sound.audio.Stop();
				}
				bCharge_Use = false;
				Fire_Touch_Index = -1;
			}
		}

		/// 리스트에서 터치아이디 제거 
		Touch_Infos.Remove (gesture.fingerIndex);
		// Every tracked release ends in Stand.
		Stand ();
	}

	/// AI
	protected override void AutoTargeting()
	{
		// No target is taken while AutoTargetPenaltyTime is positive.
		if (AutoTargetPenaltyTime > 0.0f)
		{
			AutoTarget = null;
			return ;
		}
		
		// Random.Range with ints excludes 10000, so rolls run from 0 to 9999. With
		// RateInAutoTargeting 30 the limit is 3000, and 3001 of 10000 rolls pass. A failed roll
		// sets AutoTargetPenaltyTime to 1.
		int Rand = Random.Range(0, 10000);
		if (Rand > RateInAutoTargeting * 100)
		{
			AutoTargetPenaltyTime = 1.0f;
			AutoTarget = null;
			EnableFire (false);
			return ;
		}
		
		if (ShotSkip)
		{
			AutoTarget = null;
			EnableFire (false);
			return ;
		}
		
		AutoTarget = GetTargetInScreen();
		
		// Firing needs at least half a full gauge here, such as 50 of 100, though OnShot alone
		// needs only Victoria_ForceTimeUse; the target found is kept even when firing is refused.
		if (Charge_Gauge < (float)Attribute.Victoria_ForceMax/2.0f)
		{
			EnableFire (false);
			return ;
		}

		GameObject targetObj = GetTargetPart (AutoTarget);
		// A failed shot clears the target, so the next Update retargets.
		if (null != targetObj && false == OnShot (targetObj.transform.position, targetObj)) {
			EnableFire (false);
			AutoTarget = null;
		}
	}
}
