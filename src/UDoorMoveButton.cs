/*
 * Polls each frame until the stage's room manager exists, then acts only once. If the room count
 * is 3, it disables every child button's collider and hides every child sprite.
 */
using UnityEngine;

public class UDoorMoveButton : MonoBehaviour 
{
	bool bInit = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if( bInit == true ) return;
		if( null != GameStageManager.Get.RoomMng )
		{
			bInit = true;

			if(GameStageManager.Get.RoomMng.GetRoomCount() == 3)
			{
				UIButton[] uiButton = this.GetComponentsInChildren<UIButton>();
				foreach(UIButton uiBtn in uiButton)
				{
					uiBtn.collider.enabled = false;
				}
				UISprite[] uiSp = this.GetComponentsInChildren<UISprite>();
				foreach(UISprite uiSpr in uiSp)
				{
					uiSpr.enabled = false;
				}
			}
		}
	}
}
