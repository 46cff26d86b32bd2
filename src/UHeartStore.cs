/*
 * Hosts the heart store list. Awake caches the labels and hands OnUpdateItem to the list box,
 * which calls it to bind Global.PlayerInfo's heart store entries to pooled UHeartStoreItem
 * objects. Update forwards to the list box for scrolling. OnEnable shows or hides the coupon
 * button from Global.CouponEnable and sets the event label text.
 */
using UnityEngine;
using NGUI.Meteor.Define;

public class UHeartStore : MonoBehaviour
{
    // ListBox UI
    public UHeartStoreListBox HeartStoreListBoxBoxInfo;
    public GameObject CouponButtonObject;
    public GameObject EventLabelObject;
    #region UI_ELEMENTS
    /////////////////////////////////////////////////////////////////////////// UI 요소들
    private UILabel EventLabel;
    #endregion

    //=========================================================================================
    void Awake()
    {
        Init();
        HeartStoreListBoxBoxInfo.Init(OnUpdateItem);
    }

    bool OnUpdateItem(int index, GameObject itemObject, bool forceUpdate)
    {
        ClientStoreItemData data = Global.PlayerInfo.GetHeartStoreData(index);
        // Returning false marks an index with no store entry; the grid helper then returns the
        // pooled object to its pool instead of placing it.
        if (data == null)
            return false;

        UHeartStoreItem script = itemObject.GetComponent<UHeartStoreItem>();
        if (script == null)
            return false;

        script.ChangeInfo(data, forceUpdate);
        return true;
    }


    //=========================================================================================
    void OnEnable()
    {
        // bCheck becomes true as soon as any ruby store entry has a null or empty RateDiscount.
        bool bCheck = false;
        for (int i = 0; i < Global.PlayerInfo.RubyStoreDataList.Count; i++)
        {
            if (string.IsNullOrEmpty(Global.PlayerInfo.RubyStoreDataList[i].AttributeStore.RateDiscount))
            {
                bCheck = true;
                break;
            }
        }

        if (Global.CouponEnable == true)
        {
            NGUITools.SetActive(CouponButtonObject, true);
        }
        else
        {
            NGUITools.SetActive(CouponButtonObject, false);
        }

        if (bCheck == false)
        {
            // EventLabel was cached by Init in Awake, which Unity runs before the first OnEnable.
            Global.UISetLabelText(EventLabel, Global.GetUITableString(Type_UIText.UI_TEXT_66));
        }
        else
        {
            Global.UISetLabelText(EventLabel, Global.GetUITableString(Type_UIText.UI_TEXT_66));
        }
    }

    //=========================================================================================
    void Start()
    {
    }

    //=========================================================================================
    void Update()
    {
        // 스크롤 처리
        HeartStoreListBoxBoxInfo.Update();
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
                    // Child labels are matched by name, including inactive ones; EventLabel is
                    // only cached here and filled in OnEnable.
                    UILabelList[i].text = Global.GetUITableString(Type_UIText.STORE_PAYMENT_EVENT_TEXT);
                    break;
                case "CouponButtonLabel":
                    UILabelList[i].text = Global.GetUITableString(Type_UIText.HEART_BUTTON_02);
                    break;
                case "EventLabel":
                    EventLabel = UILabelList[i];
                    break;
            }
        }
    }
}
