/*
 * Runs the friend detail popup. Awake caches the child labels and avatar texture and fills in the
 * button captions. SetInfo then binds a friend found by ID, fills the name, score and character
 * labels, and shows or hides the gift, tease, help and heart buttons. Update keeps checking until
 * the friend's avatar download completes and then swaps the image in. Each action button opens a
 * confirmation box. The box's callback sends the matching network request and hides the popup.
 */
using UnityEngine;
using System;

public class UFriendInfo : MonoBehaviour
{
	public GameObject GiftButtonObject			= null;
	public GameObject TeaseButtonObject			= null;
	public GameObject HelpButtonObject			= null;
	public GameObject HeartButtonObject			= null;
	
	private UILabel NameLabel					= null;
	private UILabel HighScoreLabel				= null;
	private UILabel RetentionCharLabel			= null;
	
	private ClientFriendData CurrentFriendData	= null;
	
	private UITexture KakaoImage				= null;
	/// <summary>
	/// The texture the avatar shows at Init, used as a placeholder until the download completes.
	/// </summary>
	private Texture KakaoNoneImage				= null;
	
	/// <summary>
	/// Becomes true once the downloaded avatar has been applied, which stops Update from assigning
	/// it again every frame.
	/// </summary>
	private bool bCompleteKakaoImage			= false;
	
	private bool GiftCrystal					= true;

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
		// Clearing the flag on disable makes Update apply the avatar once more after the popup is
		// re-enabled.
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
	
	public void SetInfo(Protocol.RES_UserDetail detailData)
	{
		// If no friend matches the ID, the method returns early and the labels and buttons keep
		// their previous state. CurrentFriendData is left null, which the action handlers check
		// for.
		CurrentFriendData = Global.PlayerInfo.GetClientFriendData(detailData.HelloGhostID);
		if(CurrentFriendData == null)
		{
			return;
		}
		
		GiftCrystal = detailData.GiftCrystal;
		
		Global.UISetLabelText(NameLabel, 			String.Format(Global.GetUITableString(Type_UIText.FRIENDINFO_TEXT_06), CurrentFriendData.szName));
		Global.UISetLabelText(HighScoreLabel, 		String.Format(Global.GetUITableString(Type_UIText.FRIENDINFO_TEXT_01), detailData.HighScore));
		Global.UISetLabelText(RetentionCharLabel, 	String.Format(Global.GetUITableString(Type_UIText.FRIENDINFO_TEXT_02), detailData.CharacterCount));
		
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
		
		// On a supported device, the buttons depend on which lobby panel is open. If the lobby
		// scene is missing, no button changes.
		if(CurrentFriendData.bSupportedDevice)
		{
			SceneLobby scene = Global.GetLobbyScene();
			if(scene != null)
			{
				// While the help friend list is open, only the help button can show. It shows only
				// for friends whose ID is not in ReqFriends, and it stays unchanged when
				// ReqFriends is null.
				if(NGUITools.GetActive(scene.HelpFriendListPanel))
				{
					NGUITools.SetActive(HeartButtonObject, 	false);
					NGUITools.SetActive(GiftButtonObject, 	false);
					NGUITools.SetActive(TeaseButtonObject, 	false);
				
					if(Global.PlayerInfo.ReqFriends != null)
					{
						int Find = Global.PlayerInfo.ReqFriends.FindIndex(delegate(string n) 										
			                                {									
			                                    return n == CurrentFriendData.FriendID;									
			                                });
						if(Find == -1)
						{
							NGUITools.SetActive(HelpButtonObject, true);
						}
						else
						{
							NGUITools.SetActive(HelpButtonObject, false);
						}
					}
				}
				else
				{
					NGUITools.SetActive(HelpButtonObject, false);
					
					// The gift and tease buttons share GiftEnable. The heart button follows
					// HeartEnable.
					if(Global.GiftEnable == true)
					{
						NGUITools.SetActive(GiftButtonObject, true);
						NGUITools.SetActive(TeaseButtonObject,	true);
					}
					else
					{
						NGUITools.SetActive(GiftButtonObject, false);
						NGUITools.SetActive(TeaseButtonObject,	false);
					}
					
					if(Global.HeartEnable == true)
					{
						NGUITools.SetActive(HeartButtonObject, true);
					}
					else
					{
						NGUITools.SetActive(HeartButtonObject, false);
					}
				}
			}
		}
		else
		{
			// Friends on unsupported devices get no action buttons at all.
			NGUITools.SetActive(HeartButtonObject, 	false);

			NGUITools.SetActive(GiftButtonObject, false);
			NGUITools.SetActive(TeaseButtonObject,	false);
			NGUITools.SetActive(HelpButtonObject, false);
		}
	}
	
