/*
 * Holds the Stand animation until the actor is more than 10 units outside the camera's
 * first-to-last x span. It then moves the actor under the actor pool, releases a rescue dummy,
 * hides and ends it, and sets NONE.
 */
using UnityEngine;

public class StateMoveInAir : FSMState<GameActor>
{
	public StateMoveInAir()
	{
	}
	
	public override void Enter(GameActor entity, int arg)
	{
		entity.ChangeAni(eMecanimState.Stand);
	}
	
	public override void Update(GameActor entity)
	{
		MoveCamera vCam		= Camera.main.GetComponent<MoveCamera>();
		
		if (null == vCam)
			return;
		
		if (entity.transform.position.x < vCam.FirstPosition.x - 10 ||
			entity.transform.position.x > vCam.LastPosition.x + 10)
			UpdateState(entity);
	}
	
	public override void Exit(GameActor entity)
	{
	}
	
	public override void UpdateState(GameActor entity)
	{

		if (null != GamePoolManager.Get.GameActorPool)
		{
			entity.transform.parent			= GamePoolManager.Get.GameActorPool.transform;

			// 레스큐 관련
			RescueActor				vRescue	= entity.GetComponent<RescueActor>();

			if (null != vRescue && null != vRescue.Move_Dummy)
			{
				GamePoolManager.Get.GameItemPool.Despawn(vRescue.Move_Dummy.transform);
				vRescue.Move_Dummy			= null;	
			}
			entity.SetMeshRenderEnable(false);		// 화면에 그리지 않도록
			entity.SetEnd(true);					// 종료상태로 설정
		}
		// NONE is set even when there is no actor pool; the actor is then neither hidden nor
		// ended.
		entity.ChangeState(eState.NONE);
	}
}
