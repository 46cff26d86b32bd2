/*
 * Runs one boss skill, from entering the attack state to choosing the next state. Enter picks the
 * skill, sets the duration and animation, and does setup for some skill types. OnShotEvent calls
 * the method for the current skill type each time it fires. Update ends the state when time runs
 * out, and for charge and stab skills it runs a sweeping melee hit test. UpdateState removes the
 * attached effect, advances the pattern and requests MOVE or ATTACK_READY, or re-enters this
 * state. The fields hold state for a single use, and Enter resets them, so they stay valid only
 * until the next Enter.
 */
using UnityEngine;
using System.Collections.Generic;

public class StateBossAttack : FSMState<BossActor>
{
    /// <summary>
    /// Skill row for the current use. Enter sets it, and every other method reads it.
    /// </summary>
    protected DBC_Attribute_BossSkill Skill_Data;
    // 사격 종류마다 특정게임 오브젝트 소멸을 위한 변수
    protected GameObject Attached_Effect;
    // 3방향 사격을 위해 근접 사격 횟수 체크
    protected int Shot_Step;
    // 근접 스킬 사용중 미리 타겟을 예측해보기 위해
    protected Vector3 Save_Shot_Pos;
    // 평타지점 급의 넓은 특정지점에 스킬 발동예정이라 count head 같이 여러개일때
    protected bool IsDamage;
    // 스텝간 이동을 위해 기존 스텝정보 저장용
    protected STEP_INFO start_step;
    // 몬스터 소환시 해당 몬스터를 모아두고 공격종료시 해당 몬스터를 사라지게 하기 위함
    protected List<GameActor> Summon_List = new List<GameActor>();

    #region 근접 공격
    /// <summary>
    /// The hit test uses only the x distance between boss and player. For example, boss x=1 and
    /// player x=2.5 with Dmg_Radius 2 gives 1.5, which is a hit. The effect spawns at the boss's x
    /// and y but 0.3 past the player's z.
    /// </summary>
    void MeleeSkill(BossActor entity)
    {
        PlayerActor player = Global.PlayerActor();
        Vector3 ShotPos = entity.transform.position;
        float dis = Mathf.Abs(player.transform.position.x - ShotPos.x);

        ShotPos.z = Global.PlayerActor().transform.position.z + 0.3f;

        // 이펙트 출력
        GameParticleManager.Get.Spawner(Skill_Data.Skill_Fire_Effect, ShotPos);

        // 대미지 처리
        if (dis <= Skill_Data.Dmg_Radius)
        {
            player.OnDamage(entity.Attribute_Boss.Dmg);
        }
    }
    #endregion
    #region 원거리 공격
    /// <summary>
    /// Fires one projectile effect from Shot_Dummy, or from the boss origin if there is no dummy,
    /// at the player object. The effect is given the boss and skill ID, and no damage is dealt in
    /// this method. The boss then turns on y to face the player, keeping its current x and z
    /// rotation.
    /// </summary>
    void RangedSkill(BossActor entity)
    {
        PlayerActor player = Global.PlayerActor();

        // 근접 공격 플레이어 위치 = 나의 위치
        Vector3 PlayerPos = player.transform.position;
        // 원거리 공격 시작 위치 = 자신의 위치
        Vector3 ShotPos = entity.transform.position;
        GameObject obj = Global.GetChild(entity.gameObject, "Shot_Dummy");
        if (null != obj)
        {
            // 원거리 공격시 더미가 있을 경우 더미에서 시작
            ShotPos = obj.transform.position;
        }

        // 이펙트 생성
        GameObject shot = GameParticleManager.Get.Spawner(Skill_Data.Skill_Fire_Effect, ShotPos);
        if( null != shot )
        {
            EffectBase effect = shot.GetComponent<EffectBase>();
            if( null != effect )
            {
                // 이펙트에 맞는 방향정보와 소환한 보스 정보로 Init
                effect.OwnerObject = entity.gameObject;
                effect.Skill_ID = Skill_Data.ID;
                effect.Init(player.gameObject, Vector3.zero);
            }
        }

        // 보스가 플레이어 방향 바라보게 설정
        Vector3 vDir = PlayerPos - entity.transform.position;
        vDir.Normalize();
        Vector3 euler = Quaternion.LookRotation(vDir).eulerAngles;
        euler.x = entity.transform.rotation.eulerAngles.x;
        euler.z = entity.transform.rotation.eulerAngles.z;

        entity.transform.rotation = Quaternion.Euler(euler);
    }

