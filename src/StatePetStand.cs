using UnityEngine;

/// <summary>
/// 펫 대기
/// </summary>
public class StatePetStand : FSMState<PetActor>
{
    /// <summary>
    /// 상태 진입
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="arg"></param>
    public override void Enter(PetActor entity, int arg)
    {
        // arg is in milliseconds, so 500 waits 0.5 seconds; 0 falls back to 0.2 seconds.
        if (arg != 0) NextStateTime = (float)arg / 1000f;
        else NextStateTime = 0.2f;

        NextStateDeltaTime = 0f;
        entity.ChangeAnimation(PetActor.Pet_State.STAND);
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
    }

    /// <summary>
    /// 상태 변경
    /// </summary>
    /// <param name="entity"></param>
    public override void UpdateState(PetActor entity)
    {
        // The target is found before MOVE so that Move.Enter can choose between chasing and
        // wandering.
        entity.FindTarget();
        entity.ChangeState(eState.MOVE);
    }

}//end StatePetStand 
