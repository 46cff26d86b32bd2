/*
 * Hosts the gift store list shown for a chosen friend. Awake wires OnUpdateItem into the list
 * box's grid helper, which calls it for each cell index to fill a URubyGiftStoreItem from
 * Global.PlayerInfo's ruby gift store data. SetFriendInfo records the friend that later fills pass
 * to each item, and sets the event label from the daily event state. OnEnable re-runs the fill on
 * the cells already drawn.
 */
using UnityEngine;

public class URubyGiftStoreList : MonoBehaviour 
{
	#region Public
	// 새로운 종류의 ListBox 추가 시,
	// Prefab 등록, UXXXListBox.cs 생성 후 상속받아 작성 (UListBoxInfoBase 참조)
	public GameObject EventLabelObject;
	public URubyGiftStoreListBox RubyGiftStoreListBoxBoxInfo;
	#endregion
	#region Private
	private UILabel EventLabel;
	private ClientFriendData CurrentFriendData = null;
	#endregion

	void Awake()
	{
		Init();
		RubyGiftStoreListBoxBoxInfo.Init(OnUpdateItem);
	}

	#region UpdateItem 
	private bool OnUpdateItem(int index, GameObject itemObject, bool forceUpdate)
	{
		// An index past the store data gives null, and returning false lets the helper free that
		// cell.
		ClientStoreItemData Data = Global.PlayerInfo.GetRubyGiftStoreData(index);
		if (Data == null)
			return false;

		URubyGiftStoreItem container = itemObject.GetComponent<URubyGiftStoreItem>();
		if (container == null)
			return false; 

		// SetFriendInfo does not refill drawn cells by itself; they get the new friend on their
		// next fill, such as the RefreshAll in OnEnable.
		container.ChangeInfo(Data, CurrentFriendData, forceUpdate);

		return true;
	}
	#endregion

	private void OnEnable()
	{
		RubyGiftStoreListBoxBoxInfo.GetGridHelper().RefreshAll();
	}

	private void Start()
	{
	}

	private void Update()
	{
		RubyGiftStoreListBoxBoxInfo.Update();
	}

	public void SetFriendInfo(ClientFriendData friendData)
	{
		CurrentFriendData = friendData;

		//상점 할인하는 아이템이 있는지 확인한다.
		bool bDicountItem = false;
		for (int i = 0; i < Global.PlayerInfo.RubyGiftStoreDataList.Count; ++i)
		{
			if (string.IsNullOrEmpty(Global.PlayerInfo.RubyGiftStoreDataList[i].AttributeStore.RateDiscount))
			{
				bDicountItem = true;
				break;
			}
		}

		// Only an unfinished PayBackDay event whose message row exists gets the row's
		// CrystalShopScript; every other path writes UI_TEXT_70.
		if (Global.IsDoneDailyEvent == false)
		{
			if (Global.DailyEvent == Type_DailyEvent.PayBackDay)
			{
				// The message row is looked up by the event enum's integer value.
				DBC_Message_Event message_Event = DBC_Message_Event.GetById((int)Global.DailyEvent);
				if (message_Event != null)
				{
					Global.UISetLabelText(EventLabel, message_Event.CrystalShopScript);
				}
				else
				{
					if (bDicountItem == true)
					{
						Global.UISetLabelText(EventLabel, Global.GetUITableString(Type_UIText.UI_TEXT_70));
					}
					else
					{
						Global.UISetLabelText(EventLabel, Global.GetUITableString(Type_UIText.UI_TEXT_70));
					}
				}
			}
			else
			{
				if (bDicountItem == true)
				{
					Global.UISetLabelText(EventLabel, Global.GetUITableString(Type_UIText.UI_TEXT_70));
				}
				else
				{
					Global.UISetLabelText(EventLabel, Global.GetUITableString(Type_UIText.UI_TEXT_70));
				}
			}
		}
		else
		{
			if (bDicountItem == true)
			{
				Global.UISetLabelText(EventLabel, Global.GetUITableString(Type_UIText.UI_TEXT_70));
			}
			else
			{
				Global.UISetLabelText(EventLabel, Global.GetUITableString(Type_UIText.UI_TEXT_70));
			}
		}
	}

	private void Init()
	{
		// Finds EventLabel for SetFriendInfo and sets the fixed event description text; passing
		// true includes inactive children.
		var objectLabelList = GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < objectLabelList.Length; ++i)
		{
			switch (objectLabelList[i].name)
			{
				case "EventDescLabel":
					objectLabelList[i].text = Global.GetUITableString(Type_UIText.STORE_PAYMENT_EVENT_TEXT);
					break;
				case "EventLabel":
					EventLabel = objectLabelList[i];
					break;
			}
		}
	}
}