    /// <summary>
    /// Fires three effects from the same start point at the player's position offset on x by -2.5,
    /// 0 and +2.5. With the player at x=4, the targets are 1.5, 4 and 6.5. The method is virtual,
    /// so a subclass can replace it.
    /// </summary>
    protected virtual void Ranged_3WayTargetSkill(BossActor entity)
    {
        PlayerActor player = Global.PlayerActor();

        Vector3 ShotPos = entity.transform.position;
        GameObject obj = Global.GetChild(entity.gameObject, "Shot_Dummy");
        if (null != obj)
        {
            // 원거리 공격시 더미가 있을 경우 더미에서 시작
            ShotPos = obj.transform.position;
        }

        for (int i = -1; i <= 1; ++i)
        {
            Vector3 PlayerPos = Global.PlayerActor().transform.position;
            PlayerPos.x += i * 2.5f;

            // 이펙트 생성
            GameObject shot = GameParticleManager.Get.Spawner(Skill_Data.Skill_Fire_Effect, ShotPos);
            if(null != shot)
            {
                EffectBase effect = shot.GetComponent<EffectBase>();
                if(null != effect)
                {
                    effect.OwnerObject = entity.gameObject;
                    effect.Skill_ID = Skill_Data.ID;
                    effect.Init(player.gameObject, PlayerPos);
                }
            }
        }
    }
    #endregion
    #region 돌발공격
    /// <summary>
    /// Reads the positions Enter stored in Attack_Position_List. Each position spawns a fire effect
    /// and deals damage if the player's x is within Dmg_Radius of that position's x. When positions
    /// lie closer together than the radius, one shot can damage the player more than once.
    /// </summary>
    void PositionSkill(BossActor entity)
    {
        PlayerActor player = Global.PlayerActor();

        Vector3 Pos = player.transform.position;

        foreach (Vector3 Position in entity.Attack_Position_List)
        {
            Vector3 tPos = Position;
            tPos.y = 0;

            float dis = Mathf.Abs(Pos.x - tPos.x);

            // 이펙트 출력
            GameParticleManager.Get.Spawner(Skill_Data.Skill_Fire_Effect, Position);

            // 대미지 처리
            if (dis <= Skill_Data.Dmg_Radius)
            {
                player.OnDamage(entity.Attribute_Boss.Dmg);
            }
        }
    }
    #endregion
    #region 브레스 공격
    /// <summary>
    /// Turns the boss to face -z and spawns the breath effect at Breath_Dummy. When the effect has
    /// an EffectBase, it is parented to the boss so it follows. It is kept in Attached_Effect so
    /// that UpdateState or Exit can despawn it.
    /// </summary>
    void BreathSkill(BossActor entity)
    {
        PlayerActor player = Global.PlayerActor();

        // 근접 공격 플레이어 위치
        Vector3 ShotPos = entity.transform.position;
        GameObject obj = Global.GetChild(entity.gameObject, "Breath_Dummy");
        if (null != obj)
        {
            // 원거리 공격시 더미가 있을 경우 더미에서 시작
            ShotPos = obj.transform.position;
        }

        //보스 방향 바꾸기
        Vector3 euler = Quaternion.LookRotation(new Vector3(0, 0, -1)).eulerAngles;
        euler.x = entity.transform.rotation.eulerAngles.x;
        euler.z = entity.transform.rotation.eulerAngles.z;

        entity.transform.rotation = Quaternion.Euler(euler);

        // 난사이펙트 연출하기
        Attached_Effect = GameParticleManager.Get.Spawner(Skill_Data.Skill_Fire_Effect, ShotPos);
        if (null != Attached_Effect)
        {
            Attached_Effect.transform.rotation = Quaternion.LookRotation(new Vector3(0, 0, -1));
            EffectBase effect = Attached_Effect.GetComponent<EffectBase>();
            if (null != effect)
            {
                effect.transform.parent = entity.transform;

                effect.OwnerObject = entity.gameObject;
                effect.Skill_ID = Skill_Data.ID;

                effect.Init(player.gameObject, Vector3.zero);
            }
        }
    }
    #endregion
    #region 몬스터 소환
    /// <summary>
    /// Each call summons one monster and advances Shot_Step, which Enter resets to 0. The first
    /// shot of a use places the monster at child Pos1, the second at Pos2, and so on, raised 0.5
    /// above the ground; without that child it uses the boss position. The monster is added to the
    /// wave's actor manager when there is one, and to Summon_List so it can be sent to APPEAR
    /// later.
    /// </summary>
    void SummonSkill(BossActor entity)
    {
        Shot_Step++;

        DBC_Attribute_NPCAbility abilitydata = DBC_Attribute_NPCAbility.GetById(Skill_Data.SummonAbility_ID);
        DBC_Attribute_NPCAI aidata = DBC_Attribute_NPCAI.GetById(Skill_Data.SummonAI_ID);
        NPCData npc = new NPCData(abilitydata, aidata, null);

        Transform Pool = GamePoolManager.Get.GameActorPool.Spawn(npc.prefab_Name);
        if (null != Pool)
        {
            Debug.Log(Pool.name);
            GameActor Monster = Pool.GetComponent<GameActor>();
            Monster.SpawnData = null;
            Monster.SetAttributeNpc(npc);
            Monster.RoomIndex = 0;
            Monster.Init();

            Vector3 Pos = entity.transform.position;

            GameObject obj = Global.GetChild(entity.gameObject, "Pos" + Shot_Step.ToString());
            if( null != obj ) {
                Pos = obj.transform.position;
                Pos.y = Global.GetGround(Pos) + 0.5f;
            }

            Quaternion rotate = Quaternion.identity;
            rotate.eulerAngles = new Vector3(0, 180, 0);
            Monster.transform.rotation = rotate;
            Monster.transform.position = Pos;

            Monster.SetMeshRenderEnable(true);

            // Removes the 0.5 lift, so when Pos came from a Pos child, the summon effect sits at
            // the ground height found above.
            Pos.y -= 0.5f;
            GameParticleManager.Get.Spawner(Skill_Data.SummonEffect, Pos);

            // actorMng 에 소환한 몬스터 저장하기.
            if (null != GameStageManager.Get.WaveMng && null != GameStageManager.Get.WaveMng.actorMng) {
                GameStageManager.Get.WaveMng.actorMng.InsertActor(Monster);
            }

            // 소환된 몬스터를 보관
            Summon_List.Add(Monster);
        }
    }
    #endregion
    #region 악마의 눈
    /// <summary>
    /// Spawns the skill's ready effect, not its fire effect, 0.7 past the player's z and starts it
    /// with 3 seconds. The effect component on that prefab must be an EffectBossDevilFireReady, or
    /// the cast throws.
    /// </summary>
    void DevilEyeSkill(BossActor entity)
    {
        Vector3 Pos = Global.PlayerActor().transform.position;
        Pos.z += 0.7f;

        GameObject obj = GameParticleManager.Get.Spawner(Skill_Data.Skill_Ready_Effect, Pos);
        if( null != obj )
        {
            EffectBase effect = obj.GetComponent<EffectBase>();
            if(null != effect)
            {
                effect.OwnerObject = entity.gameObject;
                effect.Skill_ID = Skill_Data.ID;
                ((EffectBossDevilFireReady)effect).Init(3f);
            }
        }
    }
    #endregion

