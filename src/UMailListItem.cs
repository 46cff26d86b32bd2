/*
 * Displays one message row in the mailbox and handles its accept, delete and sender-info buttons.
 * Awake finds the child widgets by name. ChangeInfo picks the friend layout or the operator layout
 * by whether the message has a sender id, then fills the icon and button label from the first
 * attached item. While a sender's portrait is still downloading, a placeholder is shown and Update
 * polls each frame until the image is ready. Every button handler reads the message stored by the
 * last ChangeInfo call, so ChangeInfo has to run before any of them.
 */
using UnityEngine;
using System;

public class UMailListItem : MonoBehaviour
{
    public GameObject FriendMassgeObject;
    public GameObject OperatorMassegeObject;

    private Protocol.MessageData CurrentMessaeData = null;
    private UILabel UserName;
    private UILabel MessageLabel;
    private UILabel FriendMassegeButtonLabel;
    private UILabel OperatorMassegeButtonLabel;
    private UISprite FriendMassegeItemSprite;
    private UISprite OperatorMassegeItemSprite;

    private UITexture KakaoImage;
    /// <summary>
    /// Placeholder texture, taken in Init from whatever the image widget shows before any message
    /// is applied.
    /// </summary>
    private Texture KakaoNoneImage;

    private ClientFriendData CurrentFriendData = null;
    /// <summary>
    /// False means the portrait still has to be swapped in. Update polls only while this is false
    /// and a friend is set.
    /// </summary>
    private bool bCompleteKakaoImage = false;

    void Awake()
    {
        Init();
    }
    
    void Start()
    {
        
    }

    void OnDisable()
    {
        // Clearing the flag makes Update assign the portrait again after the row is re-enabled, as
        // long as a friend is still set.
        bCompleteKakaoImage = false;
    }
    
    void Update()
    {
        if (CurrentFriendData != null)
        {
            if (bCompleteKakaoImage == false)
            {
                if (CurrentFriendData.IsImageDownloadComplete())
                {
					KakaoImage.mainTexture = CurrentFriendData.KakaoImage;
                    bCompleteKakaoImage = true;
                }
            }
        }
    }

    public void ChangeInfo(Protocol.MessageData data)
    {
        if (data == null)
            return;

        // The same reference means there is nothing to redraw, so repeated calls are cheap. A
        // different object with equal content is still redrawn.
        if (CurrentMessaeData == data)
            return;

        NGUITools.SetActive(FriendMassgeObject, false);
        NGUITools.SetActive(OperatorMassegeObject, false);

        CurrentMessaeData = data;

        // A non-empty sender id marks a friend message; an empty or null id selects the operator
        // layout.
        if(String.IsNullOrEmpty(CurrentMessaeData.FromUserID) == false)
        {
            NGUITools.SetActive(FriendMassgeObject, true);
            NGUITools.SetActive(OperatorMassegeObject, false);

            CurrentFriendData = Global.PlayerInfo.GetClientFriendAllData(CurrentMessaeData.FromUserID);

            if(CurrentFriendData != null)
            {
                Global.UISetLabelText(UserName, CurrentFriendData.szName);

                if (CurrentFriendData.IsImageDownloadComplete() == true)
                {
                    bCompleteKakaoImage = true;
					KakaoImage.mainTexture = CurrentFriendData.KakaoImage;
                }
                else
                {
                    // Leaving the flag false lets Update replace the placeholder once the download
                    // completes.
                    bCompleteKakaoImage = false;
					KakaoImage.mainTexture = KakaoNoneImage;
                }
            }
            else
            {
                // For an unknown sender the flag is set so Update does not poll, and the generic
                // name from UI_TEXT_65 is shown.
                bCompleteKakaoImage = true;
                KakaoImage.mainTexture = KakaoNoneImage;
                Global.UISetLabelText(UserName, Global.GetUITableString(Type_UIText.UI_TEXT_65));                
            }

            Global.UISetLabelText(MessageLabel, string.Empty);
        }
        else
        {
            // Clearing the friend stops Update from putting a previous sender's portrait on this
            // row.
            CurrentFriendData = null;
            NGUITools.SetActive(FriendMassgeObject, false);
            NGUITools.SetActive(OperatorMassegeObject, true);

            // MsgType is cast to int to look up its display text. A type with no row falls back to
            // POST_MESSAGE_UNKNOWN.
            DBC_Type_Message MsgText = DBC_Type_Message.GetById((int)CurrentMessaeData.MsgType);
            if (MsgText != null)
            {
                Global.UISetLabelText(MessageLabel, MsgText.Name);                
            }
            else
            {
                Global.UISetLabelText(MessageLabel, Global.GetUITableString(Type_UIText.POST_MESSAGE_UNKNOWN));
            }

        }

        // Items must hold at least one entry. Only a first item with a positive id and a positive
        // count counts as an attachment. Sprites and labels are set for both layouts, whichever
        // one is visible.
        if(CurrentMessaeData.Items[0].ItemID > 0 && CurrentMessaeData.Items[0].ItemCount > 0)
        {
            DBC_Item ItemData = DBC_Item.GetById(CurrentMessaeData.Items[0].ItemID);
            if(ItemData != null)
            {
                // Icon2 is preferred, and Icon is used only when Icon2 is empty. If the item id
                // has no table row, the previous icon stays but the button label still changes.
                if(String.IsNullOrEmpty(ItemData.Icon2) == false)
                {
                    Global.UISetSprite(FriendMassegeItemSprite, ItemData.Icon2);
                    Global.UISetSprite(OperatorMassegeItemSprite, ItemData.Icon2);
                }
                else
                {
                    Global.UISetSprite(FriendMassegeItemSprite, ItemData.Icon);
                    Global.UISetSprite(OperatorMassegeItemSprite, ItemData.Icon);
                }
            }

            Global.UISetLabelText(FriendMassegeButtonLabel, Global.GetUITableString(Type_UIText.POST_BUTTON_03));
            Global.UISetLabelText(OperatorMassegeButtonLabel, Global.GetUITableString(Type_UIText.POST_BUTTON_03));
        }
        else if(CurrentMessaeData.MsgType == (int)Protocol.Type_Message.System_KakaoInvite)
        {
            Global.UISetSprite(FriendMassegeItemSprite, string.Empty);
            Global.UISetSprite(OperatorMassegeItemSprite, string.Empty);

            Global.UISetLabelText(FriendMassegeButtonLabel, Global.GetUITableString(Type_UIText.POST_BUTTON_01));
            Global.UISetLabelText(OperatorMassegeButtonLabel, Global.GetUITableString(Type_UIText.POST_BUTTON_01));
        }
        else
        {
            Global.UISetSprite(FriendMassegeItemSprite, "Icon_sendbox_mail");
            Global.UISetSprite(OperatorMassegeItemSprite, "Icon_sendbox_mail");

            Global.UISetLabelText(FriendMassegeButtonLabel, Global.GetUITableString(Type_UIText.POST_BUTTON_04));
            Global.UISetLabelText(OperatorMassegeButtonLabel, Global.GetUITableString(Type_UIText.POST_BUTTON_04));
        }        
    }

