/*
 * Shows a starter-pack store popup. On Awake it finds named child labels and sprites, fills the
 * static button and title text, then picks a random entry from the player's starter-set store list
 * and fills up to three goods rows and a price. Closing hides the popup, writes a user-scoped flag
 * and ends the popup event. Buying hides it and asks the billing manager to purchase the chosen
 * entry's ID. IsShowEventStore decides whether to show the popup again: it returns true when the
 * flag is absent, and otherwise only when at least a whole day has passed since the date stored by
 * ShowEventStore.
 */
using UnityEngine;
using System;
using Protocol;

public class UBeginerSetStore : MonoBehaviour
{
    private UILabel PriceLabel;
    private UILabel GoodsLabel1;
    private UILabel GoodsLabel2;
    private UILabel GoodsLabel3;
    
    private UISprite GoodsSprite1;
    private UISprite GoodsSprite2;
    private UISprite GoodsSprite3;
    
    private DBC_Store_List CurrentStoreData;

    // Use this for initialization
    void Awake()
    {
        Init();
    }
    void Start()
    {
    }
    void Init()
    {
        // Passing true includes inactive children, so labels on hidden objects are found too.
        // Fields are matched by GameObject name, so renaming a child in the prefab leaves its
        // field null.
        UILabel[] Labels = gameObject.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < Labels.Length; i++)
        {
            switch (Labels[i].name)
            {
                case "BuyButtonLabel":
                    Labels[i].text = Global.GetUITableString(Type_UIText.EVENT_STORE_BUTTON_01);
                    break;
                case "TitleLabel":
                    Labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_294);
                    break;
                case "PriceLabel":
                    PriceLabel = Labels[i];
                    break;
                case "GoodsLabel1":
                    GoodsLabel1 = Labels[i];
                    break;
                case "GoodsLabel2":
                    GoodsLabel2 = Labels[i];
                    break;
                case "GoodsLabel3":
                    GoodsLabel3 = Labels[i];
                    break;
                default:
                    break;
            }

        }
        UISprite[] Sprites = gameObject.GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < Sprites.Length; i++)
        {
            switch (Sprites[i].name)
            {
                case "GoodsSprite1":
                    GoodsSprite1 = Sprites[i];
                    break;
                case "GoodsSprite2":
                    GoodsSprite2 = Sprites[i];
                    break;
                case "GoodsSprite3":
                    GoodsSprite3 = Sprites[i];
                    break;
                default:
                    break;
            }

        }

        // SetInfo runs after both lookups so the goods and price fields are assigned before they
        // are filled.
        SetInfo();
    }

    public void SetInfo()
    {
        if (Global.PlayerInfo.BeginerSetStoreDataList.Count > 0)
        {
            // The int overload of Random.Range excludes the maximum, so with 3 entries nIndex is
            // 0, 1 or 2.
            int nIndex = UnityEngine.Random.Range(0, Global.PlayerInfo.BeginerSetStoreDataList.Count);
            CurrentStoreData = Global.PlayerInfo.BeginerSetStoreDataList[nIndex];

            if (CurrentStoreData == null)
                return;

            // A goods row is filled only when its item ID resolves in the item table; otherwise
            // its label and sprite keep their prefab content.
            DBC_Item ItemData1 = DBC_Item.GetById(CurrentStoreData.ItemID01);
            if (ItemData1 != null)
            {
                Global.UISetLabelText(GoodsLabel1, string.Format(Global.GetUITableString(Type_UIText.EVENT_STORE_TEXT_01), ItemData1.Item_Name, CurrentStoreData.Count01));
                Global.UISetSprite(GoodsSprite1, ItemData1.Icon);
            }

            DBC_Item ItemData2 = DBC_Item.GetById(CurrentStoreData.ItemID02);
            if (ItemData2 != null)
            {
                Global.UISetLabelText(GoodsLabel2, string.Format(Global.GetUITableString(Type_UIText.EVENT_STORE_TEXT_01), ItemData2.Item_Name, CurrentStoreData.Count02));
                Global.UISetSprite(GoodsSprite2, ItemData2.Icon);
            }

            DBC_Item ItemData3 = DBC_Item.GetById(CurrentStoreData.ItemID03);
            if (ItemData3 != null)
            {
                Global.UISetLabelText(GoodsLabel3, string.Format(Global.GetUITableString(Type_UIText.EVENT_STORE_TEXT_01), ItemData3.Item_Name, CurrentStoreData.Count03));
                Global.UISetSprite(GoodsSprite3, ItemData3.Icon);
            }


            // The price currency is also looked up in the item table, and the label combines that
            // item's Item_Type_Eng with Price.
            DBC_Item PriceData = DBC_Item.GetById(CurrentStoreData.Price_Type);
            if (PriceData != null)
            {
                Global.UISetLabelText(PriceLabel, string.Format(Global.GetUITableString(Type_UIText.EVENT_STORE_TEXT_02), PriceData.Item_Type_Eng, CurrentStoreData.Price));
            }
        }


    }
    
    public void OnClose()
    {
        OnCloseResult(true);
    }
    void OnCloseResult(bool result)
    {
        if (result)
        {
            NGUITools.SetActive(gameObject, false);
            // This is the key that IsShowEventStore checks with HasKeyUserID.
            GameDataSerializeManager.SetBoolUserID("BiginerSetEventStore", true);
        }

        PopupManager.Get.PopupEventEnd();

        Global.PlayerInfo.bShowBeginerSetStore = false;
    }
    public void OnBuy()
    {
        // The panel is hidden even when no entry was chosen, but the purchase and PopupEventEnd
        // happen only when one was.
        NGUITools.SetActive(gameObject, false);
        if (CurrentStoreData != null)
        {
            GameBillingManager.Get.PurchaseProduct(CurrentStoreData.ID);
            PopupManager.Get.PopupEventEnd();
        }
    }

    public void ShowEventStore()
    {
        // The "d" format is the current culture's short date pattern, so only the date is stored,
        // not the time of day.
        string NowTime = string.Format("{0:d}", DateTime.Now);
        GameDataSerializeManager.SetStringUserID("ShowBignerSetStoreTime", NowTime);
    }

    public bool IsShowEventStore()
    {
        if (Global.PlayerInfo.BeginerSetStoreDataList.Count > 0)
        {
            if (GameDataSerializeManager.HasKeyUserID("BiginerSetEventStore"))
            {
                DateTime NowTime = DateTime.Now;
                string LastShowTimeStr = GameDataSerializeManager.GetStringUserID("ShowBignerSetStoreTime", string.Empty);
                // The parsed date has a time of midnight. Example: shown on one day, checked the
                // next day at 00:30, the difference is 24.5 hours, so Days is 1 and the method
                // returns true; checked later on the same day, Days is 0 and it returns false.
                DateTime LastShowTime = DateTime.Parse(LastShowTimeStr);
                if ((NowTime - LastShowTime).Days > 0)
                {
                    return true;
                }
            }
            else
            {
                // With no flag stored, the popup is offered whenever the list is non-empty.
                return true;
            }
        }
        return false;
    }


}