    #region 보스 분신
    /// <summary>
    /// Makes no clone while GetBossClone already holds one, or when the Summon_Boss row, pooled
    /// object or BossOtherSelfActor component is missing. Attribute_Boss and ParentBoss are
    /// assigned before clone.Init, which reads them. The clone is placed at the SummonPos child or
    /// at the boss position, then registered through CloneBossAdd.
    /// </summary>
    void CloneSkill(BossActor entity)
    {
        // 이미 분신이 있는 상태면 더 이상 부를 수 없게 한다.
        if (entity.GetBossClone().Count > 0)
            return;

        DBC_Attribute_Boss BossInfo = DBC_Attribute_Boss.GetById(Skill_Data.Summon_Boss);
        if (null == BossInfo)
            return;

        Transform Pool = GamePoolManager.Get.GameActorPool.Spawn(BossInfo.prefab_Name);
        if (null == Pool)
            return;

        BossOtherSelfActor clone = Pool.GetComponent<BossOtherSelfActor>();
        if (null == clone)
            return;

        GameObject obj = Global.GetChild(entity.gameObject, "SummonPos");   

        clone.Attribute_Boss = BossInfo;

        Vector3 Pos = entity.transform.position;
        if (null != obj) {
            Pos = obj.transform.position;
        }

        clone.transform.position = Pos;

        GameParticleManager.Get.Spawner(Skill_Data.SummonEffect, Pos);

        clone.ParentBoss = entity;

        clone.Init();

        entity.CloneBossAdd(clone);
    }
    #endregion

