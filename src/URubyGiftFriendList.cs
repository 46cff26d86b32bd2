/*
 * Drives the paged friend gift popup. Each grid cell is a URubyGiftFriendListPageItem filled by
 * OnUpdateList with the FriendPageInfo for its index, while the list box's helper recycles cells
 * as the panel scrolls. Each frame it advances the list box and, when UICenterOnChild reports a
 * different centered page, rebuilds the dot indicator and shows or hides the left and right
 * buttons. Those buttons move the list by one page through ChangeItemPosition. FriendGiftRubyData
 * stores the chosen store item in Global.PlayerInfo, which OnEnable clears and the friend items
 * read when sending.
 */
using UnityEngine;

public class URubyGiftFriendList : MonoBehaviour 
{
	#region Public
	// 새로운 종류의 ListBox 추가 시,
	// Prefab 등록, UXXXListBox.cs 생성 후 상속받아 작성 (UListBoxInfoBase 참조)
	public URubyGiftFriendListListBox RubyGiftFriendListListBox;

	public GameObject LeftButtonObject;
	public GameObject RightButtonObject;
	#endregion
	#region Private
	private GameObject CurrentPageObject = null;
	private UICenterOnChild CenterOnChildScript = null;
	private UILabel CurrentPageLabel = null;
	private UILabel GiftItemCountLabel = null;
	private SceneLobby SceneLobbyScript = null;
	#endregion

	private void Awake()
	{
		Init();
		// OnUpdateList becomes the grid helper's fill callback for every cell it draws.
		RubyGiftFriendListListBox.Init(OnUpdateList);
	}

	private void Start()
	{
		// Jumps to page 0; ChangeItemPosition sets the helper to lay out cells on its next Update.
		RubyGiftFriendListListBox.ChangeItemPosition(0, Global.PlayerInfo.GetFriendPageCount());
	}

	private void OnEnable()
	{
		// Clears any earlier gift choice on every enable, then re-runs OnUpdateList on each drawn
		// cell so its page data is current.
		Global.PlayerInfo.FriendGiftStoreItem = null;
		RubyGiftFriendListListBox.GetGridHelper().RefreshAll();
	}

	private void Update()
	{
		RubyGiftFriendListListBox.Update();
		UpdateCurrentPage();
	}

	/// <summary>
	/// Returning false makes the grid helper return the cell to the pool. An index past the last
	/// page gets a null PageInfo and returns false, which keeps the grid from drawing empty pages.
	/// </summary>
	private bool OnUpdateList(int index, GameObject itemObject)
	{
		FriendPageInfo PageInfo = Global.PlayerInfo.GetFriendPageData(index);
		if (PageInfo == null)
			return false;

		URubyGiftFriendListPageItem container = itemObject.GetComponent<URubyGiftFriendListPageItem>();
		if (container == null)
			return false;

		container.ChangeInfo(PageInfo);

		return true;
	}

	/// <summary>
	/// Rebuilds only when the centered object differs from the cached one. For example, with 3
	/// pages and page 1 centered, the label becomes "○●○".
	/// </summary>
	private void UpdateCurrentPage()
	{
		if (CurrentPageObject != CenterOnChildScript.centeredObject)
		{
			CurrentPageLabel.text = string.Empty;

			CurrentPageObject = CenterOnChildScript.centeredObject;
			if (CurrentPageObject != null)
			{
				URubyGiftFriendListPageItem URubyGiftFriendListPageItemScript = CurrentPageObject.GetComponent<URubyGiftFriendListPageItem>();
				if (URubyGiftFriendListPageItemScript != null && URubyGiftFriendListPageItemScript.CurrentPageData != null)
				{
					for (int i = 0; i < Global.PlayerInfo.GetFriendPageCount(); ++i)
					{
						if (i == URubyGiftFriendListPageItemScript.CurrentPageData.PageIndex)
						{
							CurrentPageLabel.text += "●";
						}
						else
						{
							CurrentPageLabel.text += "○";
						}
					}
				}
			}
			// Runs even when nothing is centered; in that case SetPageButton leaves the buttons as
			// they are.
			SetPageButton();
		}
	}

