/*
 * Shows one friend in the gift popup. Awake finds the name label and portrait texture by child
 * name and keeps the portrait's starting texture as a placeholder. ChangeInfo fills both from a
 * ClientFriendData, and Update swaps in the downloaded portrait once it is ready. The send button
 * is shown only when the friend's messages are not blocked, the device is supported and 60 seconds
 * have passed since GiftTime. Pressing it asks for OK/NO, and OK starts a purchase of the player's
 * selected gift store item for this friend.
 */
using UnityEngine;

public class URubyGiftFriendItem : MonoBehaviour
{
	public GameObject SendButtonObject = null;//선물 버튼

	private ClientFriendData CurrentFriendData = null;
	private UILabel UserName = null;
	private UITexture KakaoImage;
	private Texture KakaoNoneImage;
	/// <summary>
	/// True once the downloaded portrait has been assigned; Update polls the download only while
	/// this is false.
	/// </summary>
	private bool bCompleteKakaoImage = false;
	private EndTimeUtil EndTime = new EndTimeUtil();

	void Awake()
	{
		Init();
	}

	void Start()
	{
	}

	/// <summary>
	/// Resetting here makes a re-enabled item check the download again and reassign the portrait.
	/// </summary>
	void OnDisable()
	{
		bCompleteKakaoImage = false;
	}

	void Update()
	{
		// Polls every frame because ChangeInfo may run before the download finishes; it stops
		// after the first successful assignment.
		if (CurrentFriendData != null && bCompleteKakaoImage == false)
		{
			if (CurrentFriendData.IsImageDownloadComplete() == true)
			{
				KakaoImage.mainTexture = CurrentFriendData.KakaoImage;
				bCompleteKakaoImage = true;
			}
		}
	}

	public void ChangeInfo(ClientFriendData data)
	{
		if (data == null)
		{
			return;
		}

		CurrentFriendData = data;

		if (UserName != null)
			UserName.text = CurrentFriendData.szName;

		// A finished download is shown at once; otherwise the placeholder saved in Init is shown
		// and Update takes over.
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

	private void Init()
	{
		// Passing true includes inactive children, so labels under hidden objects are still found.
		var lables = this.GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < lables.Length; ++i)
		{
			switch (lables[i].name)
			{
				case "SendButtonLabel":
					lables[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_32);
					break;
				case "UserName":
					UserName = lables[i];
					break;
			}
		}
		var textures = this.GetComponentsInChildren<UITexture>(true);
		for (int i = 0; i < textures.Length; ++i)
		{
			switch (textures[i].name)
			{
				case "KakaoImage":
					KakaoImage = textures[i];
					break;
			}
		}
		// Whatever texture the portrait starts with becomes the placeholder that ChangeInfo shows
		// until a download completes.
		if(KakaoImage != null)
			KakaoNoneImage = KakaoImage.mainTexture;
	}

	public void OnUserInfoButton()
	{
		if (CurrentFriendData != null)
		{
			GameNetSendWrapperManager.Get.SendUserDetail(CurrentFriendData.FriendID);
		}
	}

	public void OnRubySend()
	{
		if (CurrentFriendData != null)
		{
			// Nothing happens until a gift store item has been chosen, which also keeps
			// OnResultSendFriend from reading a null item.
			if (Global.PlayerInfo.FriendGiftStoreItem != null)
			{
				string Message = string.Empty;
				Message = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_34), CurrentFriendData.szName, Global.PlayerInfo.FriendGiftStoreItem.AttributeStore.Name);
				UCommonMessageBoxTypeA.Get.SendMsg(Message, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnResultSendFriend);
			}
		}
	}

	private void OnResultFriendRuby(bool result)
	{
		if (result == true)
		{
			SceneLobby sceneLobby = Global.GetLobbyScene();
			if (sceneLobby != null)
			{
				sceneLobby.OnRubyGiftShopOpen(CurrentFriendData);
			}
		}
	}

	private void OnResultSendFriend(bool result)
	{
		if (result == true)
		{
			// Buys the selected store item by its ID, with this friend's ID as the recipient.
			GameBillingManager.Get.PurchaseProduct(Global.PlayerInfo.FriendGiftStoreItem.AttributeStore.ID, CurrentFriendData.FriendID);
		}
	}

	public void RefreshButton()
	{
		// With no friend set, the button keeps whatever state it already had.
		if (CurrentFriendData != null)
		{
			// A blocked or unsupported friend never gets the button, whatever the timer says.
			if (CurrentFriendData.bKakaoMessageBlocked == true || CurrentFriendData.bSupportedDevice == false)
			{
				NGUITools.SetActive(SendButtonObject, false);
				return;
			}

			// 루비 선물의 60초 제한
			EndTime.SetLeftSecond(CurrentFriendData.GiftTime, 60);

			// 받은시간으로 부터 60초가 지났는지 확인한다.
			if (EndTime.IsOverEndTime() == true)
			{
				NGUITools.SetActive(SendButtonObject, true);
			}
			else
			{
				NGUITools.SetActive(SendButtonObject, false);
			}
		}
	}
}