    #region 포이즌 드롭
    /// <summary>
    /// Launches from Shot_Dummy toward a drop point at the boss's position shifted randomly on x by
    /// up to 2 either way. With the boss at x=0, the point lands between -2 and 2. Only the point
    /// is passed to the effect; its target object is null.
    /// </summary>
    void PoisonDrop(BossActor entity)
    {
        Vector3 ShotPos = entity.transform.position;
        GameObject obj = Global.GetChild(entity.gameObject, "Shot_Dummy");
        if (null != obj)
        {
            // 원거리 공격시 더미가 있을 경우 더미에서 시작
            ShotPos = obj.transform.position;
        }

        Vector3 DropPos = entity.transform.position;
        DropPos.x += Random.Range(-2.0f,2.0f);

        // 이펙트 생성
        GameObject shot = GameParticleManager.Get.Spawner(Skill_Data.Skill_Fire_Effect, ShotPos);
        if (null != shot)
        {
            EffectBase effect = shot.GetComponent<EffectBase>();
            if(null != effect)
            {
                // 컨티뉴를 시작하는 boss 정보와 endpos 정보 , skill 정보를 세팅
                effect.OwnerObject = entity.gameObject;
                effect.Skill_ID = Skill_Data.ID;

                effect.Init(null, DropPos);
            }
        }
    }
    #endregion

