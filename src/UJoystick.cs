/*
 * Moves the player horizontally from joystick input. Joystick events set DirX, and each frame
 * Update moves the player by DirX * Speed * deltaTime, clamps it between two markers under the
 * main camera, pans the camera and sets the facing and move animation. Release sets DirX back to
 * zero, so Update then does nothing until the next move event.
 */
using UnityEngine;

public class UJoystick : MonoBehaviour {

	// Use this for initialization
    public float DirX;
    public float Speed = 3f;    // 이동 속도

	void Start () {
        DirX = 0f;
	}
	
	// Update is called once per frame
	void Update () {
        PlayerActor player = Global.PlayerActor();

        if (player.MoveSkip)
            return;

        if(0f == DirX)
            return;

        Vector3 before_pos = player.transform.position;
        Vector3 newPos = player.transform.position;
        newPos.x += DirX * Speed * Time.deltaTime;

        GameObject FirstPosition = Global.GetChild(Camera.main.gameObject, "PlayerStartPosition");
        GameObject LastPosition = Global.GetChild(Camera.main.gameObject, "PlayerEndPostion");
        
        // 좌우 이동 범위 체크
        if (newPos.x < FirstPosition.transform.position.x)
            newPos.x = FirstPosition.transform.position.x;

        else if (newPos.x > LastPosition.transform.position.x)
            newPos.x = LastPosition.transform.position.x;

        // 이동

        player.transform.position = newPos;      

        // 카메라 이동
        MoveCamera move_cam = Camera.main.gameObject.GetComponent<MoveCamera>();
        if (null != move_cam && move_cam.bInit == true)
        {
            Vector3 cam_next_pos = Camera.main.transform.position;                       
                               
            // The camera pans by the player's actual, already clamped step divided by GetMoveRate.
            // For example, a 0.3 step with rate 2 pans 0.15, and the camera is then clamped to
            // MoveCamera's own range.
            float move_distance = (player.transform.position.x - before_pos.x) / player.GetMoveRate();
            cam_next_pos.x += move_distance;

            if (cam_next_pos.x < move_cam.FirstPosition.x)
                cam_next_pos.x = move_cam.FirstPosition.x;
            else if (cam_next_pos.x > move_cam.LastPosition.x)
                cam_next_pos.x = move_cam.LastPosition.x;

            Camera.main.transform.position = cam_next_pos;
        }


        // Any positive axis faces right (1) and negative faces left (-1); zero never gets this far
        // because of the early return.
        if (DirX > 0f)             
            player.GetAnim().SetFloat("Dir", 1);              
        else 
            player.GetAnim().SetFloat("Dir", -1);
        
        player.SetAni(PlayerActor.State.MOVE);
	}

    void OnEnable()
    {
        EasyJoystick.On_JoystickMove += OnMove;
        EasyJoystick.On_JoystickMoveEnd += OnMoveEnd;
    }

    void OnMove(MovingJoystick move)
    {
        DirX = move.joystickAxis.x;
    }

    void OnMoveEnd(MovingJoystick move)
    {
        DirX = 0f;
    }

}
