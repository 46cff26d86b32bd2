/*
 * Drives one slot in a store of consumable items. Awake finds child widgets by name. OnEnable
 * looks up the store row for SlotIndex and the player's matching item count and passes both to
 * SetInfo. SetInfo fills in the icon, price, description, count and name, and shows or hides the
 * mianfei widgets according to one Global flag per store item ID from 2 to 6. OnBuyItem moves that
 * slot's flag from 0 to 1 and sends a buy request. OnSelectItem passes clicks on to the
 * UReadyStore set by SetOwner, and Update hides the mianfei sprite once Global.NextZhuzhandaoju
 * reaches 0.
 */
using System;
using UnityEngine;

public class UBuySlotItem : MonoBehaviour
{
    /// <summary>
    /// Used both as the store row ID and as the switch key in OnEnable and OnBuyItem; only values 1
    /// to 6 fill the slot.
    /// </summary>
    public int SlotIndex = 0;
    public UISprite mianfei;
    public UILabel mianfeiBuy;

    /// <summary>
    /// Makes the hide in Update happen at most once per component; OnEnable does not reset it, so a
    /// later SetInfo can show the sprite again.
    /// </summary>
    private bool mianfeibool = true;

    void Awake()
    {
        // Runs in Awake so the widget references are set before OnEnable calls SetInfo, since
        // Unity calls Awake before OnEnable.
        Init();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (mianfeibool && Global.NextZhuzhandaoju == 0)
        {
            NGUITools.SetActive(mianfei.gameObject, false);
            mianfeibool = false;
        }

    }

    void OnEnable()
    {

        // This may be null; SetInfo then clears the item and price sprites.
        DBC_Attribute_StoreItem attrItem = DBC_Attribute_StoreItem.GetById(SlotIndex);

        // Each slot reads its own counter from the player data; for example, slot 4 reads
        // ItemCount_HP.
        switch (SlotIndex)
        {
            case 1:
                {
                    SetInfo(attrItem, Global.PlayerInfo.UserInfoData.ItemCount_CallFriend);
                    break;
                }
            case 2:
                {
                    SetInfo(attrItem, Global.PlayerInfo.UserInfoData.ItemCount_Magnetic);
                    break;
                }
            case 3:
                {
                    SetInfo(attrItem, Global.PlayerInfo.UserInfoData.ItemCount_Special);
                    break;
                }
            case 4:
                {
                    SetInfo(attrItem, Global.PlayerInfo.UserInfoData.ItemCount_HP);
                    break;
                }
            case 5:
                {
                    SetInfo(attrItem, Global.PlayerInfo.UserInfoData.ItemCount_FenceUp);
                    break;
                }
            case 6:
                {
                    SetInfo(attrItem, Global.PlayerInfo.UserInfoData.ItemCount_Atk);
                    break;
                }
            // Any other SlotIndex leaves whatever the slot showed before.
            default:
                break;
        }
    }

    /// <summary>
    /// Without an owner, OnSelectItem does nothing.
    /// </summary>
    public void SetOwner(UReadyStore owner)
    {
        ReadyStoreScript = owner;
    }

    public DBC_Attribute_StoreItem CurrentStoreItem
    {
        get;
        protected set;
    }