	private void Init()
	{
		// Matches children by object name, including inactive ones. SetInfo writes to the three
		// labels cached here.
		UILabel[] labelList	= GetComponentsInChildren<UILabel>(true);
		for(int i = 0; i < labelList.Length; ++i)
		{
			switch(labelList[i].name)
			{
			case "GiftLabel":
				labelList[i].text = Global.GetUITableString(Type_UIText.FRIENDINFO_BUTTON_TEXT_01);
				break;
			case "TeaseLabel":
				labelList[i].text = Global.GetUITableString(Type_UIText.FRIENDINFO_BUTTON_TEXT_02);
				break;
			case "FriendInfoLabel":
				labelList[i].text = Global.GetUITableString(Type_UIText.FRIENDINFO_TEXT_05);
				break;
			case "HelpLabel":
				labelList[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_36);
				break;
			case "HeartLabel":
				labelList[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_230);
				break;
			case "NameLabel":
				NameLabel = labelList[i];
				break;
			case "HighScoreLabel":
				HighScoreLabel = labelList[i];
				break;
			case "RetentionCharLabel":
				RetentionCharLabel = labelList[i];
				break;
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
			// Uses whatever texture the avatar shows at Init as the placeholder.
			KakaoNoneImage = KakaoImage.mainTexture;
		}
	}
	
	public void OnGift()
	{
		if(CurrentFriendData != null)
		{
			if(CurrentFriendData.bSupportedDevice == true)
			{		
				// The lobby is found by object name. If it is missing, nothing happens and the
				// popup stays open.
				GameObject obj = GameObject.Find("SceneLobby");
				if(obj)
				{
					SceneLobby script = obj.GetComponent<SceneLobby>();
					if(script != null)
					{
						script.OnRubyGiftShopOpen(CurrentFriendData);
						NGUITools.SetActive(this.gameObject, false);
					}
				}
			}
			else
			{
				// Unsupported devices get a notice box instead of the gift shop.
				UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_114), UCommonMessageBoxTypeA.eMessageType.Message_OK);
			}
		}
	}
	
	public void OnHelp()
	{
		if(CurrentFriendData != null)
		{
				// If the friend blocks messages, a notice replaces the confirmation, so no request
				// can be sent.
				if(CurrentFriendData.bKakaoMessageBlocked == false)
				{
					string Text = String.Format(Global.GetUITableString(Type_UIText.UI_TEXT_21), CurrentFriendData.szName);
					UCommonMessageBoxTypeA.Get.SendMsg(Text, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnResultHelpSend);
				}
				else
				{
					UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_113), UCommonMessageBoxTypeA.eMessageType.Message_OK);
				}	
		}		
	}
	
	public void OnHeart()
	{
		if(CurrentFriendData != null)
		{
			if(CurrentFriendData.bKakaoMessageBlocked == false)
			{
				string Text = String.Format(Global.GetUITableString(Type_UIText.HEARTSEND_TEXT_02), CurrentFriendData.szName);
				UCommonMessageBoxTypeA.Get.SendMsg(Text, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnResultHeartSend);
			}
			else
			{
				UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_113), UCommonMessageBoxTypeA.eMessageType.Message_OK);
			}
		}		
	}
	
	void OnResultHeartSend(bool result)
	{
		if(result == true)
		{
			// The callbacks check the friend again because a later SetInfo whose lookup fails sets
			// CurrentFriendData to null.
			if(CurrentFriendData != null)
			{
				GameNetSendWrapperManager.Get.SendHeart(CurrentFriendData.FriendID);
				NGUITools.SetActive(this.gameObject, false);
			}
		}
	}
	
	void OnResultHelpSend(bool result)
	{
		if(result == true)
		{
			if(CurrentFriendData != null)
			{
				// Asks the friend to help unlock the player's current stage, and closes the popup.
				GameNetSendWrapperManager.Get.SendStageUnLock(3, Global.PlayerInfo.CurrentStageID, CurrentFriendData.FriendID);
				NGUITools.SetActive(this.gameObject, false);	
			}
		}
	}
	
	public void OnTease()
	{
		if(CurrentFriendData != null)
		{
				if(CurrentFriendData.bKakaoMessageBlocked == false)
				{
					if(CurrentFriendData != null)
					{
						string Text = String.Format(Global.GetUITableString(Type_UIText.FRIENDINFO_TEXT_03), CurrentFriendData.szName);
						UCommonMessageBoxTypeA.Get.SendMsg(Text, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnTeaseResult);
					}
					else
					{
						UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.FRIENDINFO_TEXT_04), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnTeaseResult); 
					}
				}
				else
				{
					UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_113), UCommonMessageBoxTypeA.eMessageType.Message_OK);
				}
		}
	}
	
	void OnTeaseResult(bool result)
	{
		if(result == true && CurrentFriendData != null)
		{
			// EndTimeUtil is set from the last tease time with 60. The request is sent only when
			// it reports that end time has passed.
			EndTime.SetLeftSecond(CurrentFriendData.TeaseTime, 60);
			
			if(EndTime.IsOverEndTime())
			{
				// The time is stamped before sending, so a repeat tease within the window gets the
				// UI_TEXT_112 notice.
				CurrentFriendData.TeaseTime = DateTime.Now;			
				GameNetSendWrapperManager.Get.SendRequest(CurrentFriendData.FriendID);
				NGUITools.SetActive(this.gameObject, false);
			}
			else
			{
				UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_112), UCommonMessageBoxTypeA.eMessageType.Message_OK);
			}
		}
	}
	
	public void OnClose()
	{
		NGUITools.SetActive(this.gameObject, false);
	}
}
