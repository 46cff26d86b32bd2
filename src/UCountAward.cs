/*
 * Shows a seven-slot login reward panel and sends claim requests for it. Its data is shared Global
 * state: Global.conRewards gives each slot's rewards and claimed flag, and Global.signCount the
 * number of signed days. NetSendManager.CalcGapDay applied to Global.lastDate decides between the
 * last signed slot and the next one. Init fills each slot's icons and counts, sets one sprite per
 * slot and highlights one slot. setGetAlready marks claimed slots and enables or disables the
 * claim button by the same rule. The OnTake methods send a request only when the slot index equals
 * Global.signCount.
 */
using Protocol;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UCountAward : MonoBehaviour
{

    /// <summary>
    /// The seven reward slots in day order; Init matches them to Global.conRewards entries 0 to 6.
    /// </summary>
    public GameObject item1;
    public GameObject item2;
    public GameObject item3;
    public GameObject item4;
    public GameObject item5;
    public GameObject item6;
    public GameObject item7;
    public UIButton bt1;
    public UIButton bt2;
    public UIButton bt3;
    /// <summary>
    /// Claim button whose enabled state setGetAlready decides.
    /// </summary>
    public UIButton btnne;
    /// <summary>
    /// Claimed markers for the seven slots, shown when the matching conRewards entry is drawn.
    /// </summary>
    public UISprite lingquok1, lingquok2, lingquok3, lingquok4, lingquok5, lingquok6, lingquok7;
    public UILabel lb1;
    public UILabel lb2;
    public UILabel lb3;

    /// <summary>
    /// Copy of Global.signCount taken in Init; the methods below read Global.signCount directly.
    /// </summary>
    private int signCount = 0;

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
    /// Records an analytics event with a one-entry dictionary, then claims slot 0, which OnTake
    /// only sends while no day is signed.
    /// </summary>
    public void OnTakeFirst()
    {
        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add("领取3天奖励", "领取");
        TalkingDataGA.OnEvent("登陆奖励", dic);
        OnTake(0);
    }

    /// <summary>
    /// Ons the take second.
    /// </summary>
    public void OnTakeSecond()
    {
        // Same pattern as OnTakeFirst for slot 1, so a request goes out only while
        // Global.signCount is 1.
        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add("领取7天奖励", "领取");
        TalkingDataGA.OnEvent("登陆奖励", dic);
        OnTake(1);
    }
    /// <summary>
    /// Ons the take third.
    /// </summary>
    public void OnTakeThird()
    {
        // Passes Global.signCount itself, so the check in OnTake always matches while the count is
        // 0 to 6; at 7 or more nothing is sent.
        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add("领取全月奖励", "领取");
        TalkingDataGA.OnEvent("登陆奖励", dic);
        OnTake(Global.signCount);
    }

    /// <summary>
    /// Ons the take.
    /// </summary>
    /// <param name="index">Index.</param>
    public void OnTake(int index)
    {

        // OnTake sends SendDailySign(2, index + 1) only when index equals Global.signCount. It
        // returns silently otherwise, or when index is outside 0 to 6. Example: with
        // Global.signCount 3, OnTake(3) sends SendDailySign(2, 4), while OnTake(1) sends nothing.
        // The days-in-month value here is only written to the log.
        DateTime dt = DateTime.Now;
        int currentMonthdays = DateTime.DaysInMonth(dt.Year, dt.Month);
        Debug.Log("currentMonthdays=====>" + currentMonthdays);
        if (index == 0)
        {
            if (Global.signCount == 0)
            {
                GameNetSendWrapperManager.Get.SendDailySign(2, 1);
            }
            else
            {
                return;
            }
        }
        else if (index == 1)
        {
            if (Global.signCount == 1)
            {
                GameNetSendWrapperManager.Get.SendDailySign(2, 2);
            }
            else
            {
                return;
            }
        }
        else if (index == 2)
        {
            if (Global.signCount == 2)
            {
                GameNetSendWrapperManager.Get.SendDailySign(2, 3);
            }
            else
            {
                return;
            }
        }
        else if (index == 3)
        {
            if (Global.signCount == 3)
            {
                GameNetSendWrapperManager.Get.SendDailySign(2, 4);
            }
            else
            {
                return;
            }
        }
        else if (index == 4)
        {
            if (Global.signCount == 4)
            {
                GameNetSendWrapperManager.Get.SendDailySign(2, 5);
            }
            else
            {
                return;
            }
        }
        else if (index == 5)
        {
            if (Global.signCount == 5)
            {
                GameNetSendWrapperManager.Get.SendDailySign(2, 6);
            }
            else
            {
                return;
            }
        }
        else if (index == 6)
        {
            if (Global.signCount == 6)
            {
                GameNetSendWrapperManager.Get.SendDailySign(2, 7);
            }
            else
            {
                return;
            }
        }
    }

    public void OnClose()
    {
        NGUITools.SetActive(gameObject, false);
    }

    /// <summary>
    /// Runs from Awake, so Global.conRewards must already hold at least seven entries when the
    /// panel is first activated; SetAward indexes entries 0 to 6 directly.
    /// </summary>
    public void Init()
    {

        List<ConRewards> lstCon = Global.conRewards;

        signCount = Global.signCount;

        // These calls omit the include-inactive flag, so only active child sprites and labels are
        // collected.
        UISprite[] items1 = item1.GetComponentsInChildren<UISprite>();
        UISprite[] items2 = item2.GetComponentsInChildren<UISprite>();
        UISprite[] items3 = item3.GetComponentsInChildren<UISprite>();
        UISprite[] items4 = item4.GetComponentsInChildren<UISprite>();
        UISprite[] items5 = item5.GetComponentsInChildren<UISprite>();
        UISprite[] items6 = item6.GetComponentsInChildren<UISprite>();
        UISprite[] items7 = item7.GetComponentsInChildren<UISprite>();

        List<UISprite> lsp1 = new List<UISprite>();
        List<UISprite> lsp2 = new List<UISprite>();
        List<UISprite> lsp3 = new List<UISprite>();
        List<UISprite> lsp4 = new List<UISprite>();
        List<UISprite> lsp5 = new List<UISprite>();
        List<UISprite> lsp6 = new List<UISprite>();
        List<UISprite> lsp7 = new List<UISprite>();

        UILabel[] lblItems1 = item1.GetComponentsInChildren<UILabel>();
        UILabel[] lblItems2 = item2.GetComponentsInChildren<UILabel>();
        UILabel[] lblItems3 = item3.GetComponentsInChildren<UILabel>();
        UILabel[] lblItems4 = item4.GetComponentsInChildren<UILabel>();
        UILabel[] lblItems5 = item5.GetComponentsInChildren<UILabel>();
        UILabel[] lblItems6 = item6.GetComponentsInChildren<UILabel>();
        UILabel[] lblItems7 = item7.GetComponentsInChildren<UILabel>();

        GameObject[] items = { item1, item2, item3, item4, item5, item6, item7 };

        DateTime dt = DateTime.Now;
        int currentMonthdays = DateTime.DaysInMonth(dt.Year, dt.Month);

        // Finds each slot's "lingqu" sprite (the last one, if several share the name) and sets it
        // from Global.signCount alone, so all seven slots get the same look.
        for (int j = 0; j < 7; j++)
        {
            GameObject go = items[j];
            UISprite[] sps = go.GetComponentsInChildren<UISprite>();
            UISprite lingquSp = null;
            foreach (UISprite sp in sps)
            {
                if (sp.name == "lingqu")
                {
                    lingquSp = sp;
                }
            }
            // From 3 signed days up, every slot gets "bunner". Below 3, the month-length test
            // would need a count of 28 or more, so those slots get "hui". Example: a count of 2 in
            // a 30-day month gives "hui".
            if (3 <= Global.signCount)
            {
                if (lingquSp != null)
                {
                    lingquSp.spriteName = "bunner";
                }
            }
            else if (7 <= Global.signCount)
            {
                if (lingquSp != null)
                {
                    lingquSp.spriteName = "bunner";
                }
            }
            else
            {
                if (currentMonthdays == Global.signCount)
                {
                    if (lingquSp != null)
                    {
                        lingquSp.spriteName = "bunner";
                    }
                }
                else
                {
                    if (lingquSp != null)
                    {
                        lingquSp.spriteName = "hui";
                    }
                }
            }
        }

        // Each slot's "items" icon sprites are collected in child order and hidden. SetAward
        // re-shows one per reward, so spare icons stay hidden.
        for (int i = 0; i < items1.Length; i++)
        {
            if (items1[i].name == "items")
            {
                lsp1.Add(items1[i]);
                NGUITools.SetActive(items1[i].gameObject, false);
            }
        }
        for (int i = 0; i < items2.Length; i++)
        {
            if (items2[i].name == "items")
            {
                lsp2.Add(items2[i]);
                NGUITools.SetActive(items2[i].gameObject, false);
            }
        }
        for (int i = 0; i < items3.Length; i++)
        {
            if (items3[i].name == "items")
            {
                lsp3.Add(items3[i]);
                NGUITools.SetActive(items3[i].gameObject, false);
            }
        }
        for (int i = 0; i < items4.Length; i++)
        {
            if (items4[i].name == "items")
            {
                lsp4.Add(items4[i]);
                NGUITools.SetActive(items4[i].gameObject, false);
            }
        }
        for (int i = 0; i < items5.Length; i++)
        {
            if (items5[i].name == "items")
            {
                lsp5.Add(items5[i]);
                NGUITools.SetActive(items5[i].gameObject, false);
            }
        }
        for (int i = 0; i < items6.Length; i++)
        {
            if (items6[i].name == "items")
            {
                lsp6.Add(items6[i]);
                NGUITools.SetActive(items6[i].gameObject, false);
            }
        }
        for (int i = 0; i < items7.Length; i++)
        {
            if (items7[i].name == "items")
            {
                lsp7.Add(items7[i]);
                NGUITools.SetActive(items7[i].gameObject, false);
            }
        }
        // Slot j shows Global.conRewards[j].
        SetAward(lsp1, lblItems1, 0);
        SetAward(lsp2, lblItems2, 1);
        SetAward(lsp3, lblItems3, 2);
        SetAward(lsp4, lblItems4, 3);
        SetAward(lsp5, lblItems5, 4);
        SetAward(lsp6, lblItems6, 5);
        SetAward(lsp7, lblItems7, 6);

        // One slot gets its "xuanzhong" sprites shown and every other slot has them hidden; with
        // nothing signed, that slot is index 0.
        if (Global.signCount == 0)
        {
            for (int i = 0; i < items.Length; i++)
            {
                if (Global.signCount == i)
                {
                    UISprite[] sps = items[i].GetComponentsInChildren<UISprite>();
                    UISprite uisp = null;
                    foreach (UISprite sp in sps)
                    {
                        if (sp.name == "xuanzhong")
                        {
                            uisp = sp;
                            NGUITools.SetActive(uisp.gameObject, true);
                        }
                    }
                }
                else
                {
                    UISprite[] sps = items[i].GetComponentsInChildren<UISprite>();
                    UISprite uisp = null;
                    foreach (UISprite sp in sps)
                    {
                        if (sp.name == "xuanzhong")
                        {
                            uisp = sp;
                            NGUITools.SetActive(uisp.gameObject, false);
                        }
                    }
                }
            }
        }
        else
        {
            // With days signed, the highlighted slot is the last signed one (index signCount - 1)
            // when CalcGapDay of Global.lastDate returns 0 or all seven are signed. Otherwise it
            // is the next slot (index signCount). Example: a count of 3 with a gap of 0 highlights
            // index 2; with any other gap, index 3.
            for (int i = 0; i < items.Length; i++)
            {

                if (Global.signCount == 6 && NetSendManager.CalcGapDay(Global.lastDate) == 0)
                {
                    if (Global.signCount - 1 == i)
                    {
                        UISprite[] sps = items[i].GetComponentsInChildren<UISprite>();
                        UISprite uisp = null;
                        foreach (UISprite sp in sps)
                        {
                            if (sp.name == "xuanzhong")
                            {
                                uisp = sp;
                                NGUITools.SetActive(uisp.gameObject, true);
                            }
                        }
                    }
                    else
                    {
                        UISprite[] sps = items[i].GetComponentsInChildren<UISprite>();
                        UISprite uisp = null;
                        foreach (UISprite sp in sps)
                        {
                            if (sp.name == "xuanzhong")
                            {
                                uisp = sp;
                                NGUITools.SetActive(uisp.gameObject, false);
                            }
                        }
                    }
                }
                else if (Global.signCount == 7)
                {
                    if (Global.signCount - 1 == i)
                    {
                        UISprite[] sps = items[i].GetComponentsInChildren<UISprite>();
                        UISprite uisp = null;
                        foreach (UISprite sp in sps)
                        {
                            if (sp.name == "xuanzhong")
                            {
                                uisp = sp;
                                NGUITools.SetActive(uisp.gameObject, true);
                            }
                        }
                    }
                    else
                    {
                        UISprite[] sps = items[i].GetComponentsInChildren<UISprite>();
                        UISprite uisp = null;
                        foreach (UISprite sp in sps)
                        {
                            if (sp.name == "xuanzhong")
                            {
                                uisp = sp;
                                NGUITools.SetActive(uisp.gameObject, false);
                            }
                        }
                    }
                }
                else
                {
                    if (NetSendManager.CalcGapDay(Global.lastDate) == 0)
                    {
                        if (Global.signCount - 1 == i)
                        {
                            UISprite[] sps = items[i].GetComponentsInChildren<UISprite>();
                            UISprite uisp = null;
                            foreach (UISprite sp in sps)
                            {
                                if (sp.name == "xuanzhong")
                                {
                                    uisp = sp;
                                    NGUITools.SetActive(uisp.gameObject, true);
                                }
                            }
                        }
                        else
                        {
                            UISprite[] sps = items[i].GetComponentsInChildren<UISprite>();
                            UISprite uisp = null;
                            foreach (UISprite sp in sps)
                            {
                                if (sp.name == "xuanzhong")
                                {
                                    uisp = sp;
                                    NGUITools.SetActive(uisp.gameObject, false);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (Global.signCount == i)
                        {
                            UISprite[] sps = items[i].GetComponentsInChildren<UISprite>();
                            UISprite uisp = null;
                            foreach (UISprite sp in sps)
                            {
                                if (sp.name == "xuanzhong")
                                {
                                    uisp = sp;
                                    NGUITools.SetActive(uisp.gameObject, true);
                                }
                            }
                        }
                        else
                        {
                            UISprite[] sps = items[i].GetComponentsInChildren<UISprite>();
                            UISprite uisp = null;
                            foreach (UISprite sp in sps)
                            {
                                if (sp.name == "xuanzhong")
                                {
                                    uisp = sp;
                                    NGUITools.SetActive(uisp.gameObject, false);
                                }
                            }
                        }
                    }

                }

            }
        }



    }

    /// <summary>
    /// Sets the get already.
    /// </summary>
    public void setGetAlready()
    {
        // Shows the claimed marker of each slot whose conRewards entry is drawn; the list may hold
        // at most seven entries, one per marker.
        UIButton[] bts = { bt1, bt2, bt3 };
        UISprite[] sp = { lingquok1, lingquok2, lingquok3, lingquok4, lingquok5, lingquok6, lingquok7 };
        for (int i = 0; i < Global.conRewards.Count; i++)
        {
            Protocol.ConRewards data = Global.conRewards[i];

            if (data.isDraw == true)
            {
                NGUITools.SetActive(sp[i].gameObject, true);
                
            }
            else
            {
                NGUITools.SetActive(sp[i].gameObject, false);
            }
        }

        // With nothing signed, the claim button keeps its current state. Otherwise it is enabled
        // exactly when the reward of the slot Init highlights is undrawn: index signCount - 1 when
        // the gap is 0 or all seven are signed, else index signCount. Example: a count of 2 with a
        // non-zero gap checks conRewards[2].
        if (Global.signCount != 0)
        {
            if (NetSendManager.CalcGapDay(Global.lastDate) == 0)
            {
                if (Global.conRewards[Global.signCount - 1].isDraw)
                {
                    btnne.isEnabled = false;
                }
                else
                {
                    btnne.isEnabled = true;
                }

            }
            else
            {
                if (Global.signCount == 7)
                {
                    if (Global.conRewards[Global.signCount - 1].isDraw)
                    {
                        btnne.isEnabled = false;
                    }
                    else
                    {
                        btnne.isEnabled = true;
                    }
                }
                else
                {
                    if (Global.conRewards[Global.signCount].isDraw)
                    {
                        btnne.isEnabled = false;
                    }
                    else
                    {
                        btnne.isEnabled = true;
                    }
                }
            }
        }



    }

    /// <summary>
    /// Shows one icon per reward of Global.conRewards[index] and writes "x" plus that reward's
    /// count. lsp1 needs at least as many sprites as there are rewards. clb1 needs one more label
    /// than rewards, because label 0 is skipped and keeps its text.
    /// </summary>
    private void SetAward(List<UISprite> lsp1, UILabel[] clb1, int index)
    {
        int conIndex = index;
        List<Protocol.ConRewards> conRewards = Global.conRewards;
        for (int i = 0; i < conRewards[conIndex].rewards.Count; i++)
        {
            NGUITools.SetActive(lsp1[i].gameObject, true);
            int id = conRewards[conIndex].rewards[i].RewardItemId;
            UISprite isp = lsp1[i];
            clb1[i + 1].text = ("x" + conRewards[conIndex].rewards[i].RewardItemCount);
            // Logs only the entry's first reward, once on every pass of the loop.
            Debug.Log("data.rewards[0].RewardItemId = " + conRewards[conIndex].rewards[0].RewardItemId);
            Debug.Log("data.rewards[0].RewardType = " + conRewards[conIndex].rewards[0].RewardType);
            // Pets and artifacts take their icon from their own tables, and every other listed
            // type from DBC_Item. Gold and Crystal use Icon2 instead of Icon. An unlisted type
            // keeps the icon's existing sprite but still shows the count.
            switch (conRewards[conIndex].rewards[i].RewardType)
            {
                case Type_Item.Pet:
                    DBC_Attribute_Pet pet = DBC_Attribute_Pet.GetById(id);
                    isp.spriteName = pet.Icon;
                    break;
                case Type_Item.Artifact:
                    DBC_Attribute_Artifact Components = DBC_Attribute_Artifact.GetById(id);
                    isp.spriteName = Components.Icon;
                    break;
                case Type_Item.Gold:
                    DBC_Item gold = DBC_Item.GetById(id);
                    isp.spriteName = gold.Icon2;
                    break;
                case Type_Item.Weapon:
                    DBC_Item weapon = DBC_Item.GetById(id);
                    isp.spriteName = weapon.Icon;
                    break;
                case Type_Item.Heart:
                    DBC_Item heart = DBC_Item.GetById(id);
                    isp.spriteName = heart.Icon; ;
                    break;
                case Type_Item.Crystal:
                    DBC_Item cash = DBC_Item.GetById(id);
                    isp.spriteName = cash.Icon2;
                    break;
                case Type_Item.StoreItem:
                    DBC_Item item = DBC_Item.GetById(id);
                    isp.spriteName = item.Icon;
                    break;
                default:
                    break;
            }

        }
    }
}
