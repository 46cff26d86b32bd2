/*
 * Shows one pooled entry in the invite list: the friend's name, an avatar that appears once its
 * download completes, and a send button. Awake caches the child widgets and hides the button.
 * ChangeInfo binds a friend and decides whether the button shows. Pressing the button asks for
 * confirmation, then sends an invite for the bound friend's ID.
 */
using UnityEngine;

public class UFriendInviteItem : MonoBehaviour
{
	public GameObject SendHeartButtonObject		= null;
	
	private ClientFriendData CurrentFriendData	= null;
	
	private UILabel UserName					= null;
	private UITexture KakaoImage				= null;
	private Texture KakaoNoneImage				= null;
	
	private bool bCompleteKakaoImage			= false;
	
	private EndTimeUtil EndTime					= new EndTimeUtil();
	
	void Awake()
	{
		Init();
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	void OnDisable()
	{
		bCompleteKakaoImage = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(CurrentFriendData != null)
		{
			if(bCompleteKakaoImage == false && CurrentFriendData.IsImageDownloadComplete())
			{
				KakaoImage.mainTexture = CurrentFriendData.KakaoImage;
				bCompleteKakaoImage = true;
			}
		}
	}

	public void ChangeInfo(ClientFriendData data)
	{
		// A null friend is ignored, so the previously bound friend stays shown.
		if(data == null)
		{
			return;
		}
		
		CurrentFriendData = data;
		
		if(UserName != null)
		{
			UserName.text = CurrentFriendData.szName;
		}

		if(CurrentFriendData.IsImageDownloadComplete())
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
	
	private void Init()
	{
		UILabel[] labelList	= GetComponentsInChildren<UILabel>(true);
		for(int i = 0; i < labelList.Length; ++i)
		{
			switch(labelList[i].name)
			{
			case "SendButtonLabel":
				labelList[i].text = Global.GetUITableString(Type_UIText.INVITE_BUTTON_02);
				break;

			case "UserName":			UserName = labelList[i];			break;
			
			}
		}
		
		UITexture[] texList	= GetComponentsInChildren<UITexture>(true);
		for(int i = 0; i < texList.Length; ++i)
		{
			switch(texList[i].name)
			{
			case "KakaoImage":
				KakaoImage = texList[i];
				break;
			}
		}
		
		if(KakaoImage != null)
		{
			KakaoNoneImage = KakaoImage.mainTexture;
		}
		
		// The button stays hidden until ChangeInfo evaluates a friend.
		NGUITools.SetActive(SendHeartButtonObject, false);
	}
	
	public void OnUserInfoButton()
	{
	}
	
	public void OnHeartSend()
	{
		if(CurrentFriendData != null)
		{
			UCommonMessageBoxTypeA.Get.SendMsg(string.Format(Global.GetUITableString(Type_UIText.INVITE_TEXT_06),CurrentFriendData.szName), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnResultHeartSend);
		}
	}
	
	void OnResultHeartSend(bool result)
	{
		if(result == true)
		{
			// A confirmed answer sends an invite request for the bound friend's ID.
			GameNetSendWrapperManager.Get.SendInvite(CurrentFriendData.FriendID);
		}
	}
	
	public void RefreshButton()
	{
		// With no friend bound, the button keeps its current state.
		if(CurrentFriendData != null)
		{
			if(CurrentFriendData.bKakaoMessageBlocked == true)
			{
				NGUITools.SetActive(SendHeartButtonObject, false);
			}
			else if(CurrentFriendData.bSupportedDevice == false)
			{
				NGUITools.SetActive(SendHeartButtonObject, false);
			}
			else
			{
				// The button shows only when EndTimeUtil, set from InvitedTime and
				// Global.InviteDelay, reports the end time has passed.
				EndTime.SetLeftSecond(CurrentFriendData.InvitedTime, Global.InviteDelay);
				
				if(EndTime.IsOverEndTime() == true)
				{
					NGUITools.SetActive(SendHeartButtonObject, true);
				}
				else 
				{
					NGUITools.SetActive(SendHeartButtonObject, false);
				}
			}
		}
	}
}
