/*
 * Walks the actor along x and switches to DISAPPEARGOOD once it is more than 4 units past either
 * camera end.
 */
using UnityEngine;

public class StateMoveInGround : FSMState<GameActor>
{
	private Vector3		dir;
	private float		move_speed = 1.5f;
	
	public StateMoveInGround()
	{
	}
	
	public override void Enter(GameActor entity, int arg)
	{
		MoveCamera		vCam			= Camera.main.GetComponent<MoveCamera>();
		
		float			vFirstDist		= Mathf.Abs(Vector3.Distance(vCam.FirstPosition,entity.transform.position));
		float			vLastDist		= Mathf.Abs(Vector3.Distance(vCam.LastPosition,	entity.transform.position));
		
		// The actor heads toward the nearer camera end. Closer to FirstPosition gives -x;
		// otherwise, ties included, it gives +x.
		if (vFirstDist < vLastDist)
			dir							= new Vector3(-1, 0, 0);
		else
			dir							= new Vector3(1, 0, 0);
		
		Animator		vAnim			= entity.GetAnim();
		
		entity.ChangeAni(eMecanimState.Move);
		// The animator's Dir float receives the same -1 or 1 used for movement.
		vAnim.SetFloat("Dir", dir.x);
	}
	
	public override void Update(GameActor entity)
	{
		// move_speed is in units per second, so 1.5 covers 1.5 units each second.
		Vector3 t						= move_speed * dir * Time.deltaTime;
		entity.transform.position		+= t;
		
		MoveCamera		vCam			= Camera.main.GetComponent<MoveCamera>();

		if (null == vCam)
			return;
		
		if (entity.transform.position.x < vCam.FirstPosition.x - 4 ||
		    entity.transform.position.x > vCam.LastPosition.x + 4)
			UpdateState(entity);
	}
	
	public override void Exit(GameActor entity)
	{
	}

	public override void UpdateState(GameActor entity)
	{
		entity.ChangeState(eState.DISAPPEARGOOD);
	}
}