    void Init()
    {
        // Passing true includes inactive children, so widgets under the hidden layouts are found
        // as well. Widgets are matched by exact object name, so a renamed child leaves its field
        // null.
        UILabel[] labelArray = gameObject.GetComponentsInChildren<UILabel>(true);
        foreach (UILabel label in labelArray)
        {
            switch (label.name)
            {
                case "FriendMassegeButtonLabel":
                    FriendMassegeButtonLabel = label;
                    break;

                case "OperatorMassegeButtonLabel":
                    OperatorMassegeButtonLabel = label;
                    break;

                case "MessageLabel":
                    MessageLabel = label;
                    break;

                case "UserName":
                    UserName = label;
                    break;
            }
        }

        UITexture[] Textures = gameObject.GetComponentsInChildren<UITexture>(true);
        foreach (UITexture tex in Textures)
        {
            switch(tex.name)
            {
                case "KakaoImage":
                    KakaoImage = tex;
                    break;
            }
        }

        UISprite[] spriteArray = gameObject.GetComponentsInChildren<UISprite>(true);
        foreach (UISprite sprite in spriteArray)
        {
            switch (sprite.name)
            {
                case "FriendMassegeItemSprite":
                    FriendMassegeItemSprite = sprite;
                    break;

                case "OperatorMassegeItemSprite":
                    OperatorMassegeItemSprite = sprite;
                    break;
            }
        }

        // Captured here, before any message changes the texture.
        if(KakaoImage != null)
        {
            KakaoNoneImage = KakaoImage.mainTexture;
        }

        NGUITools.SetActive(FriendMassgeObject, false);
        NGUITools.SetActive(OperatorMassegeObject, false);
    }   