	private void Init()
	{
		var objectLabelList = GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < objectLabelList.Length; ++i)
		{
			switch (objectLabelList[i].name)
			{
				case "CurrentPageLabel":
					CurrentPageLabel = objectLabelList[i];
					break;
				case "GiftItemCountLabel":
					GiftItemCountLabel = objectLabelList[i];
					break;
				case "HeartGiftFriendDescLabel":
					objectLabelList[i].text = Global.GetUITableString(Type_UIText.CRYSTAL_GIFT_TEXT_02);
					break;
				case "HeartGiftFriendTitleLabel":
					objectLabelList[i].text = Global.GetUITableString(Type_UIText.CRYSTAL_GIFT_TEXT_03);
					break;
			}
		}

		// Requires a child label named CurrentPageLabel, because this line and UpdateCurrentPage
		// write to it directly.
		CurrentPageLabel.text = string.Empty;
		CenterOnChildScript = RubyGiftFriendListListBox.ScrollGrid.GetComponent<UICenterOnChild>();
		SceneLobbyScript = Global.GetLobbyScene();
	}

	#region Event
	public void OnClose()
	{
		NGUITools.SetActive(gameObject, false);
	}

	public void OnLeftButton()
	{
		CurrentPageObject = CenterOnChildScript.centeredObject;
		if (CurrentPageObject != null)
		{
			URubyGiftFriendListPageItem URubyGiftFriendListPageItemScript = CurrentPageObject.GetComponent<URubyGiftFriendListPageItem>();
			// Moves left only from page 1 or later, so page 0 stays the first page.
			if (URubyGiftFriendListPageItemScript != null && URubyGiftFriendListPageItemScript.CurrentPageData.PageIndex > 0)
			{
				RubyGiftFriendListListBox.ChangeItemPosition(URubyGiftFriendListPageItemScript.CurrentPageData.PageIndex - 1, Global.PlayerInfo.GetFriendPageCount());
			}

			// 강제로 좌표계산 후 중앙에 배치하도록 한다
			CenterOnChildScript.Recenter();

			UpdateCurrentPage();
		}
	}

	public void OnRightButton()
	{
		CurrentPageObject = CenterOnChildScript.centeredObject;
		if (CurrentPageObject != null)
		{
			URubyGiftFriendListPageItem URubyGiftFriendListPageItemScript = CurrentPageObject.GetComponent<URubyGiftFriendListPageItem>();
			// Moves right only while a later page exists; with 4 pages this stops at PageIndex 3.
			if (URubyGiftFriendListPageItemScript != null && URubyGiftFriendListPageItemScript.CurrentPageData.PageIndex < (Global.PlayerInfo.GetFriendPageCount() - 1))
			{
				RubyGiftFriendListListBox.ChangeItemPosition(URubyGiftFriendListPageItemScript.CurrentPageData.PageIndex + 1, Global.PlayerInfo.GetFriendPageCount());
			}

			// 강제로 좌표계산 후 중앙에 배치하도록 한다
			CenterOnChildScript.Recenter();

			UpdateCurrentPage();
		}
	}

	private void SetPageButton()
	{
		// Hides the left button on page 0 and the right button on the last page. With a single
		// page both are hidden; a cell without page data also hides both.
		CurrentPageObject = CenterOnChildScript.centeredObject;
		if (CurrentPageObject != null)
		{
			URubyGiftFriendListPageItem URubyGiftFriendListPageItemScript = CurrentPageObject.GetComponent<URubyGiftFriendListPageItem>();
			if (URubyGiftFriendListPageItemScript != null && URubyGiftFriendListPageItemScript.CurrentPageData != null)
			{
				if (URubyGiftFriendListPageItemScript.CurrentPageData.PageIndex == 0)
				{
					NGUITools.SetActive(LeftButtonObject, false);
				}
				else
				{
					NGUITools.SetActive(LeftButtonObject, true);
				}

				if (URubyGiftFriendListPageItemScript.CurrentPageData.PageIndex == (Global.PlayerInfo.GetFriendPageCount() - 1))
				{
					NGUITools.SetActive(RightButtonObject, false);
				}
				else
				{
					NGUITools.SetActive(RightButtonObject, true);
				}
			}
			else
			{
				NGUITools.SetActive(LeftButtonObject, false);
				NGUITools.SetActive(RightButtonObject, false);
			}
		}
	}

	public void FriendGiftRubyData(ClientStoreItemData storeAttribute)
	{
		// The chosen item is kept globally so that URubyGiftFriendItem.OnRubySend can use it and
		// show its name.
		Global.PlayerInfo.FriendGiftStoreItem = storeAttribute;
		Global.UISetLabelText(GiftItemCountLabel, Global.PlayerInfo.FriendGiftStoreItem.AttributeStore.Name);
	}
	#endregion
}
