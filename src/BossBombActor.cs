/*
 * Runs a timed bomb enemy: Init builds the state machine, rolls its stats from the NPC tables and
 * starts it in SPAWN, and Update drives the states and counts down a fuse. The fuse length in
 * seconds is Max_HP, so HP and time share one value. When the fuse runs out, or once an explosion
 * state is entered, the countdown stops.
 */
using UnityEngine;

public class BossBombActor : GameActor
{
	private UILabel Time_Label;
	public float Bomb_Radius = 8.0f;
	
	public BossBombActor() {}
	/// <summary>
	/// Unregister clears any earlier setup before SetOwner and the state mapping, so calling this
	/// again on a reused actor rebuilds the table; DISAPPEAR is served by the explosion state.
	/// </summary>
	public override void InitializeFSM()
	{
		FSM.Unregister ();
		FSM.SetOwner (this);
		FSM.Configure (new StateAppear (), (int)eState.APPEAR);
		FSM.Configure (new StateKnock (), (int)eState.KNOCK);		
		FSM.Configure (new StateSpawn (), (int)eState.SPAWN);
		FSM.Configure (new StateBombMove (), (int)eState.MOVE);
		FSM.Configure (new StateExplosion (), (int)eState.DISAPPEAR);
		FSM.Configure (new StateBombHit (), (int)eState.HIT);		
		FSM.Configure (new StateNothing (), (int)eState.NONE);		
		FSM.Configure (new StateStay (), (int)eState.STAY);		
		FSM.Configure (new StateTemptation (), (int)eState.TEMPTATION);
	}
	
	public override void Init ()
	{
		InitializeFSM ();
		
		Anim = gameObject.GetComponent<Animator> ();
		
		// Speed is a random roll in the table's range, then raised by the artifact bonus computed
		// for that roll.
		Move_Speed = Random.Range (AttributeNpc.Move_Speed_Min, AttributeNpc.Move_Speed_Max);
		transform.localScale = new Vector3 (AttributeNpc.prefab_Scale, AttributeNpc.prefab_Scale, AttributeNpc.prefab_Scale);
		float value = PlayerArtifact.GetValue (Type_Entity.None, Type_Artifact_SkillFactor.MoveSpeed, Move_Speed);
		Move_Speed += value;
		
		bFast = false;
		end = false;
		IsEditorMode = false;
		
		// Max_HP doubles as the fuse length in seconds read by Update, e.g. MaxHP 8 plus
		// HP_Add_Value 2 gives a 10 second fuse.
		Max_HP = AttributeNpc.MaxHP + SpawnData.HP_Add_Value; 
		
		CurrentHP = Max_HP;
		
		IsTransparentAttack = true;
		if( null != Anim )
		{
			Anim_Speed = Anim.speed;
		}
		
		GameObject obj = Global.GetChild(this.gameObject, "Bomb_Time");
		if( null != obj )
		{
			Time_Label = obj.GetComponent<UILabel>();
		}
		
		Appear_Time = 0;
		SkipHitTime = 0;
		bSkipFSM = false;
		// Init ends by entering SPAWN with the approach time, after all fields above are ready.
		ChangeState (eState.SPAWN, (int)SpawnData.Approach_Time);
		
	}
	
	//GameActor Overrides
	void Start()
	{
	}
	
	protected override void Update()
	{
		// The state machine is frozen in editor mode or while the animation is stopped; the timers
		// below still run.
		if( IsEditorMode == false && bStopAni == false)
		{
			FSM.Update ();
		}
		
		// When a slow expires, animation speed returns to the value saved in Init and move speed
		// is rerolled from the table range, without the artifact bonus.
		if( slow_end_time != 0 && slow_end_time <= Time.time )
		{
			Anim.speed = (float)Anim_Speed;
			slow_end_time = 0;	
			Move_Speed = Random.Range (AttributeNpc.Move_Speed_Min, AttributeNpc.Move_Speed_Max);
			
			if( Slow_Effect != null )
			{
				Slow_Effect.transform.parent = GameParticleManager.Get.gameObject.transform;
	
				GameParticleManager.Get.Despawner(Slow_Effect);
				Slow_Effect = null;
			}
		}
		
		
		
		if( StopEndTime != 0 && StopEndTime <= Time.time )
		{
			StopEndTime = 0;
			PlayAnimation();
		}
		

		
		if( TransparentActor )
		{
			UpdateTransparent();
		}
		
		// Appear_Time stays 0 until something sets it; while it is 0 the fuse is not running.
		if( Appear_Time == 0 )
			return;
		
		if( GetCurrentState() == eState.DISAPPEAR )
			return;
		
		float Sec = Time.time - Appear_Time;
		
		if( Time_Label != null )
		{
			// Shows whole seconds left, truncated: with Max_HP 10 and 3.4 seconds elapsed the
			// label reads 6.
			Time_Label.text = ((int)(Max_HP - Sec)).ToString();
		}
		
		// Past the fuse length the bomb switches to DISAPPEAR, and the check above stops later
		// frames from re-entering it.
		if( Sec > Max_HP )
		{
			ChangeState( eState.DISAPPEAR, 0 );		
		}
	}
	
	public override void SetMeshRenderEnable( bool render )
	{
		base.SetMeshRenderEnable( render );
		
		if( Time_Label != null )
		{
			// The countdown label is hidden and shown together with the mesh.
			Time_Label.gameObject.SetActive(render);
		}
	}
	

	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
		// Editor-only view of Bomb_Radius.
		Gizmos.DrawWireSphere( transform.position, Bomb_Radius );		
	}
	
	/// <summary>
	/// Unless dead or shielded, any damage switches to HIT with 300 as the state argument; the
	/// amount does not change CurrentHP here.
	/// </summary>
	public override void OnDamage (float Dmg, Vector3 dmgPos, bool bHead=false)
	{
		if( GetCurrentState() == eState.DIE )
			return;
		
		if( Is_Shield == true )
			return;
		
		ChangeState (eState.HIT, 300);
	}
}
