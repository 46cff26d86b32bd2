/*
 * Drives a door-and-lamp actor. Start builds the four-state machine and enters IDLE, and Update
 * advances it each frame. The door callbacks set the Animator's Knock and Open flags and put the
 * optional Lamp back to idle or into knocking.
 */
using UnityEngine;

public class RoomActor : GameActor
{
    public LampActor Lamp { get; set; }

    void Start()
    {
        Anim = GetComponent<Animator>();
        
        InitializeFSM();

        ChangeState(eState.IDLE);
    }

    override protected void Update()
    {
        FSM.Update();
    }

    public override void InitializeFSM()
    {
        FSM.Unregister();

        FSM.SetOwner(this);
        FSM.Configure(new RoomStateIdle(), eState.IDLE);
        FSM.Configure(new RoomStateKnock(), eState.KNOCK);
        FSM.Configure(new RoomStateOpen(), eState.OPEN);
        FSM.Configure(new RoomStateClose(), eState.CLOSE);
	}
    public override void OnOpenDoor(bool auto_close)
    {
        // Returns early when the door is already open, leaving Knock and the lamp untouched.
        if (Anim.GetBool("Open"))
            return;

        Anim.SetBool("Knock", false);
        Anim.SetBool("Open", true);
        if (Lamp != null)
            Lamp.OnIdle();
    }
    public override void OnCloseDoor()
    {
        Anim.SetBool("Knock", false);
        Anim.SetBool("Open", false);
        if (Lamp != null)
            Lamp.OnIdle();
    }
    public override void OnKnock()
    {
        Anim.SetBool("Knock", true);
        if (Lamp != null)
            Lamp.OnKnock();
    }
}
