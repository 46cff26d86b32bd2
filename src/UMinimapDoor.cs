/*
 * Forwards a minimap door selection to GameStageManager with this door's DoorIndex.
 */
using UnityEngine;

public class UMinimapDoor : MonoBehaviour {

    public int DoorIndex;
	
	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnSelectMinimapDoor()
    {
        GameStageManager.Get.OnMiniMapSelectMoveRoom(DoorIndex);
    }
}
