/*
 * A hold-to-move button. NGUI's OnPress sets bPressed and swaps the icon to a "_Neon" variant
 * while the button is held. Each frame while held, Update moves the player left or right by Speed
 * * smoothDeltaTime, clamps it between two markers under the main camera, then pans the camera by
 * that step divided by the player's move rate. Releasing restores the original sprite and makes
 * the player stand.
 */
using UnityEngine;

public class UMoveButton : MonoBehaviour {
    bool bPressed = false;
    public float Speed = 3f;
    public bool bLeft = true;       // 왼쪽 여부

    /// <summary>
    /// The original sprite name is captured in Start; the pressed look is this name plus "_Neon".
    /// </summary>
    string Sprite_Name = string.Empty;

	// Use this for initialization
	void Start () {
        UISprite icon = GetComponentInChildren<UISprite>();
        if(null != icon)
        {
            Sprite_Name = icon.spriteName;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (bPressed)
        {            
            // Movement is skipped when there is no stage manager, the game is over, no player
            // exists, or MoveSkip is set, which OnPause in UPause does.
            if (null == GameStageManager.Get)
                return;

            if (GameStageManager.Get.gameOver == true)
                return;
            
            PlayerActor player = Global.PlayerActor();

            if (null == player)
                return;

            if (player.MoveSkip)
                return;

            if (bLeft)            
                player.GetAnim().SetFloat("Dir", -1);              
             else            
                player.GetAnim().SetFloat("Dir", 1);
            

            player.SetAni(PlayerActor.State.MOVE);

            // 이동
            float delta = Time.smoothDeltaTime;
                        
            Vector3 before_pos = player.transform.position;
            Vector3 newPos = player.transform.position;
            if (bLeft)
                newPos.x = player.transform.position.x - Speed * delta;
            else
                newPos.x = player.transform.position.x + Speed * delta;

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

                // The camera follows the clamped step, so it stops when the player stops at a
                // marker. For example, a 0.2 step with move rate 0.5 pans 0.4.
                float move_distance = (player.transform.position.x - before_pos.x) / player.GetMoveRate();
                cam_next_pos.x += move_distance;

                if (cam_next_pos.x < move_cam.FirstPosition.x)
                    cam_next_pos.x = move_cam.FirstPosition.x;
                else if (cam_next_pos.x > move_cam.LastPosition.x)
                    cam_next_pos.x = move_cam.LastPosition.x;

                Camera.main.transform.position = cam_next_pos;
            }
        }
	}

    void OnPress(bool isPressed)
    {
        bPressed = isPressed;

        UISprite icon = GetComponentInChildren<UISprite>();


        // On release, with a player present, restores the original icon and stands the player;
        // pressing only swaps in the neon icon.
        if (!bPressed)
        {
            PlayerActor player = Global.PlayerActor();

            if (null == player)
                return;
            if (null != icon && !icon.spriteName.Equals(Sprite_Name))
                icon.spriteName = Sprite_Name;            
            player.Stand();
        }
        else
        {
            string spriteName_neon = Sprite_Name + "_Neon";

            if (null != icon && !icon.spriteName.Equals(spriteName_neon))
                icon.spriteName = spriteName_neon;            
        }        
    }
}
