/*
 * Sets up the gold store screen. Awake caches the event label and fills fixed label texts, then
 * gives the list box OnUpdateItem as the callback that fills each store entry from PlayerInfo by
 * index. Update drives the list box every frame. OnEnable shows the coupon button according to
 * Global.CouponEnable and writes the event label.
 */
using UnityEngine;
using Ipad;
using Kopio.JsonFx;

public class UGoldStore : MonoBehaviour
{
    public GameObject					 CouponButtonObject;
    public GameObject					 EventLabelObject;
    public UGoldStoreListBox			 GoldStoreListBoxBoxInfo;
    
    UILabel								 EventLabel;


    void Awake()
    {
        Init();
        GoldStoreListBoxBoxInfo.Init(OnUpdateItem);        
    }

    /// <summary>
    /// Returns false when there is no store data for the index or the object has no UGoldStoreItem,
    /// and returns true once the item has been filled.
    /// </summary>
    bool OnUpdateItem(int index, GameObject itemObject, bool forceUpdate)
    {
        ClientStoreItemData data = Global.PlayerInfo.GetGoldStoreData(index);
        if (data == null)
        {
            return false;
        }
        UGoldStoreItem script = itemObject.GetComponent<UGoldStoreItem>();
        if (script == null)
        {
            return false;
        }
        script.ChangeInfo(data, forceUpdate);

        return true;
    }

    void OnEnable()
    {
        bool isEvent = false;
        for (int i = 0; i < Global.PlayerInfo.GoldStoreDataList.Count; ++i)
        {
            if (string.IsNullOrEmpty(Global.PlayerInfo.GoldStoreDataList[i].AttributeStore.RateDiscount))
            {
                isEvent = true;
                break;
            }
        }

        // The coupon button is re-evaluated on every enable, so a change to Global.CouponEnable
        // shows up the next time the store opens.
        if (Global.CouponEnable)
        {
            NGUITools.SetActive(CouponButtonObject, true);
        }
        else
        {
            NGUITools.SetActive(CouponButtonObject, false);
        }

        if (isEvent)
        {
            Global.UISetLabelText(EventLabel, Global.GetUITableString(Type_UIText.UI_TEXT_69));
        }
        else
        {
            Global.UISetLabelText(EventLabel, Global.GetUITableString(Type_UIText.UI_TEXT_69));
        }
    }

    void Start()
    {
    }
    void Update()
    {
        GoldStoreListBoxBoxInfo.Update();
    }
    void Init()
    {
        // Inactive children are included. EventLabel is only cached here; it is written in
        // OnEnable, which Unity runs after Awake.
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i)
        {
            switch (labels[i].name)
            {
                case "EventDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.STORE_PAYMENT_EVENT_TEXT);
                    break;
                case "CouponButtonLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.GOLD_BUTTON_01);
                    break;
                case "EventLabel":
                    EventLabel = labels[i];
                    break;
            }
        }
    }
}
