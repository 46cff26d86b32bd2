/*
 * Drives the ruby store screen. Awake caches and labels child UILabels by name, then hands
 * OnUpdateItem to the list box, whose helper calls it to fill each pooled item by cell index.
 * Update forwards every frame to the list box so scrolling and pending redraws get drawn. OnEnable
 * shows or hides the coupon button from Global.CouponEnable and sets the event label text. It
 * relies on EventLabel having been cached in Awake, which Unity runs before OnEnable on the same
 * object.
 */
using UnityEngine;

public class URubyStore : MonoBehaviour
{
    public GameObject CouponButtonObject;
    public GameObject EventLabelObject;
    public URubyStoreListBox RubyStoreListBoxBoxInfo;
    UILabel EventLabel;

    #region UIBehaviour Functions

    void Awake()
    {
        Init();

        RubyStoreListBoxBoxInfo.Init(OnUpdateItem);
    }

    /// <summary>
    /// Returns false when the player has no store entry for the index or the object lacks
    /// URubyStoreItem, which makes the helper free that object. The gift entry at the same index
    /// may be null and is passed on as it is.
    /// </summary>
    bool OnUpdateItem(int index, GameObject itemObject, bool forceUpdate)
    {
        ClientStoreItemData data = Global.PlayerInfo.GetRubyStoreData(index);
        if (data == null)
            return false;

        URubyStoreItem item = itemObject.GetComponent<URubyStoreItem>();
        if (item == null)
            return false;

        ClientStoreItemData gift = Global.PlayerInfo.GetRubyGiftStoreData(index);
        item.ChangeInfo(data, gift, forceUpdate);

        return true;
    }

    void OnEnable()
    {
        // Stays false when the store list is empty. It becomes true at the first entry whose
        // RateDiscount is null or empty.
        bool IsDiscount = false;
        for (int i = 0; i < Global.PlayerInfo.RubyStoreDataList.Count; i++)
        {
            if (string.IsNullOrEmpty(Global.PlayerInfo.RubyStoreDataList[i].AttributeStore.RateDiscount))
            {
                IsDiscount = true;
                break;
            }
        }

        if (Global.CouponEnable)
        {
            NGUITools.SetActive(CouponButtonObject, true);
        }
        else
        {
            NGUITools.SetActive(CouponButtonObject, false);
        }

        // The event table text is used only for an unfinished PayBackDay event whose message row
        // exists; the row is looked up by the event's integer value.
        if (Global.IsDoneDailyEvent == false && Global.DailyEvent == Type_DailyEvent.PayBackDay)
        {
            DBC_Message_Event script = DBC_Message_Event.GetById((int)Global.DailyEvent);
            if (script != null)
            {
                Global.UISetLabelText(EventLabel, script.CrystalShopScript);
            }
            else
            {
                if (IsDiscount)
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
            if (IsDiscount)
            {
                Global.UISetLabelText(EventLabel, Global.GetUITableString(Type_UIText.UI_TEXT_70));
            }
            else
            {
                Global.UISetLabelText(EventLabel, Global.GetUITableString(Type_UIText.UI_TEXT_70));
            }
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        RubyStoreListBoxBoxInfo.Update();
    }
    #endregion

    private void Init()
    {
        // The true argument includes inactive children, so labels under hidden objects are found.
        // Labels with other names are left untouched.
        UILabel[] Labels = this.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < Labels.Length; ++i)
        {
            switch (Labels[i].name)
            {
                case "BonusStoreButtonLabel":
                    {
                        Labels[i].text = Global.GetUITableString(Type_UIText.CRYSTAL_BUTTON_02);     //"보너스스토어"
                    }
                    break;
                case "CouponButtonLabel":
                    {
                        Labels[i].text = Global.GetUITableString(Type_UIText.CRYSTAL_BUTTON_03);     //"쿠폰"
                    }
                    break;
                case "EventLabel":
                    {
                        EventLabel = Labels[i];
                    }
                    break;
            }
        }
    }
}