     public void OnDeleteMessage()
     {
         // Shows an OK/NO confirmation; the deletion itself happens in OnMsgBoxResultDelete.
         UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.POST_TEXT_03), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnMsgBoxResultDelete);
     }

     public void OnRecvMessage()
     {
         // The accept request is sent first with false. The popup built below is shown without
         // waiting for a reply.
         GameNetSendWrapperManager.Get.SendMessageAccept(CurrentMessaeData.Id, false);

        string szMessage = string.Empty;
        if (String.IsNullOrEmpty(CurrentMessaeData.FromUserID) == false)
        {
            string OperatorText = Global.GetUITableString(Type_UIText.UI_TEXT_65);
            // This uses GetClientFriendData, while ChangeInfo uses GetClientFriendAllData. If no
            // friend is found, the generic name stays.
            ClientFriendData friend = Global.PlayerInfo.GetClientFriendData(CurrentMessaeData.FromUserID);
            if (friend != null)
            {
                OperatorText = friend.szName;
            }

            if (CurrentMessaeData.Items[0].ItemID > 0 && CurrentMessaeData.Items[0].ItemCount > 0)
            {
                DBC_Item ItemData = DBC_Item.GetById(CurrentMessaeData.Items[0].ItemID);
                if (ItemData != null)
                {
                    // Item type 9 gets its own text that takes only the sender name. Any other
                    // item uses POST_TEXT_02 with the sender, the item name and the count.
                    if (ItemData.Item_Type == 9)    //  하트 선물
                    {
                        szMessage = string.Format(Global.GetUITableString(Type_UIText.POST_MESSAGE_HEART_RECV_02), OperatorText);
                    }
                    else
                    {
                        szMessage = string.Format(Global.GetUITableString(Type_UIText.POST_TEXT_02), OperatorText, ItemData.Item_Name, CurrentMessaeData.Items[0].ItemCount);
                    }
                }
            }
            else
            {
                // Without an attachment, invites get POST_MESSAGE_RECV_05. Other messages show
                // their own text, or POST_MESSAGE_HEART_RECV_04 when that text is empty.
                if (CurrentMessaeData.MsgType == (int)Protocol.Type_Message.System_KakaoInvite)
                {
                    szMessage = string.Format(Global.GetUITableString(Type_UIText.POST_MESSAGE_RECV_05), OperatorText);
                }
                else if(String.IsNullOrEmpty(CurrentMessaeData.Message) == false)
                {
                    szMessage = CurrentMessaeData.Message;                    
                }
                else
                {
                    szMessage = Global.GetUITableString(Type_UIText.POST_MESSAGE_HEART_RECV_04);
                }
            }
        }
        else
        {
            // Operator notices leave the popup text empty, and so does an attachment whose item id
            // has no table row.
            if (CurrentMessaeData.MsgType != (int)Protocol.Type_Message.Notice)
            {
                if (CurrentMessaeData.Items[0].ItemID > 0 && CurrentMessaeData.Items[0].ItemCount > 0)
                {
                    DBC_Item ItemData = DBC_Item.GetById(CurrentMessaeData.Items[0].ItemID);
                    if (ItemData != null)
                    {
                        string OperatorText = Global.GetUITableString(Type_UIText.POST_OPERATOR_TEXT);
                        szMessage = string.Format(Global.GetUITableString(Type_UIText.POST_TEXT_02), OperatorText, ItemData.Item_Name, CurrentMessaeData.Items[0].ItemCount);
                    }
                }
                else
                {
                    if (String.IsNullOrEmpty(CurrentMessaeData.Message) == false)
                    {
                        szMessage = CurrentMessaeData.Message;                        
                    }
                    else
                    {
                        szMessage = Global.GetUITableString(Type_UIText.POST_MESSAGE_HEART_RECV_04);
                    }
                }
            }
        }

        UCommonMessageBoxTypeA.Get.SendMsg(szMessage, UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
     }

     public void OnUserInfoButton()
     {
         if(String.IsNullOrEmpty(CurrentMessaeData.FromUserID) == false)
         {
             // Only friend messages have a sender to look up; operator messages do nothing here.
             GameNetSendWrapperManager.Get.SendUserDetail(CurrentMessaeData.FromUserID);
         }
     }

     public void OnMsgBoxResultDelete(bool result)
     {
         if(result == true)
         {
             // Notices are removed only on this device. A per-user flag keyed by the id is stored
             // (Id 42 gives "noticemessage42") and the lobby drops the message. Other messages are
             // deleted on the server by sending accept with true.
             if(CurrentMessaeData.MsgType == (int)Protocol.Type_Message.Notice)
             {
                 string NoticeKey = string.Format("noticemessage{0}", CurrentMessaeData.Id);
                 GameDataSerializeManager.SetBoolUserID(NoticeKey, true);

                 SceneLobby ls = Global.GetLobbyScene();
                 if (ls != null)
                 {
                     ls.DeleteMessage(CurrentMessaeData.Id);
                 }
             }
             else
             {
                 GameNetSendWrapperManager.Get.SendMessageAccept(CurrentMessaeData.Id, true);
             }
         }
     }
}