    #region     레이저
    /// <summary>
    /// Snaps the boss to yaw 180, then builds the effect rotation from that yaw minus 180, which is
    /// about yaw 0. The effect is kept in Attached_Effect so it is despawned when the attack ends.
    /// </summary>
    void Laser(BossActor entity)
    {
        // shot_dummy 위치를 자신의 위치로 한 다음
        Quaternion rotate = Quaternion.identity;
        rotate.eulerAngles = new Vector3(0, 180, 0);
        entity.transform.rotation = rotate;

        GameObject shotdummy = Global.GetChild(entity.gameObject, "Shot_Dummy");
        Vector3 ShotPos = entity.transform.position;
        if (null != shotdummy)
        {
            // 원거리 공격시 더미가 있을 경우 더미에서 시작
            ShotPos = shotdummy.transform.position;
        }

        rotate.eulerAngles = new Vector3(0, entity.transform.rotation.eulerAngles.y - 180f, 0);

        // Effect를 소환한다.
        GameObject shot = GameParticleManager.Get.Spawner(Skill_Data.Skill_Fire_Effect, ShotPos, rotate);
        if( null != shot )
        {
            EffectBase effect = shot.GetComponent<EffectBase>();
            Attached_Effect = shot;

            // 컨티뉴를 시작하는 boss 정보와 endpos 정보 , skill 정보를 세팅
            if (null != effect)
            {
                effect.OwnerObject = entity.gameObject;
                effect.Skill_ID = Skill_Data.ID;

                effect.Init(Global.PlayerActor().gameObject, Vector3.zero);
            }
        }
        
    }
    #endregion
    //===================================================
    public override void Enter(BossActor entity, int arg = 0)
    {
        // A skill queued in Current_Skill by StateBossAttackReady overrides the pattern's skill.
        // Setting it back to 0 means a later plain entry falls back to the pattern.
        int SkillID = entity.GetPattern().Skill;

        if( 0 != entity.Current_Skill )
        {
            SkillID = entity.Current_Skill;
            entity.Current_Skill = 0;
        }

        Skill_Data = DBC_Attribute_BossSkill.GetById(SkillID);

        // Without a skill row, the state moves on at once through UpdateState and skips the rest
        // of the setup.
        if( null == Skill_Data ) {
            UpdateState(entity);
            return;
        }

        // arg is in milliseconds, so 2500 gives 2.5 seconds. An arg of 0 means the skill's own
        // Skill_ContinueTime is used.
        if(0 != arg)
        {
            // BossPattern 에서 강제로 시간을 쎄팅 했을때
            NextStateTime = arg / 1000.0f;
        } else {
            NextStateTime = Skill_Data.Skill_ContinueTime / 1000.0f;
        }

        NextStateDeltaTime = 0.0f;

        // Records the step at entry, because UpdateState only advances the pattern when the step
        // has not changed.
        start_step = entity.eStep;

        #region 보스 스킬 애니메이션 설정
        // 스킬 타입에 따른 변경 타입
        if (entity.Attribute_Boss.BossTypeCheck)
        {
            // 0 이면 trigger 타입
            entity.ChangeAni(eMecanimState.Attack);
            
        }else {
            // 모션에 나온 번호 순서대로 호출하는 것 뿐
            switch (Skill_Data.Ani_Index) {
                case 1 :
                    entity.ChangeAni(eMecanimState.Boss_Attack1);
                    break;
                case 2 :
                    entity.ChangeAni(eMecanimState.Boss_Attack2);
                    break;
                case 3 :
                    entity.ChangeAni(eMecanimState.Boss_Attack3);
                    break;
                case 4 :
                    entity.ChangeAni(eMecanimState.Boss_Attack4);
                    break;
            }
        }

        #endregion

        #region 보스 스킬 기능 설정
        // 스킬 타입 설정
        switch ((Type_BossSkill)Skill_Data.Skill_Type)
        {
            // The fire effect is parented to Shot_Dummy so it follows the dummy, and it is kept in
            // Attached_Effect for despawning later. Without the dummy, it stays unparented at the
            // boss position.
            case Type_BossSkill.Move_Attack:
                {
                    Vector3 ShotPos = entity.transform.position;

                    // 찌르는 곳의 위치 설정
                    GameObject Stab = Global.GetChild(entity.gameObject, "Shot_Dummy");

                    if (null != Stab)
                    {
                        ShotPos = Stab.transform.position;
                    }

                    // 이펙트 출력
                    Attached_Effect = GameParticleManager.Get.Spawner(Skill_Data.Skill_Fire_Effect, ShotPos);
                    // 이펙트가 더미를 따라가서 소멸
                    if (null != Attached_Effect && null != Stab)
                        Attached_Effect.transform.parent = Stab.transform;

                    // 보스방향 설정
                    Vector3 vDir = (Global.PlayerActor().transform.position) - (entity.transform.position);
                    vDir.Normalize();
                    Vector3 euler = Quaternion.LookRotation(vDir).eulerAngles;
                    euler.x = entity.transform.rotation.eulerAngles.x;
                    euler.z = entity.transform.rotation.eulerAngles.z;

                    entity.transform.rotation = Quaternion.Euler(euler);
                }
                break;
            // Lays out Position_Count/2 positions on each side of the boss's x, plus the centre,
            // 1.5 apart at the player's z. A count of 5 gives offsets -3, -1.5, 0, 1.5 and 3. An
            // even count such as 4 still gives 5 positions, and 0 or 1 gives only the centre.
            case Type_BossSkill.Position:
                {
                    PlayerActor player = Global.PlayerActor();

                    // 돌발패턴시 플레이어 위치확인
                    Vector3 Pos = entity.transform.position;
                    Pos.z = player.transform.position.z;
                    // 스킬 사용 개수 확인
                    entity.Attack_Position_List.Clear();

                    int CountHalf = Skill_Data.Position_Count / 2;
                    for(int i = -CountHalf; i <= CountHalf; ++i)
                    {
                        Vector3 tPos = Pos;
                        tPos.x += i * 1.5f;
                        entity.Attack_Position_List.Add(tPos);
                    }

                    // 이펙트가 일어날 방향을 잡아 회전
                    Quaternion rotate = Quaternion.identity;
                    rotate.eulerAngles = new Vector3(-90, 0, 0);

                    // 이펙트 출력
                    foreach (Vector3 Position in entity.Attack_Position_List)
                    {
                        Vector3 tPos = Position;
                        GameParticleManager.Get.Spawner(Skill_Data.Skill_Ready_Effect, tPos, rotate);
                    }
                }
                break;

        }
        #endregion
        // Per-use state is reset after setup. Summon_List is cleared without touching the monsters
        // in it, which is why UpdateState sends them to APPEAR before re-entering.
        IsDamage = false;
        Shot_Step = 0;
        Save_Shot_Pos = Vector3.zero;

        Summon_List.Clear();
    }

