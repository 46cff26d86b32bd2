/*
 * Disables all part colliders and waits arg milliseconds, or proceeds at once when arg is 0. It
 * then reports the rescue, scores the NPC, shows the rescue talk with the NPC's score, and hides
 * and ends the actor.
 */
using UnityEngine;

public class StateRescue : FSMState<GameActor>
{
	public StateRescue()
	{
	}
	
	public override void Enter(GameActor entity, int arg)
	{
		if( arg != 0 )
			NextStateTime		= arg / 1000f;
		else
			NextStateTime		= 0f;
		
		NextStateDeltaTime		= 0f;

		ActorPart[] vParts	= entity.GetComponentsInChildren<ActorPart>();

		foreach(ActorPart vPart in vParts)
		{
			vPart.SetColliderEnable(false);
		}
	}

	public override void Update(GameActor entity)
	{
		// 다음 상태인지 검사
		if( IsNextState() )
		{
			UpdateState( entity );
		}
	}

	public override void Exit(GameActor entity)
	{
	}

	public override void UpdateState(GameActor entity)
	{
		GameClearManager.Get.OnRescue();

		Global.Result.ScoreNPCKill(entity.GetAttributeNpc().ID);

		GameObject vSceneObject			= GameObject.Find("SceneGame");
		
		// Without the SceneGame object or component, this returns after scoring, leaving the actor
		// visible, not ended and in this state.
		if (null == vSceneObject)
		{
			return;
		}
		
		SceneGame vScene				= vSceneObject.GetComponent<SceneGame>();
		
		if (null == vScene)
		{
			return;
		}

		vScene.SetRescueTalk(string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_207), entity.GetAttributeNpc().Score));

		entity.SetMeshRenderEnable(false);		// 화면에 그리지 않도록
		entity.SetEnd(true);					// 종료상태로 설정
		entity.ChangeState(eState.NONE);
	}

}
