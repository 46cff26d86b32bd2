/*
 * Lowers the actor straight down to the ground height under the Landing animation with head
 * colliders disabled, then switches to RUN. Exit hides every HidePart mesh.
 */
using UnityEngine;

public class StateLanding : FSMState<GameActor>
{
	private	float			ground;
	private	float			speed;
	
	public StateLanding()
	{
	}
	
	public override void Enter(GameActor entity, int arg)
	{
		entity.ChangeAni(eMecanimState.Landing);
		
		// 머리는 충돌시키지 않음
		ActorPart[] vParts					= entity.GetComponentsInChildren<ActorPart>();
		
		foreach(ActorPart vPart in vParts)
		{
			if (vPart.bHead)
				vPart.SetColliderEnable(false);
		}
		
		
		ground								= Global.GetGround(entity.transform.position);
		// Speed is chosen so the descent takes about 0.3 seconds. Starting 1.5 units above ground
		// gives 5 units per second.
		speed								= Mathf.Abs((entity.transform.position.y - ground) / 0.3f);
	}
	
	public override void Update(GameActor entity)
	{
		if (null != entity.GetAnim())
			entity.GetAnim().speed	= 1f;
		
		entity.transform.position	+= new Vector3(0, -1, 0) * Time.deltaTime * speed;
		
		// The position is clamped to ground so that a frame which overshoots does not leave the
		// actor below it.
		if (entity.transform.position.y <= ground)
		{
			Vector3			vPos				= entity.transform.position;
			
			vPos.y								= ground;
			
			entity.transform.position			= vPos;
			
			
			UpdateState(entity);
		}
	}
	
	public override void Exit(GameActor entity)
	{
		// 등장에서 숨기지 않았던 Part 숨김
		HidePart[] vParts				= entity.GetComponentsInChildren<HidePart>();
		
		foreach(HidePart vPart in vParts)
		{
			vPart.SetMeshRender(false);
		}
	}

	public override void UpdateState(GameActor entity)
	{
		entity.ChangeState(eState.RUN);
	}
}