    public override void OnShotEvent(BossActor entity, bool keep)
    {
        switch ((Type_BossSkill)Skill_Data.Skill_Type)
        {
            case Type_BossSkill.Melee:
                MeleeSkill(entity);
                break;
            case Type_BossSkill.Ranged:
                RangedSkill(entity);
                break;
            case Type_BossSkill.Position:
                PositionSkill(entity);
                break;
            // 작살 사격
            case Type_BossSkill.Ranged_3WayTarget:
                Ranged_3WayTargetSkill(entity);
                break;
            case Type_BossSkill.Breath:
                BreathSkill(entity);
                break;
            case Type_BossSkill.Con_Position:
                entity.ContinueSkill(Skill_Data);
                break;
            case Type_BossSkill.Summon:
                {
                    SummonSkill(entity);
                }
                break;
            case Type_BossSkill.Storm4:
                {
                    // Shot_Step counts the calls within one use, starting at 1, and is passed to
                    // OnReadyStom.
                    Shot_Step++;
                    entity.OnReadyStom(Skill_Data, Shot_Step);
                }
                break;
            case Type_BossSkill.DevilEye:
                {
                    // 악마의 시선 스킬
                    DevilEyeSkill(entity);
                }
                break;
            case Type_BossSkill.Clone:
                {
                    // 분신 술 스킬
                    CloneSkill(entity);
                }
                break;
            case Type_BossSkill.PoisonDrop:
                {
                    // 포이즌 드롭 스킬
                    PoisonDrop(entity);
                }
                break;
            case Type_BossSkill.Laser:
                {
                    // 레이저
                    Laser(entity);
                }
                break;
            // 돌진 공격
            case Type_BossSkill.Move_Attack:
                {
                    // 보스방향 설정
                    Vector3 vDir = (Global.PlayerActor().transform.position) - (entity.transform.position);
                    vDir.Normalize();
                    Vector3 euler = Quaternion.LookRotation(vDir).eulerAngles;
                    euler.x = entity.transform.rotation.eulerAngles.x;
                    euler.z = entity.transform.rotation.eulerAngles.z;

                    entity.transform.rotation = Quaternion.Euler(euler);
                }
                break;
        }

        // A shot sound plays only when the skill names one, whatever the skill type, including
        // types with no case above.
        if( Skill_Data.Shot_Sound.Length > 0 ) {
            GameSoundManager.Get.Play(Skill_Data.Shot_Sound, false);
        }
    }

    /// <summary>
    /// Refreshes AnimSpeed every frame, and hands over to UpdateState once time runs out. Otherwise
    /// only Move_Attack, Weapon_Stab and Breath do work each frame; every other type returns here.
    /// </summary>
    public override void Update(BossActor entity)
    {
        AnimSpeed = entity.Anim.speed;

        if (IsNextState())
        {
            UpdateState(entity);
            return;
        }

        #region 근접공격 허리케인 타입

        bool bMeleeDamage = false;
        GameObject Dummy = null;

        switch (((Type_BossSkill)Skill_Data.Skill_Type))
        {
            // 돌진 공격
            case Type_BossSkill.Move_Attack:
                {
                    // A charge tests hits from the Root child, and a stab tests them from
                    // Stab_Dummy below.
                    bMeleeDamage = true;
                    Dummy = Global.GetChild(entity.gameObject, "Root");
                }
                break;
            // 무기 찌르기 공격
            case Type_BossSkill.Weapon_Stab:
                {
                    bMeleeDamage = true;
                    Dummy = Global.GetChild(entity.gameObject, "Stab_Dummy");
                }
                break;
            // 브레스
            case Type_BossSkill.Breath:
                {
                    // 보스방향 바꾸기
                    Vector3 euler = Quaternion.LookRotation(new Vector3(0, 0, -1)).eulerAngles;
                    euler.x = entity.transform.rotation.eulerAngles.x;
                    euler.z = entity.transform.rotation.eulerAngles.z;

                    entity.transform.rotation = Quaternion.Euler(euler);
                }
                break;
            default:
                return;
        }

        // 데미지가 있거나 근접데미지가 아니면 리턴
        if (IsDamage ||
            false == bMeleeDamage ||
            null == Dummy)
            return;

        // 플레이어 위치
        PlayerActor player = Global.PlayerActor();

        // This is a sweep test. A hit is checked on the frame the dummy's z passes from above the
        // player's z to below it; for example, the dummy at z 3.2 and then 2.8 against the player
        // at 3.0 crosses. The x distance then decides damage, and IsDamage is set either way, so
        // only one check happens per use. A zero Save_Shot_Pos means there is no previous frame,
        // so the first frame only records the position.
        if (Vector3.zero != Save_Shot_Pos)
        {
            // 이전 근접 공격이 발생한 z축보다 플레이어가 가까워 졌다면
            if (Save_Shot_Pos.z > player.transform.position.z)
            {
                // 그리고 그 z축이 이제 플레이어보다 작아진 다면
                if (Dummy.transform.position.z < player.transform.position.z)
                {
                    // 좌우 x축의 거리가 skill_data 구조체에 셋팅해놓은 공격거리보다 가까우면 dmg
                    float dis = Mathf.Abs(player.transform.position.x - Dummy.transform.position.x);
                    if (dis <= Skill_Data.Dmg_Radius)
                    {
                        player.OnDamage(entity.Attribute_Boss.Dmg);
                    }
                    IsDamage = true;
                }
            }
        }

        // 이전에 찌른 상황을 저장
        Save_Shot_Pos = Dummy.transform.position;
        #endregion
    }

