/*
 * Shows one store entry and starts its purchase. Init finds the name and price labels and the two
 * sprites by child name. ChangeInfo keeps the store data and writes the name, icon, price and
 * discount marker from it. OnBuy later uses the kept data to request the purchase by store item ID
 * and to log an event keyed by the item name.
 */
using UnityEngine;
using Ipad;
using Kopio.JsonFx;
using System.Collections.Generic;
using System.Security;
using Kopio.JsonRpc;

public class UGoldStoreItem : MonoBehaviour
{
    public GameObject				   EventSpriteObject;	

    UILabel							   NameLabel;
    UILabel							   PriceLabel;

    UISprite						   ItemSprite;
    UISprite						   PriceItemSprite;

    public UILabel					   EventDescLabel;

    public ClientStoreItemData StoreData;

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

    public void ChangeInfo(ClientStoreItemData data, bool forceUpdate)
    {
        // The data is stored even when null; in that case none of the display is changed.
        StoreData = data;
       
        if (StoreData != null)
        {
            Global.UISetLabelText(NameLabel, StoreData.AttributeStore.Name);
            Global.UISetSprite(ItemSprite, StoreData.AttributeStore.Icon);

            // Price_Type is looked up as an item whose icon becomes the price icon. When the
            // lookup finds nothing, the price label and price icon keep their previous state.
            DBC_Item item = DBC_Item.GetById(StoreData.AttributeStore.Price_Type);
            if (item != null)
            {
                // For item ID 3004 the price gets a text suffix and the price icon is hidden; any
                // other item shows the bare number next to that item's icon.
                if (item.ID == 3004)//消耗金钱时消耗金额
                {
                    Global.UISetLabelText(PriceLabel, StoreData.AttributeStore.Price.ToString() + "元");
                    NGUITools.SetActive(PriceItemSprite.gameObject, false);
                }
                else
                {
                    Global.UISetLabelText(PriceLabel, StoreData.AttributeStore.Price.ToString());
                    NGUITools.SetActive(PriceItemSprite.gameObject, true);
                    Global.UISetSprite(PriceItemSprite, item.Icon);
                }
            }
            // A null or empty RateDiscount hides the event marker. Otherwise the marker is shown
            // and its label gets a prefix plus the discount text, overwriting the table text set
            // in Init.
            if (string.IsNullOrEmpty(StoreData.AttributeStore.RateDiscount))
            {
                NGUITools.SetActive(EventSpriteObject, false);
            }
            else
            {
                NGUITools.SetActive(EventSpriteObject, true);
                EventDescLabel.text = "多送" + StoreData.AttributeStore.RateDiscount;
            }
        }
    }

    void Init()
    {
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i)
        {
            switch (labels[i].name)
            {
                // This label starts with the table text and is also kept so that ChangeInfo can
                // overwrite it.
                case "EventDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.STORE_PAYMENT_EVENT_TEXT);
                    EventDescLabel = labels[i];
                    break;
                case "NameLabel":
                    NameLabel = labels[i];
                    break;
                case "PriceLabel":
                    PriceLabel = labels[i];
                    break;
            }
        }

        UISprite[] sprites = GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < sprites.Length; ++i)
        {
            switch (sprites[i].name)
            {
                case "ItemSprite":
                    ItemSprite = sprites[i];
                    break;
                case "PriceItemSprite":
                    PriceItemSprite = sprites[i];
                    break;
            }
        }
    }

    //点击购买按钮
    public void OnBuy()
    {
        string informationString = string.Empty;
        informationString = string.Format(Global.GetUITableString(Type_UIText.GOLD_TEXT_04), StoreData.AttributeStore.Name);
       
        // The purchase request goes out at once with a true result, with no confirmation step in
        // between. The event is logged afterwards with the item name as the key.
        OnBuyResult(true);
        // TalkingData 充值统计
        Dictionary<string,object> dictionary = new Dictionary<string, object>();
        dictionary.Add(StoreData.AttributeStore.Name,"打开");
        TalkingDataGA.OnEvent("充值",dictionary);

    }

    void OnBuyResult(bool result)
    {
        // Only a true result reaches the billing manager, which receives the store item ID.
        if (result)
        {
            GameBillingManager.Get.PurchaseProduct(StoreData.AttributeStore.ID);
        }
    }
}
