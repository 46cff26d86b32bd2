/*
 * Shows one friend's name and picture in a help row and sends the help and profile requests for
 * that friend. ChangeInfo binds a ClientFriendData and shows either the downloaded texture or the
 * placeholder that Init captured. While the download is pending, Update polls each frame and swaps
 * in the texture once, guarded by bCompleteKakaoImage. OnHelpSend asks for confirmation through a
 * message box, and OnResultHelpSend sends the stage unlock request only on a confirmed answer.
 */
using UnityEngine;

public class UHelpFriendItem : MonoBehaviour
{

    private ClientFriendData CurrentFriendData = null;

    public GameObject SendHelpButtonObject;

    private UILabel UserName;
    private UITexture KakaoImage;

    /// <summary>
    /// The texture the KakaoImage widget had at Init, kept as the placeholder while a friend's
    /// picture is still downloading.
    /// </summary>
    private Texture KakaoNoneImage;
    private bool bCompleteKakaoImage = false;

    // Use this for initialization
    void Awake()
    {
        Init();
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Clearing the flag makes a re-enabled row check the download again in Update.
    /// </summary>
    private void OnDisable()
    {
        bCompleteKakaoImage = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (CurrentFriendData != null)
        {
            if (!bCompleteKakaoImage)
            {
                if (CurrentFriendData.IsImageDownloadComplete())
                {
                    KakaoImage.mainTexture = CurrentFriendData.KakaoImage;
                    bCompleteKakaoImage = true;
                }
            }
        }
	}

    /// <summary>
    /// Null data leaves the row showing its previous friend.
    /// </summary>
    public void ChangeInfo(ClientFriendData data)
    {
        if (data == null)
        {
            return;
        }

        CurrentFriendData = data;

        if(UserName != null)
        {
            UserName.text = CurrentFriendData.szName;
        }
        
        if (CurrentFriendData.IsImageDownloadComplete())
        {
            bCompleteKakaoImage = true;
            KakaoImage.mainTexture = CurrentFriendData.KakaoImage;
        }
        else
        {
            bCompleteKakaoImage = false;
            KakaoImage.mainTexture = KakaoNoneImage;
        }

        // 도움 요청 중인지 
        if (Global.PlayerInfo.ReqFriends != null)
        {
            // The send button is shown only when the friend's ID is absent from ReqFriends; a null
            // ReqFriends leaves the button as it was.
            int CountIndex = Global.PlayerInfo.ReqFriends.FindIndex(d => d == CurrentFriendData.FriendID);

            if (CountIndex == -1)
            {
                NGUITools.SetActive(SendHelpButtonObject, true);
            }
            else
            {
                NGUITools.SetActive(SendHelpButtonObject, false);
            }
        }
    }

	/// <summary>
	/// Finds child widgets by object name, including inactive ones; a child whose name matches no
	/// case is left untouched.
	/// </summary>
	private void Init()
	{
		UILabel[] LabelArray = this.GetComponentsInChildren<UILabel>(true);
		for ( int i = 0 ; i < LabelArray.Length ; i++ )
		{
			switch ( LabelArray[i].name )
			{
				case "SendButtonLabel" :
					LabelArray[i].text = Global.GetUITableString( Type_UIText.UI_TEXT_20 );
					break;
                case "UserName":
                    UserName = LabelArray[i];
                    break;
			}
		}

        UITexture[] Imagearray = this.GetComponentsInChildren<UITexture>(true);
        for (int i = 0; i < Imagearray.Length; i++)
        {
            switch (Imagearray[i].name)
            {
                case "KakaoImage":
                    KakaoImage = Imagearray[i];
                    break;
                    
            }
        }

        if(KakaoImage != null)
        {
            KakaoNoneImage = KakaoImage.mainTexture;
        }
	}

    public void OnUserInfoButton()
    {
        if (CurrentFriendData != null)
        {
            GameNetSendWrapperManager.Get.SendUserDetail(CurrentFriendData.FriendID);
        }
    }

	public void OnHelpSend()
	{
        if (CurrentFriendData != null)
        {
            string szMessage = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_21), CurrentFriendData.szName);
			UCommonMessageBoxTypeA.Get.SendMsg( szMessage, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnResultHelpSend );
        }
	}

	/// <summary>
	/// Runs only on a confirmed answer and sends the current stage together with this row's friend.
	/// </summary>
	private void OnResultHelpSend(bool result)
	{
		if ( result && CurrentFriendData!=null)
		{
			GameNetSendWrapperManager.Get.SendStageUnLock( (int)Type_UnLockType.LockHelp, Global.PlayerInfo.CurrentStageID, CurrentFriendData.FriendID );
		}
	}
}
