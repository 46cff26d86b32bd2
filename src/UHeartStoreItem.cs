/*
 * Displays one heart store product and starts its purchase. Init binds the name and price labels
 * and the two sprites by child name. ChangeInfo fills them from the entry's AttributeStore and
 * looks up the price currency in DBC_Item to choose the price icon. OnBuy passes the product ID to
 * GameBillingManager through OnBuyResult.
 */
using UnityEngine;
using System.Collections.Generic;
using NGUI.Meteor.Define;

public class UHeartStoreItem : MonoBehaviour
{
    // 이벤트 라벨 Sprite 오브젝트
    public GameObject EventSpriteObject;

    // 현재 상점 정보
    public ClientStoreItemData StoreData = null;

	#region UI_OBJECTS
    // 상품 이름
    private UILabel NameLabel;
    // 상품 가격
    private UILabel PriceLabel;
    // 상품 아이콘
    private UISprite ItemSprite;
    // 상품 가격 화폐 아이콘
    private UISprite PriceItemSprite;
    #endregion

    //=========================================================================================
    void Awake()
    {
        Init();
    }

    //=========================================================================================
    void Start()
    {
    }

    //=========================================================================================
    void Update()
    {
    }

    //=========================================================================================
    public void ChangeInfo(ClientStoreItemData data, bool forceUpdate)
    {
        // A null entry is stored but leaves the previous visuals in place.
        StoreData = data;

        if (StoreData != null)
        {
            Global.UISetLabelText(NameLabel, StoreData.AttributeStore.Name);
            Global.UISetSprite(ItemSprite, StoreData.AttributeStore.Icon);

            DBC_Item price_type_data = DBC_Item.GetById(StoreData.AttributeStore.Price_Type);
            // If the price type is not found in DBC_Item, the price label and currency icon keep
            // their previous content.
            if (price_type_data != null)
            {
                // Price type 3004 shows the numeric price followed by a text suffix with the
                // currency icon hidden; any other type shows the plain number next to that type's
                // icon.
                if(price_type_data.ID == 3004)
                {
                    Global.UISetLabelText(PriceLabel, StoreData.AttributeStore.Price + "元");
                    NGUITools.SetActive(PriceItemSprite.gameObject, false);
                }
                else
                {
                    Global.UISetLabelText(PriceLabel, StoreData.AttributeStore.Price.ToString());
                    NGUITools.SetActive(PriceItemSprite.gameObject, true);
                    Global.UISetSprite(PriceItemSprite, price_type_data.Icon);
                }
            }

            if (string.IsNullOrEmpty(StoreData.AttributeStore.RateDiscount))
            {
                NGUITools.SetActive(EventSpriteObject, false);
            }
            else
            {
                NGUITools.SetActive(EventSpriteObject, false);
            }
        }
    }

    //=========================================================================================
    private void Init()
    {
        UILabel[] UILabelList = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < UILabelList.Length; i++)
        {
            switch (UILabelList[i].name)
            {
                case "EventDescLabel":
                    UILabelList[i].text = Global.GetUITableString(Type_UIText.STORE_PAYMENT_EVENT_TEXT);
                    break;
                case "NameLabel":
                    NameLabel = UILabelList[i];
                    break;
                case "PriceLabel":
                    PriceLabel = UILabelList[i];
                    break;
            }
        }

        // Sprites are bound by child name as well; ChangeInfo toggles PriceItemSprite's
        // GameObject, so that child has to exist.
        UISprite[] UISpriteList = GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < UISpriteList.Length; i++)
        {
            switch (UISpriteList[i].name)
            {
                case "ItemSprite":
                    ItemSprite = UISpriteList[i];
                    break;
                case "PriceItemSprite":
                    PriceItemSprite = UISpriteList[i];
                    break;
            }
        }
    }

    //=========================================================================================
    public void OnBuy()
    {
        string Desc = string.Empty;
        Desc = string.Format(Global.GetUITableString(Type_UIText.HEART_TEXT_03), StoreData.AttributeStore.Name);
        // OnBuyResult is called directly with true, so the purchase request starts as soon as the
        // button is tapped.
        OnBuyResult(true);
        Dictionary<string, object> eventProp = new Dictionary<string, object>();
        eventProp.Add(StoreData.AttributeStore.Name, "打开");
    }

    //=========================================================================================
    private void OnBuyResult(bool result)
    {
        if(result == true)
        {
            // Purchases the AttributeStore.ID of the entry bound most recently through ChangeInfo.
            GameBillingManager.Get.PurchaseProduct(StoreData.AttributeStore.ID);
        }
    }
}
