/*
 * Closes the lobby reward panel, either plainly on click or through the equip button, which also
 * closes the weapon refine new-task and may open the rune holder.
 */
using UnityEngine;

public class URewardLobby : MonoBehaviour 
{
	/// <summary>
	/// Called by NGUI when this object is clicked; it hides the panel only when a lobby scene
	/// exists, but closes the popup in every case.
	/// </summary>
	void OnClick () 
    {
        SceneLobby pScene = Global.GetLobbyScene();
        if (null != pScene)
        {
            Global.SetUIActive(pScene.RewardPanel, false);
        }
       
        //弹窗管理
        PopupManager.Get.OnClose();


    }

    public void OnEquipClick()
    {
        
        SceneLobby pScene = Global.GetLobbyScene();
        if (null != pScene)
        {
            Global.SetUIActive(pScene.RewardPanel, false);
            Global.Reward.OnEquipClick();
        }
       
        //弹窗管理
        PopupManager.Get.OnClose();
        NewTask mgr = Global.GetNewTask();
        mgr.closeNewTask(NewTask.NT_ID_WEAPON_REFINE,0);
        bool isDel3Ball = false;

        SceneLobby lobbyScene = Global.GetLobbyScene();

        if (lobbyScene != null)
        {
            // isDel3Ball stays false, so the rune holder opens only when the next level,
            // getCurStage plus 1, equals the weapon refine level and its saved shown flag is
            // false; getCurStage returning 4 gives level 5.
            int level = Global.getCurStage() + 1;
            Debug.Log("curLevel===========" + level);
            bool newShowed = GameDataSerializeManager.GetBool(NewTask.NT_IDSV_WEAPON_REFINE, false);
            if (isDel3Ball || ((level == NewTask.NT_IDLEVEL_WEAPON_REFINE) && (newShowed == false)))
            {
                lobbyScene.OpenRuneHold();
            }
        }
    }

    
}
