/*
 * Runs a pet's skill, picked by SkillID01 and handled according to its Skill_Factor. Enter loads
 * the skill data, rejects it when the per-stage limit is used up, and starts a timer from
 * Skill_ContinueTime; the charge skill also picks its first victim here. Update moves the charging
 * pet or advances the animation while time is frozen. OnShotEvent applies the effect of every
 * other kind: drops an item, fires at a chosen body part, hits everyone in a circle, stops, slows
 * or stuns all actors, revives the player, or buffs the player's skill. UpdateState sets the pet's
 * cooldown and returns to MOVE, and Exit restores time scale and clears the charge effect.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 펫 스킬
/// </summary>
public class StatePetSkill : FSMState<PetActor>
{
    /// <summary>
    /// Victim, Pre_Victim and Move_Speed are used only by the Turn_MoveAttack charge, which goes
    /// from one victim to the next.
    /// </summary>
    private GameObject Victim;                                  //공격하려는 상대
    private GameObject Pre_Victim;                              //이전 상대                        
    private float Move_Speed;                                   //이동 속도

    private DBC_Attribute_PetSkill Skill_Data;                  //스킬 데이터
    /// <summary>
    /// Set only for Turn_MoveAttack and parented to the pet so that it follows the charge.
    /// </summary>
    private GameObject Skill_Effect;                            //스킬 이펙트

    public StatePetSkill() { }

    /// <summary>
    /// 의뢰품 드랍
    /// </summary>
    private void DropSkill(PetActor entity, int drop_id)
    {
        // An id of 0 means the skill drops nothing.
        if (drop_id == 0) return;
        if (null == GamePoolManager.Get.GameItemPool) return;
        DBC_Attribute_IngameItem item_info = DBC_Attribute_IngameItem.GetById(drop_id);
        if (item_info == null) return;

        // Item type 7 adds to Skill_Execute_Count, the value Enter and UpdateState compare with
        // Limit_Skill_Count.
        if (item_info.Item_Type == 7) entity.Skill_Execute_Count++;
        Transform Origin = GamePoolManager.Get.GameItemPool.prefabs[item_info.Prefab];
        if (null != Origin)
        {
            Transform pTransform = GamePoolManager.Get.GameItemPool.Spawn(Origin);
            BubbleItem Item = pTransform.GetComponent<BubbleItem>();
            if(null != Item)
            {
                Vector3 vPosition = entity.transform.position;
                // The item is placed at the pet's position, while Init gets a point 0.5 higher.
                vPosition.y += 0.5f;
                
                pTransform.position = entity.transform.position;
                Item.Init(item_info,vPosition);
            }
            else GamePoolManager.Get.GameItemPool.Despawn(pTransform);
        }
    }

    /// <summary>
    /// 타겟 스킬
    /// </summary>
    /// <param name="entity"></param>
    private void TargetSkill(PetActor entity)
    {
        if (Skill_Data == null) return;

        GameObject pTarget = null;
        Type_PetSkillFactor eFactor = (Type_PetSkillFactor)Skill_Data.Skill_Factor;
        switch (eFactor)
        {
            case Type_PetSkillFactor.TargetAttack:
                entity.FindTarget();
                if (null != entity.Target_Object)
                {
                    // The loop keeps the last part that is not a head, and a boss part that is not
                    // a weak point, if there is one, then replaces it.
                    ActorPart[] Object_Body = entity.Target_Object.GetComponentsInChildren<ActorPart>();
                    foreach (ActorPart cur_part in Object_Body)
                    {
                        //머리가 아닌것만 세팅
                        if (cur_part.bHead == false) pTarget = cur_part.gameObject;
                    }

                    //BossPart
                    BossPartInfo[] Boss_Body = entity.Target_Object.GetComponentsInChildren<BossPartInfo>();
                    foreach (BossPartInfo cur_part in Boss_Body)
                    {
                        //약점이 아닌것만 세팅
                        if (cur_part.bWeakPoint == false) pTarget = cur_part.gameObject;
                    }
                }
                break;

            case Type_PetSkillFactor.Turn_TargetAttack:
            case Type_PetSkillFactor.PeneAttack:
                // Both kinds aim at a random target instead of the pet's current one.
                GameObject pTarget2 = entity.FindRandTarget(null);
                if (null != pTarget2)
                {
                    ActorPart[] Object_Body = pTarget2.GetComponentsInChildren<ActorPart>();
                    foreach (ActorPart cur_part in Object_Body)
                    {
                        //머리가 아닌것만 세팅
                        if (cur_part.bHead == false) pTarget = cur_part.gameObject;
                    }

                    //BossPart
                    BossPartInfo[] Boss_Body = pTarget2.GetComponentsInChildren<BossPartInfo>();
                    foreach (BossPartInfo cur_part in Boss_Body)
                    {
                        //약점이 아닌것만 세팅
                        if (cur_part.bWeakPoint == false) pTarget = cur_part.gameObject;
                    }
                }                

                break;

            case Type_PetSkillFactor.ChildRescue:
                if (null == GameStageManager.Get.WaveMng)
                {
                    UpdateState(entity);
                    return;
                }
                if (null == GameStageManager.Get.WaveMng.actorMng)
                {
                    UpdateState(entity);
                    return;
                }
                GameActor Actor = GameStageManager.Get.WaveMng.actorMng.GetCloseRescueActor(entity.transform.position);
                if (null != Actor)
                {
                    ActorPart[] Object_Body = Actor.GetComponentsInChildren<ActorPart>();
                    // For a rescue the aim is the first head part, the opposite of the attack
                    // kinds.
                    foreach (ActorPart cur_part in Object_Body)
                    {
                        //머리만 세팅
                        if (cur_part.bHead == true)
                        {
                            pTarget = cur_part.gameObject;
                            break;
                        }
                    }
                }
                break;
        } // end switch

        // No usable part for the skill kind means nothing is fired and the state ends at once.
        if (null == pTarget)
        {
            UpdateState(entity);
            return;
        }

        Vector3 vDir = pTarget.transform.position - entity.transform.position;
        entity.transform.rotation = Quaternion.LookRotation(vDir);

        Vector3 vPos = entity.transform.position;
        GameObject pDummy = Global.GetChild(entity.gameObject, "Shot_Dummy");
        if (null != pDummy) vPos = pDummy.transform.position;
        GameObject pAttackEffect = GameParticleManager.Get.Spawner(Skill_Data.Skill_Fire_Effect, vPos);
        if (null != pAttackEffect)
        {
            EffectBase pBase = pAttackEffect.GetComponent<EffectBase>();
            if (null != pBase)
            {
                pBase.OwnerObject = entity.gameObject;
                // Skill_ID is set before Init, so the effect carries the skill's id from the
                // start.
                pBase.Skill_ID = Skill_Data.ID;
                pBase.Init(pTarget, pTarget.transform.position);
            }
        }        
    }

    /// <summary>
    /// 원형 타겟 스킬
    /// </summary>
    /// <param name="entity"></param>
    private void AreaCircleSkill(PetActor entity)
    {
        if (Skill_Data == null) return;
        if (GameStageManager.Get.WaveMng == null) return;
        if (GameStageManager.Get.WaveMng.actorMng == null) return;

        GameParticleManager.Get.Spawner(Skill_Data.Skill_Fire_Effect, entity.transform.position);

        List<GameActor> Actors = GameStageManager.Get.WaveMng.actorMng.GetAllActors();
        foreach (GameActor actor in Actors)
        {
            // Only actors that are rendered, alive and attackable are counted.
            if (actor.IsRender() == true && actor.CurrentHP > 0 && actor.IsTransparentAttack == true)
            {
                Vector3 vTarget = actor.transform.position;
                Vector3 vMyPos = entity.transform.position;

                vTarget.y = 0f; vMyPos.y = 0f;

                // The distance is taken on the ground plane; for example, with Dmg_Radius 3 an
                // actor 2 units along x and 2 along z is 2.83 away and is hit.
                float Dist = Mathf.Abs(Vector3.Distance(vTarget, vMyPos));
                if (Dist <= Skill_Data.Dmg_Radius)
                {
                    //데미지
                    int iSkillDmg = entity.Attribute_Pet.Dmg;

                    //크리지
                    float iCridlt = 0.1f + PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Pet_CriRate);
                    int iCri = UnityEngine.Random.Range(1, 100);
                    if (iCridlt >= (iCri / 100f))
                    {
                        float arti_cri = 0f;
                        arti_cri = 1.5f + PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Pet_Cri);
                        iSkillDmg = (int)(arti_cri * iSkillDmg);
                        iSkillDmg = -iSkillDmg;
                    }
                    actor.OnDamage(iSkillDmg, actor.transform.position, false);
                }
            }
        }
    }

    /// <summary>
    /// 돌진 스킬
    /// </summary>
    /// <param name="entity"></param>
    private void MoveSkill(PetActor entity)
    {
        if (Skill_Data == null) return;
        // Passing the previous victim to FindRandTarget lets the charge move on to a new target
        // after each hit.
        Pre_Victim = Victim;
        GameObject pTarget = entity.FindRandTarget(Pre_Victim);
        if(null == pTarget)
        {
            UpdateState(entity);
            return;
        }

        Victim = pTarget;
        // Skill_Value is in thousandths of a unit per second; for example 8000 charges at 8 units
        // per second.
        Move_Speed = Skill_Data.Skill_Value / 1000f;
    }

    /// <summary>
    /// 추격 노라리
    /// </summary>
    /// <param name="entity"></param>
    private void UpdateMoveAttack(PetActor entity)
    {
        if (Skill_Data == null) return;

        Vector3 vMoveDir = Victim.transform.position - entity.transform.position;
        Vector3 vDir = vMoveDir.normalized * Time.smoothDeltaTime * Move_Speed;
        // If this frame's step would reach or pass the victim, the pet snaps onto it, deals damage
        // and picks the next victim, so hits keep chaining until the skill timer runs out.
        if (vDir.magnitude >= vMoveDir.magnitude)
        {
            entity.transform.position = Victim.transform.position;
            GameActor pActor = Victim.GetComponent<GameActor>();
            if (null != pActor)
            {
                //데미지
                int iSkillDmg = entity.Attribute_Pet.Dmg;

                //크리지
                float iCridlt = 0.1f + PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Pet_CriRate);
                int iCri = UnityEngine.Random.Range(1, 100);
                if (iCridlt >= (iCri / 100f))
                {
                    float arti_cri = 0f;
                    arti_cri = 1.5f + PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Pet_Cri);
                    iSkillDmg = (int)(arti_cri * iSkillDmg);
                    iSkillDmg = -iSkillDmg;
                }
                // A victim with no GameActor takes no damage but still counts as reached.
                pActor.OnDamage(iSkillDmg, entity.transform.position, false);
            }

            MoveSkill(entity);
        }
        else
        {
            entity.transform.position += vDir;
        }
        // The direction is the one measured before any snap, so it stays non-zero on the hit
        // frame.
        entity.transform.rotation = Quaternion.LookRotation(vMoveDir);
    }

    /// <summary>
    /// 정면 방향 스킬
    /// </summary>
    /// <param name="entity"></param>
    private void DirectionSkill(PetActor entity)
    {
        if (Skill_Data == null) return;

        Vector3 vPos = entity.transform.position;
        GameObject pDummy = Global.GetChild(entity.gameObject, "Shot_Dummy");
        if (null != pDummy) vPos = pDummy.transform.position;
        GameObject pAttackEffect = GameParticleManager.Get.Spawner(Skill_Data.Skill_Fire_Effect, vPos);
        if (null != pAttackEffect)
        {
            EffectBase pBase = pAttackEffect.GetComponent<EffectBase>();
            if (null != pBase)
            {
                pBase.OwnerObject = entity.gameObject;
                pBase.Skill_ID = Skill_Data.ID;
                // This effect gets no target and no point, unlike the ones fired by TargetSkill.
                pBase.Init(null,Vector3.zero);
            }
        }
    }

    #region ::Template Method

    /// <summary>
    /// 상태 진입
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="arg"></param>
    public override void Enter(PetActor entity, int arg)
    {
        // Every skill kind needs the wave's actor manager, so without one the state ends before
        // any skill data is loaded.
        if (GameStageManager.Get.WaveMng == null) { UpdateState(entity); return; }
        if (GameStageManager.Get.WaveMng.actorMng == null) { UpdateState(entity); return; }

        Skill_Data = DBC_Attribute_PetSkill.GetById(entity.Attribute_Pet.SkillID01);
        if (Skill_Data == null)
        {
            UpdateState(entity);
            return;
        }
        //스킬 제한테이블임. 한스테이지에 한번만
        if (entity.Is_Limit_Skill)
        {
            //제한 횟수임.. 
            if (entity.Skill_Execute_Count >= entity.Limit_Skill_Count)
            {
                UpdateState(entity);
                return;
            }
        }

        // Skill_ContinueTime is in milliseconds; for example 5000 keeps the skill running for 5
        // seconds.
        NextStateTime = Skill_Data.Skill_ContinueTime / 1000f;
        NextStateDeltaTime = 0f;
        entity.ChangeAnimation(PetActor.Pet_State.SKILL);

        Skill_Effect = null;
        Type_PetSkillFactor eFactor = (Type_PetSkillFactor)Skill_Data.Skill_Factor;
        if (eFactor == Type_PetSkillFactor.Turn_MoveAttack)
        {
            Skill_Effect = GameParticleManager.Get.Spawner(Skill_Data.Skill_Fire_Effect, entity.transform.position);
            Skill_Effect.transform.parent = entity.transform;
            // If MoveSkill finds no target, it ends the state here from inside Enter.
            MoveSkill(entity);
        }
        else if(eFactor == Type_PetSkillFactor.Buff_Survive)
        {
            Debug.Log("timeScale");
            // Freezing time stops scaled time for the whole game while the revive skill plays;
            // Exit sets the scale back to 1.
            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// 업데이트
    /// </summary>
    /// <param name="entity"></param>
    public override void Update(PetActor entity)
    {
        if (GameStageManager.Get.WaveMng == null) { UpdateState(entity); return; }
        if (GameStageManager.Get.WaveMng.actorMng == null) { UpdateState(entity); return; }

        // The timer is checked before any skill-specific update, so no charge step runs on the
        // frame the state ends.
        if (IsNextState())
        {
            UpdateState(entity);
            return;
        }

        if (Skill_Data != null)
        {
            Type_PetSkillFactor eFactor = (Type_PetSkillFactor)Skill_Data.Skill_Factor;
            if (eFactor == Type_PetSkillFactor.Turn_MoveAttack)
            {
                UpdateMoveAttack(entity);
            }
            else if (eFactor == Type_PetSkillFactor.Buff_Survive)
            {
                // RealTime.deltaTime lets the pet's animation keep playing while the time scale is
                // 0.
                entity.Anim.Update(RealTime.deltaTime);
            }
        }
    }

    /// <summary>
    /// 상태 종료
    /// </summary>
    /// <param name="entity"></param>
    public override void Exit(PetActor entity)
    {
        if (Skill_Data != null)
        {
            Type_PetSkillFactor eFactor = (Type_PetSkillFactor)Skill_Data.Skill_Factor;
            if(eFactor == Type_PetSkillFactor.Buff_Survive)
            {
                // Time is unfrozen in Exit, so every way out of the Buff_Survive skill sets the
                // scale back to 1.
                Time.timeScale = 1f;
            }
        }

        if (null != Skill_Effect)
        {
            GameParticleManager.Get.Despawner(Skill_Effect);
            Skill_Effect = null;
        }
    }

    /// <summary>
    /// 샷 이벤트
    /// </summary>
    /// <param name="entity"></param>
    public override void OnShotEvent(PetActor entity, bool keep)
    {
        // Nothing is fired without skill data, so a shot event after a failed Enter does nothing.
        if (Skill_Data == null) return;
        if (GameStageManager.Get.WaveMng == null) { UpdateState(entity); return; }
        if (GameStageManager.Get.WaveMng.actorMng == null) { UpdateState(entity); return; }

        Type_PetSkillFactor eFactor = (Type_PetSkillFactor)Skill_Data.Skill_Factor;
        switch (eFactor)
        {
            case Type_PetSkillFactor.Make_Item:
                DropSkill(entity, Skill_Data.Skill_Value);
                break;

            case Type_PetSkillFactor.TargetAttack:
            case Type_PetSkillFactor.Turn_TargetAttack:
            case Type_PetSkillFactor.ChildRescue:
            case Type_PetSkillFactor.PeneAttack:
                TargetSkill(entity);
                break;

            case Type_PetSkillFactor.Twist:
                DirectionSkill(entity);
                break;

            case Type_PetSkillFactor.Circle_AreaAttack:
                AreaCircleSkill(entity);
                break;

            case Type_PetSkillFactor.AllStop:
                // All three crowd-control kinds pass Skill_ContinueTime in milliseconds straight
                // to the actor manager.
                GameStageManager.Get.WaveMng.actorMng.OnStop(Skill_Data.Skill_ContinueTime);
                break;

            case Type_PetSkillFactor.Slow:
                GameStageManager.Get.WaveMng.actorMng.OnSlow(Skill_Data.Skill_ContinueTime);
                break;

            case Type_PetSkillFactor.Stun:
                GameStageManager.Get.WaveMng.actorMng.OnStun(Skill_Data.Skill_ContinueTime);
                break;

            case Type_PetSkillFactor.Buff_Survive:
                // Reviving sets the player's HP to Skill_Value and clears the stage's game-over
                // flag before the camera is told.
                Global.AttributeInfo.HP = Skill_Data.Skill_Value;
                Global.AttributeInfo.UpdateHP();

                GameStageManager.Get.gameOver = false;
                MoveCamera move_camera = Camera.main.GetComponent<MoveCamera>();
                move_camera.GameOver(false);

                GameObject pSceneGameObject = GameObject.Find("SceneGame");
                // A missing SceneGame returns early, which skips only the countdown, since
                // Buff_Survive is not one of the kinds that get the camera effect below.
                if (null == pSceneGameObject) return;
                SceneGame pScene = pSceneGameObject.GetComponent<SceneGame>();
                if (null == pScene) return;
                pScene.InitCountUI(3f);
                break;
            case Type_PetSkillFactor.Buff_Demage:
                PlayerActor pPlayer = Global.PlayerActor();
                if(null != pPlayer)
                {
                    // The buff hands Skill_Value to the player's own skill with no position and no
                    // target.
                    pPlayer.GetSkill().OnSkill(Skill_Data.Skill_Value, Vector3.zero, null);
                }
                break;
        }

        #region :: 특정 펫 스킬 발동할 때 카메라에 Buff 이펙트 생성시키기위해

        if (   eFactor == Type_PetSkillFactor.AllStop
            || eFactor == Type_PetSkillFactor.Slow
            || eFactor == Type_PetSkillFactor.Stun
            || eFactor == Type_PetSkillFactor.Buff_Demage)
        {
            GameObject pCamera = Global.GetChild(Camera.main.gameObject, "Effect_Position");
            if (null != pCamera)
            {
                GameObject particle = GameParticleManager.Get.Spawner(Skill_Data.Skill_Fire_Effect, pCamera.transform.position);
                if (null != particle)
                {
                    //Camera 의존성에 의해 삭제시키는부분들
                    ParticleAutoDestruct auto_destruct = particle.GetComponent<ParticleAutoDestruct>();
                    // The particle's own auto-destruct is removed so that the timed one added
                    // below controls its lifetime.
                    GameObject.Destroy(auto_destruct);

                    //이펙트 시간이 ContinueTime보다 길면.. Camera에 의해 Particle이 강제삭제 되어 ParticlePool에 Despawn 되지 않아 에러가 나기 때문에
                    // ContinueTime보다 긴 이펙트는 걍 없앤다.
                    ParticleAutoTimeDestruct Time_Destruct = particle.AddComponent<ParticleAutoTimeDestruct>();
                    if (null != Time_Destruct)
                    {
                        Time_Destruct.Init(Skill_Data.Skill_ContinueTime);
                    }
                    // Parenting to the camera's Effect_Position keeps the buff effect in view as
                    // the camera moves.
                    particle.transform.parent = pCamera.transform;
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// 상태 변경
    /// </summary>
    /// <param name="entity"></param>
    public override void UpdateState(PetActor entity)
    {
        if (null != Skill_Effect)
        {
            // The effect is moved from the pet back under the particle manager before it is
            // despawned, and clearing the field means Exit finds nothing left to despawn.
            Skill_Effect.transform.parent = GameParticleManager.Get.transform;
            GameParticleManager.Get.Despawner(Skill_Effect);
            Skill_Effect = null;
        }

        if (entity.Is_Limit_Skill)
        {
            if (entity.Skill_Execute_Count >= entity.Limit_Skill_Count)
            {
                // A limited skill that has used up its count gets a cooldown of ten million
                // seconds, so it does not come back in practice.
                entity.Skill_Timer = 10000000f;
            }
        }
        else
        {
            //스킬 아티펙트에 의해 스킬타임 변경
            int iSkillTime = (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Pet_Cooltime, entity.Attribute_Pet.Skill_Time);
            // Skill_Time and the artifact change are both in milliseconds; for example 20000 plus
            // -4000 gives a 16 second cooldown.
            entity.Skill_Timer = (entity.Attribute_Pet.Skill_Time + iSkillTime) / 1000f;
        }
        entity.ChangeState(eState.MOVE);
    }

    #endregion

}//end StatePetSkill 
