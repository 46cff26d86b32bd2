/*
 * One row of the ruby gift store list. Awake finds the name label, price label and item sprite by
 * child name and fills in the event description text. ChangeInfo fills the row from a
 * ClientStoreItemData and remembers which friend the gift is for.
 */
using UnityEngine;

public class URubyGiftStoreItem : MonoBehaviour
{
	public GameObject RubyGiftListPanel;
	public GameObject EventSpriteObject;

	private ClientStoreItemData StoreData = null;
	private UILabel NameLabel = null;
	private UILabel PriceLabel = null;
	private UISprite ItemSprite = null;
	private ClientFriendData CurrentFriendData = null;

	private EndTimeUtil EndTime = new EndTimeUtil();

	void Awake()
	{
		Init();
	}

	void Start()
	{
	}

	void Update()
	{
	}

	/// <summary>
	/// With null data only the friend and data fields change, so the labels keep the previous
	/// item's text.
	/// </summary>
	public void ChangeInfo(ClientStoreItemData data, ClientFriendData friendData, bool forceUpdate)
	{
		CurrentFriendData = friendData;
		StoreData = data;
		if (StoreData != null)
		{
			// Crystal Name
			Global.UISetLabelText(NameLabel, StoreData.AttributeStore.Name);
			// 다이아몬드 이미지 (하트, 아이템 제외)
			Global.UISetSprite(ItemSprite, StoreData.AttributeStore.Icon);

			// 가격
			DBC_Item UItem = DBC_Item.GetById(StoreData.AttributeStore.Price_Type);// 가격_타입
			// The price is written only when Price_Type resolves to a DBC_Item. The text is the
			// Price followed by a fixed suffix character, so a Price of 30 gives "30" and then
			// that character.
			if (UItem != null)
			{
				string priceString = string.Format("{0}" + "元" , StoreData.AttributeStore.Price);
				Global.UISetLabelText(PriceLabel, priceString);
			}

			// 이벤트 목록
			if (string.IsNullOrEmpty(StoreData.AttributeStore.RateDiscount))
				NGUITools.SetActive(EventSpriteObject, false);
			else
				NGUITools.SetActive(EventSpriteObject, false);
		}
	}

	private void Init()
	{
		// Passing true includes inactive children; labels with other names are left untouched.
		var objectLabelList = GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < objectLabelList.Length; ++i)
		{
			switch (objectLabelList[i].name)
			{
				case "EventDescLabel":
					objectLabelList[i].text = Global.GetUITableString(Type_UIText.STORE_PAYMENT_EVENT_TEXT);
					break;
				case "NameLabel":
					NameLabel = objectLabelList[i];
					break;
				case "PriceLabel":
					PriceLabel = objectLabelList[i];
					break;
			}
		}

		var objectSpriteList = GetComponentsInChildren<UISprite>(true);
		for (int i = 0; i < objectSpriteList.Length; ++i)
		{
			switch (objectSpriteList[i].name)
			{
				case "ItemSprite":
					ItemSprite = objectSpriteList[i];
					break;
			}
		}
	}

	public void OnGiftBuy()
	{
	}

	// 루비 선물 구매 확인 답변 처리
	public void OnBuyGiftResult(bool result)
	{
	}
}
