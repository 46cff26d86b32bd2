/*
 * Prepares the boss for the next pattern skill during that skill's ready time. Enter queues the
 * skill in Current_Skill for StateBossAttack and plays the ready animation. By skill type, it
 * works out a glide target in front of the player for Melee, lays out and marks strike positions
 * for Position, and shows a ready aura for Melee and Ranged. Update glides the boss toward the
 * target at a speed chosen to arrive as the time ends. UpdateState always hands over to ATTACK.
 */
using UnityEngine;

public class StateBossAttackReady : FSMState<BossActor>
{
    protected Vector3 TargetPos;
    protected float Speed;

    protected GameObject Aura_Effect;

    public override void Enter(BossActor entity, int arg = 0)
    {
        int SkillID = entity.GetPattern().Skill;

        // StateBossAttack reads this skill and then clears it.
        entity.Current_Skill = SkillID;
        DBC_Attribute_BossSkill Skill_Data = DBC_Attribute_BossSkill.GetById(SkillID);

        if (null == Skill_Data) {
            UpdateState(entity);
            return;
        }

        // arg is in milliseconds, and 0 means the skill's Ready_Time is used.
        if(0 != arg) {
            // BossPattern 에서 강제로 시간을 쎄팅 했을때
            NextStateTime = arg / 1000.0f;
        } else {
            NextStateTime = Skill_Data.Ready_Time / 1000.0f;
        }

        // The Ani_Index switch below still runs for BossTypeCheck bosses, so an index of 1 to 3
        // also plays that boss clip. Index 4 has no ready clip.
        if(entity.Attribute_Boss.BossTypeCheck)
        {
            // 0 이면 trigger 타입
            entity.ChangeAni(eMecanimState.Attack_Ready);
        }

        switch(Skill_Data.Ani_Index) {
            case 1 :
                entity.ChangeAni(eMecanimState.Boss_Attack1_Ready);
                break;
            case 2 :
                entity.ChangeAni(eMecanimState.Boss_Attack2_Ready);
                break;
            case 3 :
                entity.ChangeAni(eMecanimState.Boss_Attack3_Ready);
                break;
        }

        
        // 스킬 타입 설정
        bool bEffect = false;

        PlayerActor player = Global.PlayerActor();
        TargetPos = Vector3.zero;

        switch ((Type_BossSkill)Skill_Data.Skill_Type)
        {
            case Type_BossSkill.Melee:
            {
                bEffect = true;
                // 원하는 각도로 이동
                TargetPos = new Vector3(player.transform.position.x, 0, player.transform.position.z + (float)Skill_Data.Melee_Distance - 0.2f);
                TargetPos.y = Global.GetGround(TargetPos);

                // 이동함수 시간으로 나누어 스피드를 구함
                Speed = (TargetPos - entity.transform.position).magnitude / NextStateTime;
            }
            break;
            case Type_BossSkill.Position:
            {
                // 돌발패턴시 플레이어 위치확인
                Vector3 Pos = entity.transform.position;
                Pos.z = player.transform.position.z;
                // 스킬 사용 개수 확인
                entity.Attack_Position_List.Clear();

                // Uses the same layout as StateBossAttack.Enter. Position_Count 5 gives offsets -3
                // to 3 in steps of 1.5, and PositionSkill later reads this list.
                int CountHalf = Skill_Data.Position_Count / 2;
                for (int i = -CountHalf; i <= CountHalf; ++i)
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

            case Type_BossSkill.Ranged:
                bEffect = true;
                break;
        }


        if (bEffect)
        {
            // The aura is parented to Shot_Dummy, or to the boss when the dummy is missing, so it
            // moves with it.
            if (Skill_Data.Skill_Ready_Effect.Length > 0)
            {
                Vector3 ShotPos = entity.transform.position;
                GameObject obj = Global.GetChild(entity.gameObject, "Shot_Dummy");
                if (null != obj)
                {
                    // 원거리 공격시 더미가 있을 경우 더미에서 시작
                    ShotPos = obj.transform.position;
                }
                else
                {
                    // 없을 경우 게임오브젝트에 이펙트 귀속
                    obj = entity.gameObject;
                }


                Aura_Effect = GameParticleManager.Get.Spawner(Skill_Data.Skill_Ready_Effect, ShotPos);

                if (null != Aura_Effect)
                {
                    // 이펙트가  더미나 게임오브젝트를 따라가서 소멸
                    Aura_Effect.transform.parent = obj.transform;
                }
            }
        }
    }

    public override void Update(BossActor entity)
    {
        AnimSpeed = entity.Anim.speed;

        if (IsNextState())
        {
            UpdateState(entity);
            return;
        }

        // 보스가 주먹을 움직이게
        if (Vector3.zero != TargetPos)
        {
            Vector3 vDiff = TargetPos - entity.transform.position;
            Vector3 vNormalize = vDiff.normalized * Speed * Time.smoothDeltaTime;
            // 현재 컷씬이므로 슬로우 모션이 되어도 칼을 움직여야 한다.
            // delta time 대신 smoothdeltatime 을 사용
            // losttime 이 있으면 delta 가 0이 된다.

            if (vNormalize.magnitude >= vDiff.magnitude)
            {
                entity.transform.position = TargetPos;
                TargetPos = Vector3.zero;
            }
            else {
                entity.transform.position += vNormalize;
            }
        }
    }

    public override void Exit(BossActor entity)
    {
        if (null != Aura_Effect)
        {
            // The aura is moved back under the particle manager before it is despawned, detaching
            // it from the boss or dummy.
            Aura_Effect.transform.parent = GameParticleManager.Get.transform;
            GameParticleManager.Get.Despawner(Aura_Effect);

            Aura_Effect = null;
        }
    }


    public override void UpdateState(BossActor entity)
    {
        // Always continues to ATTACK with arg 0, so StateBossAttack uses the queued Current_Skill
        // and that skill's own Skill_ContinueTime.
        entity.ChangeState(eState.ATTACK, 0);
    }
}