    /// <summary>
    /// Despawns the attached effect through its EffectBase, or through the particle manager if it
    /// has none. Every summoned monster still alive is sent to APPEAR before the list is cleared.
    /// </summary>
    public override void Exit(BossActor entity)
    {
        if (null != Attached_Effect)
        {
            EffectBase effect = Attached_Effect.GetComponent<EffectBase>();
            if (null != effect)
            {
                effect.Despawn();
            }
            else
            {
                GameParticleManager.Get.Despawner(Attached_Effect);
            }

            Attached_Effect = null;
        }

        // 소환한 몬스터를 사라지게 함.
        foreach(GameActor monster in Summon_List) {
            if( monster.CurrentHP > 0 ) {
                monster.ChangeState(eState.APPEAR, 0);
            }
        }
        Summon_List.Clear();
    }

    /// <summary>
    /// Cleans up the effect the same way Exit does. Summon_List is cleared only on the path that
    /// re-enters this state.
    /// </summary>
    public override void UpdateState(BossActor entity)
    {
        if (null != Attached_Effect)
        {
            EffectBase effect = Attached_Effect.GetComponent<EffectBase>();
            if (null != effect)
            {
                effect.Despawn();
            }
            else
            {
                GameParticleManager.Get.Despawner(Attached_Effect);
            }

            Attached_Effect = null;
        }

        // 특정 개수가 일반적인 스킬 사용 중에만 넘어 가도록 하기 위함
        if (start_step == entity.eStep)
            entity.SetNextPattern();

        DBC_Attribute_BossPattern nextpattern = entity.GetPattern();
        // The next pattern decides what follows. A nonzero Move_Time goes to MOVE for that time.
        // Otherwise, a skill with Ready_Time 0 re-enters this state and one with a ready time goes
        // to ATTACK_READY. A pattern with neither requests no state change here.
        if (0 != nextpattern.Move_Time)
        {
            entity.ChangeState(eState.MOVE, nextpattern.Move_Time);
        }else {
            if (0 != nextpattern.Skill)
            {   //공격범위 준비
                DBC_Attribute_BossSkill skillData = DBC_Attribute_BossSkill.GetById(nextpattern.Skill);

                if( skillData != null )
                {
                    if( 0 == skillData.Ready_Time )
                    {
                        // 스킬 사용 중엔 소환한 몬스터를 사라지게 함.
                        foreach (GameActor monster in Summon_List)
                        {
                            if(monster.CurrentHP > 0)
                            {
                                monster.ChangeState(eState.APPEAR, 0);
                            }
                        }
                        Summon_List.Clear();

                        // Re-enters by calling Enter directly, which does not run this state's
                        // Exit, so the summon cleanup above does that part. Enter looks up the
                        // pattern's skill again by itself, and a Skill_ContinueTime of 0 makes it
                        // fall back to the same value.
                        Enter(entity, (int)skillData.Skill_ContinueTime);
                    }
                    else
                    {
                        entity.ChangeState(eState.ATTACK_READY, skillData.Ready_Time);
                    }
                }
            }
        }
    }
}
