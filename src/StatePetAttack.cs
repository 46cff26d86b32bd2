/*
 * Drives a pet's single attack against its current target. Enter checks that the pet may attack
 * and that the target is alive and attackable, then starts the attack animation and a timer taken
 * from Attack_Contime. OnShotEvent fires at the shot moment: it checks the target again, spawns
 * the attack effect, applies damage directly for AttackType 1, and turns the pet toward the target
 * on the ground plane. Every exit path goes through UpdateState back to STAND, and Exit returns
 * any effect kept by a keep shot to the particle pool.
 */
using UnityEngine;

/// <summary>
/// 펫 공격
/// </summary>
public class StatePetAttack : FSMState<PetActor> 
{
    /// <summary>
    /// Set only when OnShotEvent runs with keep true on an AttackType 2 shot, so that Exit can
    /// despawn it when the state ends.
    /// </summary>
    private EffectBase Attack_Effect;               //어택 이펙트


    public StatePetAttack() { }

    #region ::Template Method

    /// <summary>
    /// 상태 진입
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="arg"></param>
    public override void Enter(PetActor entity, int arg)
    {
        NextStateDeltaTime = 0f;
        // Attack_Contime is in milliseconds; for example 1500 gives a 1.5 second stay before
        // IsNextState lets Update return to STAND.
        NextStateTime = entity.Attribute_Pet.Attack_Contime / 1000f;

        // Each failed check leaves at once, so the pet drops to STAND without playing the attack
        // animation.
        if(false == entity.ISAttack())
        {
            UpdateState(entity);
            return;
        }

        if(null == entity.Target_Object)
        {
            UpdateState(entity);
            return;
        }

        // A target with neither a GameActor nor a BossActor passes through without an animation
        // change or an early exit, and the state then only waits for the timer.
        GameActor pGameActor = entity.Target_Object.GetComponent<GameActor>();
        if (null != pGameActor)
        {
            if(pGameActor.CurrentHP <= 0 || pGameActor.IsTransparentAttack == false)
            {
                UpdateState(entity);
                return;
            }
            entity.ChangeAnimation(PetActor.Pet_State.ATTACK);
            entity.PreAttackTime = Time.time;
        }

        BossActor pBossActor = entity.Target_Object.GetComponent<BossActor>();
        if (null != pBossActor)
        {
            if (pBossActor.CurrentHP <= 0 || pBossActor.IsTransparentAttack == false)
            {
                UpdateState(entity);
                return;
            }
            entity.ChangeAnimation(PetActor.Pet_State.ATTACK);
            entity.PreAttackTime = Time.time;
        }
    }

    /// <summary>
    /// 업데이트
    /// </summary>
    /// <param name="entity"></param>
    public override void Update(PetActor entity)
    {
        if (IsNextState())
        {
            UpdateState(entity);
        }
    }

    /// <summary>
    /// 상태 종료
    /// </summary>
    /// <param name="entity"></param>
    public override void Exit(PetActor entity)
    {
        if(null != Attack_Effect )
        {
            GameParticleManager.Get.Despawner(Attack_Effect.gameObject);
            Attack_Effect = null;
        }
    }

    /// <summary>
    /// 샷 이벤트
    /// </summary>
    /// <param name="entity"></param>
    public override void OnShotEvent(PetActor entity, bool keep)
    {
        // The target can die or become unattackable between Enter and the shot frame, so the same
        // checks run again here.
        if (null == entity.Target_Object)
        {
            UpdateState(entity);
            return;
        }
        if (null != entity.Target_Object)
        {
            GameActor pGameActor = entity.Target_Object.GetComponent<GameActor>();
            if (null != pGameActor)
            {
                //공격할때 죽엇는지. 공격불가설정이 되어있는지....
                if (pGameActor.CurrentHP <= 0 || pGameActor.IsTransparentAttack == false)
                {
                    UpdateState(entity);
                    return;
                }
            }
            BossActor pBossActor = entity.Target_Object.GetComponent<BossActor>();
            if (null != pBossActor)
            {
                //공격할때 죽엇는지. 공격불가설정이 되어져있는지....
                if (pBossActor.CurrentHP <= 0 || pBossActor.IsTransparentAttack == false)
                {
                    UpdateState(entity);
                    return;
                }
            }

            Vector3 vTargetPos = entity.Target_Object.transform.position;

            Vector3 vPos = entity.transform.position;
            GameObject pDummy = Global.GetChild(entity.gameObject, "Shot_Dummy");
            // Shots start from the Shot_Dummy child when the model has one, and from the pet's
            // root position otherwise.
            if (null != pDummy) vPos = pDummy.transform.position;

            //공격 이펙트
            if (entity.Attribute_Pet.Attack_Effect.Length > 0)
            {
                GameObject pAttackEffect = GameParticleManager.Get.Spawner(entity.Attribute_Pet.Attack_Effect, vPos);
                // Only AttackType 2 effects get an owner and a target through EffectBase.Init; for
                // other types the effect is spawned and left alone.
                if (entity.Attribute_Pet.AttackType == 2 && null != pAttackEffect)
                {
                    EffectBase pBase = pAttackEffect.GetComponent<EffectBase>();
                    if (null != pBase)
                    {
                        pBase.OwnerObject = entity.gameObject;
                        pBase.Init(entity.Target_Object, entity.Target_Object.transform.position);

                        if (keep) Attack_Effect = pBase;
                    }
                }
            }

            if (entity.Attribute_Pet.AttackType == 1)
            {
                //데미지
                int iSkillDmg = entity.Attribute_Pet.Dmg;

                //크리지
                float iCridlt = 0.1f + PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Pet_CriRate);
                // Random.Range with ints excludes the upper bound, so iCri is 1 to 99; with the
                // base 0.1 rate and no artifact bonus a crit lands when iCri is 10 or less. For
                // example, Dmg 200 with a Pet_Cri bonus of 0.5 gives 2.0 × 200 = 400, passed on as
                // -400.
                int iCri = UnityEngine.Random.Range(1, 100);
                if (iCridlt >= (iCri / 100f))
                {
                    float arti_cri = 0f;
                    arti_cri = 1.5f + PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Pet_Cri);
                    iSkillDmg = (int)(arti_cri * iSkillDmg);
                    iSkillDmg = -iSkillDmg;
                }

                // A GameActor is used first, so a target that has both components is hit only
                // through OnNonHitDamage.
                if (null != pGameActor)
                {
                    pGameActor.OnNonHitDamage(iSkillDmg, entity.Target_Object.transform.position, false);
                }
                else if (null != pBossActor)
                {
                    pBossActor.OnDamage(iSkillDmg, entity.Target_Object.transform.position, false);
                }
                

                //히트 이펙트
                Vector3 vHitPos = entity.Target_Object.transform.position;
                // The hit effect is raised 0.7 above the target's root.
                vHitPos.y += 0.7f;

                GameParticleManager.Get.Spawner(entity.Attribute_Pet.Hit_Effect, vHitPos);
            }


            // Both points are flattened to y = 0 so the pet turns only around the vertical axis.
            vTargetPos.y = 0f;
            Vector3 v = entity.transform.position;
            v.y = 0f;
            Vector3 vMoveDir = vTargetPos - v;

            entity.transform.rotation = Quaternion.LookRotation(vMoveDir);
        }
    }

    /// <summary>
    /// 상태 변경
    /// </summary>
    /// <param name="entity"></param>
    public override void UpdateState(PetActor entity)
    {
        // Every path out of the attack leads back to STAND.
        entity.ChangeState(eState.STAND);
    }
 
    #endregion

}//end StatePetAttack 
