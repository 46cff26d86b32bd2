/*
 * Moves a pet, either chasing its target or, without one, walking left and right across the room.
 * With a target it heads for a point Attack_Range in front of the target and switches to ATTACK
 * once it is within that range or after 2 seconds. Without a target it walks along x between the
 * first and the last spawn position, turning back at either end, and calls FindTarget each frame.
 * Both branches keep the pet on the ground, and UpdateState picks ATTACK or STAND depending on
 * whether a target exists.
 */
using UnityEngine;

/// <summary>
/// 펫 이동
/// </summary>
public class StatePetMove : FSMState<PetActor>
{
    /// <summary>
    /// In the chase branch it is recomputed each frame, so its value from an earlier frame is never
    /// relied on.
    /// </summary>
    private Vector3 Target_Position;                                //타겟 위치

    /// <summary>
    /// Used only by the wander branch; the chase branch declares a local Dir that hides this field.
    /// </summary>
    private Vector3 Dir;                                            //이동 방향

    public StatePetMove() { }

    #region ::Template Method

    /// <summary>
    /// 상태 진입
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="arg"></param>
    public override void Enter(PetActor entity, int arg)
    {
        NextStateTime = 3f;
        NextStateDeltaTime = 0f;
        if (null != entity.Target_Object)
        {
            NextStateTime = 2f;
        }
        else
        {
            // Wandering needs the room's spawn positions for its bounds, so without a room manager
            // the pet leaves the state at once.
            if (GameStageManager.Get.RoomMng == null)
            {
                UpdateState(entity);
                return;
            }

            Target_Position = Vector3.zero;

            // Values 0 to 49 pick left and 50 to 99 pick right, so each side has an even chance.
            int iDir = UnityEngine.Random.Range(0, 100);
            if (iDir < 50) Dir = new Vector3(-1f, 0f, 0f);
            else Dir = new Vector3(1f, 0f, 0f);

            entity.transform.rotation = Quaternion.LookRotation(Dir);
        }
        entity.ChangeAnimation(PetActor.Pet_State.MOVE);
    }

    /// <summary>
    /// 업데이트
    /// </summary>
    /// <param name="entity"></param>
    public override void Update(PetActor entity)
    {
        if (null != entity.Target_Object)
        {
            //공격 사정거리 만큼 떨어짐
            Target_Position = entity.Target_Object.transform.position + (entity.Target_Object.transform.forward * entity.Attribute_Pet.Attack_Range);

            //방향 벡터만 구한다.
            Vector3 Dir = Target_Position - entity.transform.position;
            Dir.y = 0f;

            // RunSpeed is in thousandths of a unit per second; for example 3000 moves 3 units per
            // second.
            Vector3 vMove = (entity.Attribute_Pet.RunSpeed / 1000f) * Dir.normalized * Time.smoothDeltaTime;

            // This measures the distance to the point in front of the target, not to the target
            // itself.
            if (Dir.magnitude <= entity.Attribute_Pet.Attack_Range)
            {
                UpdateState(entity);
            }
            else
            {
                if (IsNextState())
                {
                    UpdateState(entity);
                    return;
                }

                entity.transform.position += vMove;

                if (Dir != Vector3.zero)
                {
                    entity.transform.rotation = Quaternion.LookRotation(Dir);
                }
            }
        }
        else
        {
            if (IsNextState())
            {
                UpdateState(entity);
                return;
            }

            Vector3 vMove = Dir * (entity.Attribute_Pet.RunSpeed / 1000f) * Time.smoothDeltaTime;
            Vector3 vNext = entity.transform.position + vMove;

            // Spawn position 1 sets the left bound and the last room's spawn position sets the
            // right bound.
            Vector3 vMinPos = GameStageManager.Get.RoomMng.GetSpawnPosition(1).transform.position;
            Vector3 vMaxPos = GameStageManager.Get.RoomMng.GetSpawnPosition(GameStageManager.Get.RoomMng.GetRoomCount()).transform.position;

            // Only the direction flips here; vNext was worked out with the old direction and is
            // still applied, so the pet can pass a bound by one frame's step before it turns back.
            if (Dir.x == -1f && vNext.x < vMinPos.x) Dir.x = 1f;
            else if (Dir.x == 1f && vNext.x > vMaxPos.x) Dir.x = -1f;
            

            entity.transform.rotation = Quaternion.LookRotation(Dir);
            entity.transform.position = vNext;

            //이동중에 다시한번 타겟을 찾고 적이 있으면.. 타겟팅
            entity.FindTarget();
            // Once a target is found, the next Update takes the chase branch.
            if (null != entity.Target_Object)
            {
                Target_Position = entity.Target_Object.transform.position + (entity.Target_Object.transform.forward * entity.Attribute_Pet.Attack_Range);
            }
        }

        //그라운드에 붙임.
        Vector3 vCurrent = entity.transform.position;
        // Each frame ends by setting y to the ground height under the pet, whichever branch moved
        // it.
        float fGround = Global.GetGround(vCurrent);
        vCurrent.y = fGround;
        entity.transform.position = vCurrent;        
    }
    
    /// <summary>
    /// 상태 종료
    /// </summary>
    /// <param name="entity"></param>
    public override void Exit(PetActor entity)
    {
    
    }

    /// <summary>
    /// 상태 변경
    /// </summary>
    /// <param name="entity"></param>
    public override void UpdateState(PetActor entity)
    {
        if (null != entity.Target_Object)
        {
            entity.ChangeState(eState.ATTACK);
        }
        else
        {
            entity.ChangeState(eState.STAND);
        }
    }

    #endregion

}//end StatePetMove 
