/*
 * Shows one friend row in the heart-gift list: a name, an image that may still be downloading, and
 * a send-heart button. Awake binds child widgets by object name and keeps the texture's starting
 * image as a placeholder. ChangeInfo then binds a ClientFriendData, and Update polls until that
 * friend's download completes and swaps the image in. RefreshButton decides whether the send
 * button is visible, and a send goes out only after the user confirms in the shared message box.
 */
using UnityEngine;

public class UHeartGiftFriendItem : MonoBehaviour
{
    public GameObject SendHeartButtonObject;

    // 현재 변경된 정보.
    private ClientFriendData CurrentFriendData = null;

    private EndTimeUtil EndTime = new EndTimeUtil();

    private UILabel UserName;
    private UILabel MassegeButtonLabel;
    
    // 카카오 이미지
    private UITexture KakaoImage;
    private Texture KakaoNoneImage;
    /// <summary>
    /// True once the downloaded image has been applied for CurrentFriendData, which stops Update
    /// from polling.
    /// </summary>
    private bool bCompleteKakaoImage = false;

    //=========================================================================================
    private void Awake()
    {
        Init();
    }

    //=========================================================================================
    private void Start()
    {
    }

    //=========================================================================================
    private void OnDisable()
    {
        // Cleared so the next Update checks the download again after the row is re-enabled; an
        // already finished image is simply assigned again.
        bCompleteKakaoImage = false;
    }

    //=========================================================================================
    private void Update()
    {
        // Polls only while a friend is bound and its image is not yet applied; the first frame
        // IsImageDownloadComplete returns true copies the texture and ends polling.
        if( CurrentFriendData != null && bCompleteKakaoImage == false )
        {
            if( CurrentFriendData.IsImageDownloadComplete() == true )
            {
                KakaoImage.mainTexture = CurrentFriendData.KakaoImage;
                bCompleteKakaoImage = true;
            }
        }
    }

    //=========================================================================================
    public void ChangeInfo(ClientFriendData data)
    {
        // A null friend leaves the previous binding and visuals untouched.
        if (data == null)
            return;

        CurrentFriendData = data;

        if(UserName != null)
        {
            UserName.text = CurrentFriendData.szName;
        }

        // If the image is not ready, the placeholder captured in Init is shown and Update swaps in
        // the real image later.
        if (CurrentFriendData.IsImageDownloadComplete() == true)
        {
            bCompleteKakaoImage = true;
            KakaoImage.mainTexture = CurrentFriendData.KakaoImage;
        }
        else
        {
            bCompleteKakaoImage = false;
            KakaoImage.mainTexture = KakaoNoneImage;
        }

        RefreshButton();
    }

    //=========================================================================================
    private void Init()
    {
        // Lookups include inactive children (the true argument), and fields are bound by
        // GameObject name, so a renamed child leaves its field null.
        UILabel[] UILabelList = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < UILabelList.Length; i++)
        {
            switch (UILabelList[i].name)
            {
                case "SendButtonLabel":
                    UILabelList[i].text = Global.GetUITableString(Type_UIText.HEARTSEND_BUTTON_02);
                    break;
                case "UserName":
                    UserName = UILabelList[i];
                    break;
                case "MassegeButtonLabel":
                    MassegeButtonLabel = UILabelList[i];
                    break;
            }
        }

        UITexture[] UITextureList = GetComponentsInChildren<UITexture>(true);
        for (int i = 0; i < UITextureList.Length; i++)
        {
            switch (UITextureList[i].name)
            {
                case "KakaoImage":
                    KakaoImage = UITextureList[i];
                    break;
            }
        }

        if (KakaoImage != null)
        {
            // Whatever texture the prefab assigns at start becomes the placeholder shown while a
            // friend's image downloads.
            KakaoNoneImage = KakaoImage.mainTexture;
        }

        NGUITools.SetActive(SendHeartButtonObject, false);
    }

    //=========================================================================================
    public void OnUserInfoButton()
    {
        if (CurrentFriendData != null)
        {
            GameNetSendWrapperManager.Get.SendUserDetail(CurrentFriendData.FriendID);
        }
    }

    //=========================================================================================
    public void OnHeartSend()
    {
        if(CurrentFriendData != null)
        {
            // The localized confirmation text takes the friend's name as its {0} argument.
            string Desc = string.Format(Global.GetUITableString(Type_UIText.HEARTSEND_TEXT_02), CurrentFriendData.szName);
            UCommonMessageBoxTypeA.Get.SendMsg(Desc, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnResultHeartSend);
        }
    }

    //=========================================================================================
    private void OnResultHeartSend(bool result)
    {
        if(result == true)
        {
            // CurrentFriendData is read again when the answer arrives, so if the row was rebound
            // while the box was open, the heart goes to the newly bound friend.
            if(CurrentFriendData != null)
            {
                GameNetSendWrapperManager.Get.SendHeart(CurrentFriendData.FriendID);
            }
        }
    }

    //=========================================================================================
    public void RefreshButton()
    {
        // The button shows only when hearts are globally enabled, a friend is bound, messages to
        // that friend are not blocked, the device is supported, and the wait between HeartSentTime
        // and HeartNextTime has passed. With hearts enabled but no friend bound, the button keeps
        // its current state.
        if (Global.HeartEnable == true)
        {
            if (CurrentFriendData != null)
            {
                if (CurrentFriendData.bKakaoMessageBlocked == true || CurrentFriendData.bSupportedDevice == false)
                {
                    NGUITools.SetActive(SendHeartButtonObject, false);
                    return;
                }

                EndTime.SetLeftSecond(CurrentFriendData.HeartSentTime, CurrentFriendData.HeartNextTime);
                if (EndTime.IsOverEndTime() == true)
                {
                    NGUITools.SetActive(SendHeartButtonObject, true);
                }
                else
                {
                    NGUITools.SetActive(SendHeartButtonObject, false);
                }
            }
        }
        else
        {
            NGUITools.SetActive(SendHeartButtonObject, false);
        }
    }
}
