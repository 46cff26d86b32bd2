/*
 * Turns left, right and idle button events into player movement. ToLeft and ToRight set a state
 * that Update replays every frame as a held move press; PlayerIdle clears it and sends a single
 * move-up. State 0 is idle, 1 is left and 2 is right.
 */
using UnityEngine;

public class UGameMoveTouch : MonoBehaviour
{
	int state = 0;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
    {
        if( state == 1 )
        {
            PlayerActor Player = Global.PlayerActor();
            Player.BottonMovePress("LeftMove");
        }
        else if( state == 2 )
        {
            PlayerActor Player = Global.PlayerActor();
            Player.BottonMovePress("rightMove");
        }


	}

    public void ToLeft()
    {
        state = 1;
    }

    public void PlayerIdle()
    {
        state = 0;

        PlayerActor Player = Global.PlayerActor();
        Player.BottonMoveUp("nomove");

        
    }

    public void ToRight()
    {
        state = 2;
    }

}
