/*
 * Handles the boast popup: it asks for confirmation using the friend's name, sends a proud request
 * for that friend on OK, and returns to the lobby load scene on cancel or from the cancel button.
 */
using UnityEngine;
using Protocol;

public class UBoastBtnEvent : MonoBehaviour {

    public string BoastFriend_ID { get; set; }

    public void BoastKakaoMsg()
    {
        // Does nothing when BoastFriend_ID matches no friend or no game scene exists.
        ClientFriendData friend_data = Global.PlayerInfo.GetClientFriendData(BoastFriend_ID);
        if (null != friend_data)
        {
            SceneGame scene_game = Global.GetSceneGame();
            if (null != scene_game)
            {
                string msg = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_174), friend_data.szName);
                scene_game.OnKakaoMessageBox(msg, new SceneGame.Button_OK(this.KakaoMsgSendOK), new SceneGame.Button_Cancel(this.KakaoMsgSendCancel));
            }
        }     
    }

    private void KakaoMsgSendOK()
    {
        REQ_Proud req = new REQ_Proud();
        // The request carries BoastFriend_ID as it is at the moment OK is pressed.
        req.HelloGhostID = this.BoastFriend_ID;
        NetSendManager.Get.Send_Proud(req);
    }

    private void KakaoMsgSendCancel()
    {
        GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);
    }

    private void ResutBoastMessageBox(bool resutl)
    {
        GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);
    }

    public void BoastCancleBtn()
    {
        GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);
    }
}
