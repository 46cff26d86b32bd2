/*
 * Shows one store entry inside the pooled list and starts its purchase or gift. Awake caches child
 * labels and sprites by object name. ChangeInfo, called from the list's fill callback, writes the
 * name, icon, price and discount text from the store data and keeps the gift data for later. OnBuy
 * starts a purchase by store ID. OnSendRubyFriendGift asks for confirmation, after which
 * OnGiftResult opens the friend list with the gift data.
 */
using UnityEngine;
using System.Collections.Generic;

public class URubyStoreItem : MonoBehaviour
{
    public GameObject EventSpriteObject;
    public ClientStoreItemData StoreData;
    ClientStoreItemData GiftStoreData;

    UILabel NameLabel;
    UILabel PriceLabel;

    UISprite ItemSprite;
    UISprite PriceItemSprite;
    UILabel EventDescLabel;

    // Use this for initialization
    void Awake()
    {
        Init();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// With null data only the stored references change, so a reused pooled object keeps the texts
    /// and sprites of its previous entry.
    /// </summary>
    public void ChangeInfo(ClientStoreItemData data, ClientStoreItemData gift, bool forceUpdate)
    {
        StoreData = data;
        GiftStoreData = gift;

        if (StoreData != null)
        {
            Global.UISetLabelText(NameLabel, StoreData.AttributeStore.Name);
            Global.UISetSprite(ItemSprite, StoreData.AttributeStore.Icon);

            DBC_Item itemDBC = DBC_Item.GetById(StoreData.AttributeStore.Price_Type);
            // When no item row exists for the price type, the price label and price icon are left
            // as they were.
            if (itemDBC != null)
            {
                // Item ID 3004 shows the price with a fixed suffix and hides the price icon. Any
                // other type shows the bare number with the icon.
                if (itemDBC.ID == 3004)
                {
                    string priceText = string.Format("{0}元", StoreData.AttributeStore.Price);
                    Global.UISetLabelText(PriceLabel, priceText);
                    NGUITools.SetActive(PriceItemSprite.gameObject, false);
                }
                else
                {
                    Global.UISetLabelText(PriceLabel, StoreData.AttributeStore.Price.ToString());
                    NGUITools.SetActive(PriceItemSprite.gameObject, true);
                }
            }

            if (string.IsNullOrEmpty(StoreData.AttributeStore.RateDiscount) == true)
            {
                NGUITools.SetActive(EventSpriteObject, false);
            }
            else
            {
                NGUITools.SetActive(EventSpriteObject, true);
                // Replaces the table text set in Init with a fixed prefix followed by the discount
                // rate.
                EventDescLabel.text = "多送" + StoreData.AttributeStore.RateDiscount;
            }
        }
    }

    private void Init()
    {
        // Includes inactive children. EventDescLabel gets its table text once here, before
        // ChangeInfo may overwrite it.
        UILabel[] Labels = this.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < Labels.Length; ++i)
        {
            switch (Labels[i].name)
            {
                case "EventDescLabel":
                    {
                        Labels[i].text = Global.GetUITableString(Type_UIText.STORE_PAYMENT_EVENT_TEXT);
                        EventDescLabel = Labels[i];
                    }
                    break;
                case "NameLabel":
                    NameLabel = Labels[i];
                    break;
                case "PriceLabel":
                    PriceLabel = Labels[i];
                    break;
            }
        }

        UISprite[] Sprites = this.GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < Sprites.Length; ++i)
        {
            switch (Sprites[i].name)
            {
                case "ItemSprite":
                    ItemSprite = Sprites[i];
                    break;
                case "PriceItemSprite":
                    PriceItemSprite = Sprites[i];
                    break;
            }
        }
    }

    public void OnBuy()
    {
        string MyMessage = string.Empty;
        MyMessage = string.Format(Global.GetUITableString(Type_UIText.CRYSTAL_TEXT_02), StoreData.AttributeStore.Name);   //한번 매입하기 시작하면 해당 취소가 불가능하오니 유의하여주시기 바랍니다. 
        // The purchase begins at once through OnBuyResult(true); no confirmation box is shown on
        // this path.
        OnBuyResult(true);

        Dictionary<string, object> PurchaseProductItemInfo = new Dictionary<string, object>();
        PurchaseProductItemInfo.Add(StoreData.AttributeStore.Name, "打开");
    }

    public void OnBuyResult(bool result)
    {
        if (result == true)
        {
            // Only a true result starts the purchase, using the store entry's ID, so ChangeInfo
            // must have set StoreData first.
            GameBillingManager.Get.PurchaseProduct(StoreData.AttributeStore.ID);
        }
    }

    public void OnSendRubyFriendGift()
    {
        string sendMessage = string.Empty;
        sendMessage = string.Format(Global.GetUITableString(Type_UIText.CRYSTAL_GIFT_TEXT_01), StoreData.AttributeStore.Name);    //{0}원을 구매해서 친구에게 선물하시겠습니까?
        UCommonMessageBoxTypeA.Get.SendMsg(sendMessage, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnGiftResult);
    }

    void OnGiftResult(bool result)
    {
        if (result == true)
        {
            // Needs both gift data for this index and a lobby scene; otherwise confirming does
            // nothing.
            if (GiftStoreData != null)
            {
                SceneLobby lobby = Global.GetLobbyScene();
                if (lobby != null)
                {
                    lobby.OpenRubyGiftFriendList(GiftStoreData);
                }
            }
        }
    }
}
