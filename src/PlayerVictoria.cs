/*
 * Runs a player character whose attack is a held drag that spends a force gauge, and also an
 * auto-attack or AI mode that sweeps the same attack on its own. Update validates the auto target,
 * starts or advances the sweep, then drains the gauge while bCharge_Use is set and refills it
 * otherwise. Touch handlers split fingers into one movement finger and firing fingers, tracked in
 * Touch_Infos. OnShot starts an attack and resets Pre_PickObj, and DamageAction applies hits at
 * most once per actor until the pointer leaves it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PlayerVictoria : PlayerActor
{
	public GameObject Gesture_Effect_Object;

	GameObject Clone_Effect;
	
	/// <summary>
	/// Held between 0 and Attribute.Victoria_ForceMax by the clamps in Update; each hit subtracts
	/// Victoria_ForceHitUse.
	/// </summary>
	float Charge_Gauge;
	bool bCharge_Use;

	/// <summary>
	/// Parent object of the last actor or boss hit, used by DamageAction to skip repeat hits on the
	/// same target.
	/// </summary>
	GameObject Pre_PickObj;

	/// <summary>
	/// Sweep state used by UpdateAI: the start point, the current x direction (zero until the first
	/// frame picks one) and the last swept point.
	/// </summary>
	bool AI_Attack_Start;
	Vector3 AI_Attack_Start_Pos;
	Vector3 AI_Attack_Dir;
	Vector3 AI_Pre_Pos;

	/// <summary>
	/// Keeps TouchDown from repeating the empty-gauge message on every drag frame; cleared when a
	/// new shot starts.
	/// </summary>
	bool IsRecharge_Message;

	void Start()
	{
	}

	void OnDestroy()
	{
		if (null != Clone_Effect)
			Destroy(Clone_Effect);
	}

	protected override void Update()
	{
		if( !IsGameScene ) return;
		
		base.Update();
		
		if( Attribute == null ) return;

		// A target that is ended, has no HP left or has IsTransparentAttack false is dropped; a
		// null target also stops the gauge drain below.
		if(AutoAttack && AutoTarget != null)											//! 타켓 설정이 어긋났을 때 이벤트를 처리하지 않도록 하기이해
		{
			GameActor _temp = AutoTarget.GetComponent<GameActor>();						//! NPC일 경우
			if(null != _temp)
			{
				if(_temp.IsEnd()  || 0 >= _temp.CurrentHP)								//! 이미 사망했을 경우
					AutoTarget = null;
				else if(false == _temp.IsTransparentAttack)								//! 투명화 아닌데 공격을 시도할 경우
					AutoTarget = null;
			}
			else																		//! 보스일 경우
			{
				BossActor _boss = AutoTarget.GetComponent<BossActor>();
				if(null != _boss)
				{
					if(_boss.IsEnd || 0 >= _boss.CurrentHP)								//! 이미 사망했을 경우
						AutoTarget = null;
					else if(false == _boss.IsTransparentAttack)							//! 투명화 아닌데 공격을 시도할 경우
						AutoTarget = null;
				}
			}
			
			{																			//! false일 경우에도 정상적으로 처리하도록 하기 위해 다시 한번 체크
				if (AutoTarget == null)
					bCharge_Use = false;
			}
		}
		
		if(AutoAttack && AutoTarget == null)											//! 오토어택 중 자동으로 타겟팅
		{
			AutoTargeting();
		}
		else if(AutoAttack && AutoTarget != null)										//! 타겟이 있을 경우
		{
			// UpdateAI returning false means the gauge is too low or shooting is skipped, so the
			// target and sweep are cleared and a new target is looked for next frame.
			if( false == UpdateAI() )
			{
				AutoTarget = null;
				bCharge_Use = false;
				AI_Attack_Start = false;
			}
		}

		if( bCharge_Use )
		{
			// Drains per second, for example ForceTimeUse 20 at deltaTime 0.05 removes 1 per
			// frame, never below 0; the else branch refills at Victoria_Recharge up to ForceMax.
			Charge_Gauge = Mathf.Max(0, Charge_Gauge - Attribute.Victoria_ForceTimeUse * Time.deltaTime);

			if (false == bAI)
			{
				UpdateChargeUI();
			}
		}
		else
		{
			Charge_Gauge = Mathf.Min(Attribute.Victoria_ForceMax, Charge_Gauge + Attribute.Victoria_Recharge * Time.deltaTime);

			if (false == bAI)
			{
				UpdateChargeUI();
			}
		}
	}

	private void UpdateChargeUI()
	{
		// Looks up the UI root and gauge each call; the second SetRate argument is true while the
		// gauge is recharging.
		GameObject goUI = GameObject.Find("UIGameRoot");
		if (null != goUI)
		{
			UVictoriaGauage comp = goUI.GetComponentInChildren<UVictoriaGauage>();
			if (null != comp)
			{
				if (false == comp.gameObject.activeSelf)
				{
					NGUITools.SetActive(comp.gameObject, true);
				}

				comp.SetRate(Charge_Gauge / Attribute.Victoria_ForceMax, (false == bCharge_Use) ? true : false);
			}
		}
	}

	public override void Init(bool realy=false)
	{
		base.Init(realy);
		
		// Starts every life with a full gauge and no drain.
		Charge_Gauge = Attribute.Victoria_ForceMax;
		bCharge_Use = false;
		if( bAI ) AI_Attack_Start = false;
	}

	public override bool OnShot(Vector3 pickPos, GameObject pickObj)
	{
		if( !Global.AttributeInfo.IsShot(pickObj) ) return false;

		// A shot needs at least one hit's worth of force; otherwise it shows the empty-gauge text
		// and sound and refuses.
		if (Charge_Gauge < Attribute.Victoria_ForceHitUse)
		{
			SceneGame scene = Global.GetSceneGame();
			if (null != scene)
			{
				scene.SetInfoLabel( Global.GetUITableString(Type_UIText.UI_TEXT_900) );
			}

			GameSoundManager.Get.Play("Char_GaugeEmpty", false);

			return false;
		}

		Vector3 target_pos = pickPos - transform.position;
		Quaternion look = Quaternion.LookRotation(target_pos);
		Vector3 vec = look.eulerAngles;
		// Limits pitch to plus or minus 15 degrees: an angle of 300 becomes -15, 40 becomes 15,
		// while 350 or 10 stay as they are.
		if( vec.x < 0 ) vec.x = 360.0f + vec.x;
		if( vec.x >= 270.0f && vec.x < 345.0f ) vec.x = -15.0f;
		else if( vec.x > 15.0f && vec.x <= 90.0f ) vec.x = 15.0f;
		look.eulerAngles = vec;
		transform.rotation = look;

		// Cleared so the first target under the new shot is not skipped as a repeat of the
		// previous shot.
		Pre_PickObj = null;
		
		// Only automatic attacks drain the gauge here; for AI the sweep starts at the picked point
		// with its direction chosen later in UpdateAI.
		if( bAI || AutoAttack )
		{
			if( AutoAttack )
				bCharge_Use = true;
			AI_Attack_Start_Pos = pickPos;
			AI_Attack_Dir = Vector3.zero;
			AI_Pre_Pos = pickPos;
			AI_Attack_Start = true;
		}

		return true;
	}
	
	public bool UpdateAI()
	{
		// For AI, the global player's ShotSkip also stops the sweep.
		if (bAI && true == Global.PlayerActor().ShotSkip)
			return false;

		if (Charge_Gauge < Attribute.Victoria_ForceHitUse)
		{
			if (null != Clone_Effect)
				Clone_Effect.particleSystem.enableEmission = false;

			bCharge_Use = false;
			AI_Attack_Start = false;

			return false;
		}

		// With no sweep running the target is kept and nothing is fired.
		if( false == AI_Attack_Start ) return true;

		// The first frame of a sweep picks left or right with equal chance.
		if( AI_Attack_Dir == Vector3.zero )
		{
			int rand = UnityEngine.Random.Range(0, 100);
			if (rand < 50)
			{
				AI_Attack_Dir = new Vector3(-1,0,0);
			}
			else
			{
				AI_Attack_Dir = new Vector3(1,0,0);
			}
		}

		Vector3 pos = Vector3.zero;
		// Moves 20 units per second along x; at deltaTime 0.02 that is 0.4 per frame, so after 8
		// frames the point is 3.2 away and turns back, sweeping about 3 units each side of the
		// start.
		Vector3 offset = AI_Attack_Dir * 20 * Time.deltaTime;
		pos = AI_Pre_Pos + offset;

		AI_Pre_Pos = pos;

		if( ShotSkip )
		{
			AI_Attack_Start = false;
			bCharge_Use = false;
			return false;
		}

		if( null == Clone_Effect )
		{
			Clone_Effect = Instantiate(Gesture_Effect_Object) as GameObject;
		}

		// The world point is turned into the main camera's viewport, then into the GUI camera's
		// world space, so the effect is drawn over the spot.
		Vector3 viewport_pos = Camera.main.WorldToViewportPoint(pos);
		if( null != Clone_Effect )
		{
			if( !Clone_Effect.particleSystem.enableEmission )
				Clone_Effect.particleSystem.enableEmission = true;

			Camera ngui_camera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
			viewport_pos = ngui_camera.ViewportToWorldPoint(viewport_pos);
			viewport_pos.z = 2;
			Clone_Effect.transform.position = viewport_pos;
		}

		float length = Mathf.Abs(Vector3.Distance(pos, AI_Attack_Start_Pos));
		if( length > 3 )
		{
			AI_Attack_Dir = -AI_Attack_Dir;
		}
		
		GameObject pickObj = null;

		if( null != Clone_Effect )
		{
			Ray ray = new Ray();
			
			// Casts from z -20 along +z for 30 units, radius 0.2, against the Ghost layer only,
			// and only once the effect object exists.
			pos.z = -20f;
			ray.origin = pos;
			ray.direction = new Vector3(0,0,1);
			
			RaycastHit hitInfo;
			LayerMask layerMask = 0;
			layerMask |= 1 << LayerMask.NameToLayer("Ghost");
			if( Physics.SphereCast(ray, 0.2f, out hitInfo, 30f, layerMask) )
			{
                pickObj = hitInfo.collider.gameObject;
			}
		}

		DamageAction(pickObj, pos);

		return true;
	}

	public void AIAttackEnd()
	{
		if (null != Clone_Effect)
		{
			Clone_Effect.particleSystem.enableEmission = false;
		}
		AI_Attack_Start = false;
		AI_Attack_Start_Pos = Vector3.zero;
		AI_Attack_Dir = Vector3.zero;
	}


	public void DamageAction(GameObject victim, Vector3 hit_pos)
	{
		// Nothing under the pointer clears the repeat guard, so the next actor touched is hit.
		if( victim == null )
		{
			Pre_PickObj = null;
			return;
		}

		ActorPart part = victim.GetComponent<ActorPart>();
		BossPartInfo boss = victim.GetComponent<BossPartInfo>();
		if( null != part )
		{
			// The same parent as the last hit returns without damage, so a drag staying on one
			// actor hits it once; objects that are neither part nor boss part also reset the
			// guard.
			if( Pre_PickObj == part.parentObject )
			{
				return;
			}
			else
			{
				Pre_PickObj = part.parentObject;
			}
		}
		else if( null != boss )
		{
			if( Pre_PickObj == boss.ParentObject )
			{
				return;
			}
			else
			{
				Pre_PickObj = boss.ParentObject;
			}
		}
		else
		{
			Pre_PickObj = null;
			return;
		}

		GameSoundManager.Get.Play(Attribute.Fire_Sound, false);
		
		SetAni(PlayerActor.State.ATTACK);
		
		Vector3 hit_position = hit_pos;
		// The hit point is put 0.5 below the victim's z for the hit effect and damage call.
		hit_position.z = victim.transform.position.z - 0.5f;

		if( null != part )
		{
			// Shielded parts take OnDamage and an effect but use no gauge.
			if( part.bShield )
			{
				part.OnDamage(this);

				HitEffect(victim, hit_position, 0);
			}
			else
			{
				GameActor actor = part.parentObject.GetComponent<GameActor>();
				if( null != actor )
				{
					NPCData ad = actor.GetAttributeNpc();

					GameSoundManager.Get.PlayDelay(Global.AttributeInfo.Selected_Character_Attribute.Gethit_Sound, 0.2f, false);
					// Damage defaults to 1 when the actor has no NPC data, else depends on entity
					// type and head hit.
					int damage = 1;
					if( ad != null ) damage = Damage(ad.Entity_Type, part.bHead);
					actor.OnDamage(damage, hit_position, part.bHead);

					HitEffect(actor.gameObject, hit_position, 0);

					Charge_Gauge = Charge_Gauge - Attribute.Victoria_ForceHitUse;
				}
			}
		}
		else if( null != boss )
		{
			BossActor actor = boss.ParentObject.GetComponent<BossActor>();
			if( null != actor )
			{
				int damage = Damage((Type_Entity)actor.Attribute_Boss.Entity_Type, boss.bWeakPoint);

				HitEffect(actor.gameObject, hit_position, 0);

				actor.OnDamage(damage, hit_position, boss.bWeakPoint);

				Charge_Gauge = Charge_Gauge - Attribute.Victoria_ForceHitUse;
			}
		}
	}

	protected override GameObject GetPickeGameObject(Vector2 position)
	{
		// Screen ray from the main camera, sphere radius 0.2, length 50, over five layers
		// including items and Default.
		Ray ray = Camera.main.ScreenPointToRay(position);
		
		RaycastHit hitInfo;
		LayerMask layerMask = 0;
		layerMask |= 1 << LayerMask.NameToLayer("Ghost");
		layerMask |= 1 << LayerMask.NameToLayer("GhostCrushBullet");
        layerMask |= 1 << LayerMask.NameToLayer("Item");
        layerMask |= 1 << LayerMask.NameToLayer("RecoveryItem");
        layerMask |= 1 << LayerMask.NameToLayer("Default");
		if( Physics.SphereCast(ray, 0.2f, out hitInfo, 50f, layerMask) )
		{
			return hitInfo.collider.gameObject;
		}

		return null;
	}

	protected override void TouchStart(Gesture gesture)
	{
		if( MoveSkip ) return;

		// At most two fingers are tracked, and a finger already known is ignored.
		if( Touch_Infos.Count == 2 ) return;

		if(Touch_Infos.ContainsKey(gesture.fingerIndex) == true)
			return;

		// 게임 오버 시 이미 죽었는데 TouchStart가 한 번 더 불리는 문제 수정
		if(GameStageManager.Get.gameOver)
			return;

		int finger_Index = gesture.fingerIndex;
		bool isMove = false;

		Vector3 pos = gesture.GetTouchToWordlPoint(start_pos.z);

		if(gesture.pickObject != null &&
		   gesture.pickObject.layer == LayerMask.NameToLayer("MoveCollider"))
		{
			// Only one movement finger is allowed; a second one returns without being recorded.
			foreach(KeyValuePair<int,bool> tr in Touch_Infos)
				if(tr.Value == true)
					return;

			// The offset keeps the character from jumping so its centre meets the finger.
			Move_OffSet = pos.x - transform.position.x;

			isMove = true;
			bMove = false;

			SetMoveButton(false);
		}

		if(isMove == false)
		{
			if( GameStageManager.Get.WaveMng == null ) return;
			if( GameStageManager.Get.RoomMng == null ) return;

			GameObject pickObj = gesture.pickObject;
			pos = gesture.GetTouchToWordlPoint(0);

			bool isShot = false;

			// A manual shot turns auto attack off until TouchUp restores the saved setting.
			AutoAttack = false;

			isShot = OnShot(pos, pickObj);

			if( isShot )
			{
				if (null != Gesture_Effect_Object)
				{
					if (null == Clone_Effect)
					{
						Clone_Effect = Instantiate(Gesture_Effect_Object) as GameObject;
					}

					Vector3 gesture_pos = gesture.GetTouchToWordlPoint(0);
					Vector3 viewport_pos = Camera.main.WorldToViewportPoint(gesture_pos);
					Camera ngui_camera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
					viewport_pos = ngui_camera.ViewportToWorldPoint(viewport_pos);
					viewport_pos.z = 0;
					Clone_Effect.transform.position = viewport_pos;

					Clone_Effect.particleSystem.enableEmission = true;

					Quaternion rot = Quaternion.identity;
					rot.eulerAngles = new Vector3(-90, 0, 0);

					Clone_Effect.transform.rotation = rot;

					// The gauge only starts draining when an effect prefab is set.
					bCharge_Use = true;
				}

				// A successful shot lets the empty-gauge message show again later.
				IsRecharge_Message = false;
			}
		}

		Touch_Infos.Add(finger_Index, isMove);
	}
	
	protected override void TouchDown(Gesture gesture)
	{
		if( MoveSkip ) return;

		if(null != GameStageManager.Get && GameStageManager.Get.gameOver)
			return;

		if(Touch_Infos.ContainsKey(gesture.fingerIndex) == false)
			return;

		// Firing finger: shows the empty-gauge message once per shot, ignores moves under 1 pixel,
		// turns toward the touch without the pitch limit of OnShot, and tries a hit.
		if(Touch_Infos[gesture.fingerIndex] == false)
		{
			if (Charge_Gauge < Attribute.Victoria_ForceHitUse)
			{
				if (false == IsRecharge_Message)
				{
					SceneGame scene = Global.GetSceneGame();
					if (null != scene)
					{
						scene.SetInfoLabel( Global.GetUITableString(Type_UIText.UI_TEXT_900) );
					}

					GameSoundManager.Get.Play("Char_GaugeEmpty", false);

					IsRecharge_Message = true;
				}

				if (null != Clone_Effect)
				{
					Clone_Effect.particleSystem.enableEmission = false;
				}
				return;
			}
			if (gesture.deltaPosition.magnitude < 1)
				return;

			if( ShotSkip ) return;
			
			Vector3 pos  = gesture.GetTouchToWordlPoint(0);
			
			if (null != Clone_Effect)
			{
				Vector3 viewport_pos = Camera.main.WorldToViewportPoint(pos);
				Camera ngui_camera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
				viewport_pos = ngui_camera.ViewportToWorldPoint(viewport_pos);
				viewport_pos.z = 2;
				Clone_Effect.transform.position = viewport_pos;

				Vector3 target_pos = pos - transform.position;
				transform.rotation = Quaternion.LookRotation(target_pos);
			}

			GameObject pickObj = GetPickeGameObject(gesture.position);

			Global.AttributeInfo.IsShot(pickObj);

			DamageAction(pickObj, pos);
		}
		else
		{
			// Movement finger: waits until the camera is initialised, then clamps the character's
			// x between the camera's start and end markers.
			MoveCamera moveCamera = Camera.main.gameObject.GetComponent<MoveCamera>();
			if(null != moveCamera)
			{
				if( !moveCamera.bInit )
					return;
			}
				
			Vector3 pos = gesture.GetTouchToWordlPoint(start_pos.z);
			
			Vector3 backPos = transform.position;
			
			Vector3 newPos = transform.position;
			newPos.x = pos.x - Move_OffSet;
			
			GameObject sp = Global.GetChild(Camera.main.gameObject, "PlayerStartPosition");
			GameObject ep = Global.GetChild(Camera.main.gameObject, "PlayerEndPostion");
			
			if(newPos.x < sp.transform.position.x)
				newPos.x = sp.transform.position.x;
			else if(newPos.x > ep.transform.position.x)
				newPos.x = ep.transform.position.x;
			
			transform.position = newPos;
			
			Vector3 backCameraPos = Camera.main.transform.position;
			
			// The camera follows by the character's x change divided by move_rate, clamped to the
			// camera's first and last positions.
			float move = transform.position.x - backPos.x;
			move /= move_rate;
			backCameraPos.x += move;
			
			if(backCameraPos.x < moveCamera.FirstPosition.x)
			{
				backCameraPos.x = moveCamera.FirstPosition.x;
			}
			else if(backCameraPos.x > moveCamera.LastPosition.x)
			{
				backCameraPos.x = moveCamera.LastPosition.x;
			}
			
			Camera.main.transform.position = backCameraPos;

			if(null == Anim) return;

			// Only a left or right swipe sets Dir and the MOVE state; other swipes return after
			// moving.
			switch(gesture.swipe)
			{
			case EasyTouch.SwipeType.Left:
				Anim.SetFloat("Dir", -1.0f);
				break;
				
			case EasyTouch.SwipeType.Right:
				Anim.SetFloat("Dir", 1.0f);
				break;
			default:
				return;
			}
			
			SetAni(PlayerActor.State.MOVE);
		}
	}
	
	protected override void TouchUp(Gesture gesture)
	{
		if(GameStageManager.Get.gameOver)
			return;

		if(Touch_Infos.ContainsKey(gesture.fingerIndex) == false)
			return;
		
		if(Touch_Infos[gesture.fingerIndex] == false)
		{
			// Lifting a firing finger restores auto attack from the saved user setting, defaulting
			// to true, and reloads.
			bool bCheck = GameDataSerializeManager.GetBoolUserID("AutoAttack", true);
			AutoAttack = bCheck;
			Reload ();

		}

		if(Touch_Infos[gesture.fingerIndex] == true)
			SetMoveButton(true);

		Touch_Infos.Remove(gesture.fingerIndex);

		if (null != Clone_Effect)
		{
			Clone_Effect.particleSystem.enableEmission = false;
		}

		// Any tracked finger lifting stops the drain and the effect and returns the character to
		// standing.
		bCharge_Use = false;

		Stand ();
	}

	protected override void AutoTargeting()
	{
		base.AutoTargeting();

		// After the gauge runs low, auto attack waits until it is back to half of ForceMax, for
		// example 50 of 100.
		if (Charge_Gauge < Attribute.Victoria_ForceMax / 2f)
		{
			return;
		}

		GameObject target_part = GetTargetPart(AutoTarget);
		if (null != target_part)
		{
			// A target whose part cannot be shot is dropped so another is chosen next frame.
			if (false == OnShot(target_part.transform.position , target_part))
				AutoTarget = null;
		}
	}
}
