/*
 * Walks the pet to a fixed spot after a win and then holds a resting pose facing -z. Enter works
 * out the spot from the room's first road position and the camera's x, and Update moves the pet
 * there on the ground until it arrives. The state has no timer and an empty UpdateState, so it
 * never leaves by itself.
 */
using UnityEngine;

/// <summary>
/// 승리 모션
/// </summary>
public class StatePetVictory : FSMState<PetActor>
{
    private Vector3 Victory_Position;           //승리 위치

    public StatePetVictory() { }

    #region ::Template Method

    /// <summary>
    /// 상태 진입
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="arg"></param>
    public override void Enter(PetActor entity, int arg)
    {
        entity.ChangeAnimation(PetActor.Pet_State.MOVE);
        
        Vector3 vPos = GameStageManager.Get.RoomMng.GetRoadPosition(1);
        // The spot is 1.5 to the right of the camera and 4 further along z than road position 1,
        // so the pet ends up in view.
        vPos.x = Camera.main.transform.position.x + 1.5f;
        vPos.z += 4f;
        Victory_Position = vPos;

        Vector3 vMoveDir = Victory_Position - entity.transform.position;
        vMoveDir.y = 0f;
        entity.transform.rotation = Quaternion.LookRotation(vMoveDir);
    }

    /// <summary>
    /// 업데이트
    /// </summary>
    /// <param name="entity"></param>
    public override void Update(PetActor entity)
    {
        // A zero Victory_Position marks arrival, so once it is reset below, every later Update
        // does nothing.
        if (Victory_Position != Vector3.zero)
        {
            Vector3 vDir = Victory_Position - entity.transform.position;
            vDir.y = 0f;

            Vector3 vMove = (entity.Attribute_Pet.RunSpeed / 1000f) * vDir.normalized * Time.smoothDeltaTime;
            vMove.y = 0f;
            // A zero step, when RunSpeed is 0 or the pet is already on the spot, also counts as
            // arrival, so the pet snaps to the spot.
            if (vMove.magnitude >= vDir.magnitude || vMove == Vector3.zero)
            {
                entity.transform.position = Victory_Position;

                // The TIRED animation is used as the resting pose at the end.
                entity.ChangeAnimation(PetActor.Pet_State.TIRED);
                Victory_Position = Vector3.zero;
                entity.transform.rotation = Quaternion.LookRotation(new Vector3(0f, 0f, -1f));
            }
            else
            {
                entity.transform.position += vMove;
            }
            
            //그라운드에 붙임.
            Vector3 vPos = entity.transform.position;
            // Only the moving frames and the arrival frame snap the pet to the ground, since
            // afterwards the guard above skips this block.
            float fGround = Global.GetGround(vPos);
            vPos.y = fGround;
            entity.transform.position = vPos;
        }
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
    }

    #endregion

}//end StatePetVictory 