    public void SetInfo(DBC_Attribute_StoreItem attribute, int itemCount)
    {
        CurrentStoreItem = attribute;
        ItemCount = itemCount;

        // On null only the two sprites are cleared; the labels and mianfei widgets keep their old
        // state.
        if (null == CurrentStoreItem)
        {
            Global.UISetSprite(ItemSprite, string.Empty);
            Global.UISetSprite(BuyPriceItemSprite, string.Empty);
            return;
        }

        Global.UISetSprite(ItemSprite, CurrentStoreItem.Icon);

        // The price icon comes from the item row keyed by Price_Type; if that row is missing, the
        // previous price sprite stays.
        DBC_Item itemInfo = DBC_Item.GetById(CurrentStoreItem.Price_Type);
        if (null != itemInfo)
        {
            Global.UISetSprite(BuyPriceItemSprite, itemInfo.Icon);
        }

        Global.UISetLabelText(ItemDesLabel, CurrentStoreItem.IOS_Script);
        Global.UISetLabelText(BuyPriceLabel, CurrentStoreItem.Price.ToString());
        // Both branches end up printing the count, so zero shows as "0".
        if (ItemCount != 0)
        {
            Global.UISetLabelText(ItemCountLabel, ItemCount.ToString());
        }
        else
        {
            Global.UISetLabelText(ItemCountLabel, "0");
        }
        Global.UISetLabelText(ItemNameLabel, CurrentStoreItem.Name);

        // For IDs 2 to 6 a flag of 0 shows both mianfei widgets and any other value hides them;
        // other IDs leave them unchanged. OnBuyItem sets these same flags to 1.
        if (CurrentStoreItem.ID == 2)
        {
            if (Global.Citie == 0)
            {
                NGUITools.SetActive(mianfei.gameObject, true);
                NGUITools.SetActive(mianfeiBuy.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(mianfei.gameObject, false);
                NGUITools.SetActive(mianfeiBuy.gameObject, false);
            }

        }
        else if (CurrentStoreItem.ID == 3)
        {
            if (Global.Jinengqianghua == 0)
            {
                NGUITools.SetActive(mianfei.gameObject, true);
                NGUITools.SetActive(mianfeiBuy.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(mianfei.gameObject, false);
                NGUITools.SetActive(mianfeiBuy.gameObject, false);
            }

        }
        else if (CurrentStoreItem.ID == 4)
        {
            if (Global.Shengming == 0)
            {
                NGUITools.SetActive(mianfei.gameObject, true);
                NGUITools.SetActive(mianfeiBuy.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(mianfei.gameObject, false);
                NGUITools.SetActive(mianfeiBuy.gameObject, false);
            }

        }
        else if (CurrentStoreItem.ID == 5)
        {
            if (Global.Zhangai == 0)
            {
                NGUITools.SetActive(mianfei.gameObject, true);
                NGUITools.SetActive(mianfeiBuy.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(mianfei.gameObject, false);
                NGUITools.SetActive(mianfeiBuy.gameObject, false);
            }

        }
        else if (CurrentStoreItem.ID == 6)
        {
            if (Global.Gongjijiacheng == 0)
            {
                NGUITools.SetActive(mianfei.gameObject, true);
                NGUITools.SetActive(mianfeiBuy.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(mianfei.gameObject, false);
                NGUITools.SetActive(mianfeiBuy.gameObject, false);
            }

        }
    }

    public void OnSelectItem()
    {
        if (null != ReadyStoreScript)
        {
            ReadyStoreScript.OnCheck(gameObject);
        }
    }

    /// <summary>
    /// Does nothing unless this GameObject has a UIToggle and the item row for
    /// CurrentStoreItem.ItemID exists.
    /// </summary>
    public void OnBuyItem()
    {
        Debug.Log("=======onbuy===>" + SlotIndex);
        UIToggle toggle = gameObject.GetComponent<UIToggle>();
        if (null != toggle)
        {
            UBuySlotItem item = gameObject.GetComponent<UBuySlotItem>();
            if (null != item)
            {
                DBC_Item itemInfo = DBC_Item.GetById(item.CurrentStoreItem.ItemID);

                if (null != itemInfo)
                {
                    // The flag here is chosen by SlotIndex, while SetInfo reads it by
                    // CurrentStoreItem.ID; the two match when OnEnable fetched the row by
                    // SlotIndex. A flag only moves from 0 to 1, and the display is not refreshed
                    // here.
                    if (SlotIndex == 2)
                    {
                        if (Global.Citie == 0)
                        {
                            Global.Citie = 1;
                        }
                    }
                    else if (SlotIndex == 3)
                    {
                        if (Global.Jinengqianghua == 0)
                        {
                            Global.Jinengqianghua = 1;
                        }
                    }
                    else if (SlotIndex == 4)
                    {
                        if (Global.Shengming == 0)
                        {
                            Global.Shengming = 1;
                        }
                    }
                    else if (SlotIndex == 5)
                    {
                        if (Global.Zhangai == 0)
                        {
                            Global.Zhangai = 1;
                        }
                    }
                    else if (SlotIndex == 6)
                    {
                        if (Global.Gongjijiacheng == 0)
                        {
                            Global.Gongjijiacheng = 1;
                        }
                    }

                    // The request carries the DBC_Item ID, not the store row ID.
                    GameNetSendWrapperManager.Get.SendBuyStoreItem(itemInfo.ID);
                }
            }
        }
    }

    private void Init()
    {
        // Sprites are found among active children only, labels among inactive ones too; if two
        // children share a name, the later one wins.
        UISprite[] spriteAll = GetComponentsInChildren<UISprite>();
        for (Int32 i = 0; i < spriteAll.Length; ++i)
        {
            switch (spriteAll[i].name)
            {
                case "ItemSprite":
                    ItemSprite = spriteAll[i];
                    break;
                case "BuyPriceItemSprite":
                    BuyPriceItemSprite = spriteAll[i];
                    break;
            }
        }

        UILabel[] labelAll = GetComponentsInChildren<UILabel>(true);
        for (Int32 i = 0; i < labelAll.Length; ++i)
        {
            switch (labelAll[i].name)
            {
                case "ItemCountLabel":
                    ItemCountLabel = labelAll[i];
                    break;
                case "ItemNameLabel":
                    ItemNameLabel = labelAll[i];
                    break;
                case "ItemDesLabel":
                    ItemDesLabel = labelAll[i];
                    break;
                case "BuyPriceLabel":
                    BuyPriceLabel = labelAll[i];
                    break;
            }
        }
    }

    /// <summary>
    /// Filled by Init; any widget that was not found stays null.
    /// </summary>
    private UISprite ItemSprite = null;
    private UILabel ItemCountLabel = null;

    private UILabel ItemNameLabel = null;
    private UILabel ItemDesLabel = null;

    private UILabel BuyPriceLabel = null;
    private UISprite BuyPriceItemSprite = null;

    private UReadyStore ReadyStoreScript = null;
    /// <summary>
    /// The count most recently passed to SetInfo.
    /// </summary>
    private Int32 ItemCount = 0;
}
