/*
 * Runs a two-tab pack store popup for types 4 and 5 in the same way as UEventStore. SetInfo
 * switches panels, tab sprites and buy button visibility and logs an open event. OnBuy hands the
 * type to the lobby with buytype 5 and logs a charge request. It reads and writes the same saved
 * keys as UEventStore, BuyEventStore and ShowEventStoreTime, so a purchase flag or show time set
 * by either affects both.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;

public class UEventStore1 : MonoBehaviour {
    public GameObject role;
    public GameObject pet;

    public UIButton btn1;
    public UIButton btn2;
    public UIButton BuyButton1;
    public UIButton BuyButton2;

    public int type = 1;

    void Awake () {
        Init();
    }

    void Start() {
    }

    void Init() {

    }

    public void SetInfo(int type) {
        Dictionary<string, System.Object> dic = new Dictionary<string, object>();

        this.type = type;
        if (type == 4) {
            NGUITools.SetActive(role, true);
            NGUITools.SetActive(pet, false);
            btn1.normalSprite = "alk_1";
            btn2.normalSprite = "xcjf_0";
            // Here the buy button is shown when the global flag is true, the opposite sense from
            // UEventStore, which hides it when its lobby check is true.
            if (Global.xinchuenlibao1) {
                NGUITools.SetActive(BuyButton1.gameObject, true);
            } else {
                NGUITools.SetActive(BuyButton1.gameObject, false);
            }
            dic.Add("艾丽卡的祝福", "打开");
        } else if (type == 5) {
            NGUITools.SetActive(role, false);
            NGUITools.SetActive(pet, true);
            btn1.normalSprite = "alk_0";
            btn2.normalSprite = "xcjf_1";
            if (Global.xinchuenlibao2) {
                NGUITools.SetActive(BuyButton2.gameObject, true);
            } else {
                NGUITools.SetActive(BuyButton2.gameObject, false);
            }
            dic.Add("新春降魔福袋", "打开");
        }
        TalkingDataGA.OnEvent("充值", dic);
    }

    public void OnClose() {
        NGUITools.SetActive(gameObject, false);
    }

    void OnCloseResult(bool result) {
        if (result == true) {
            NGUITools.SetActive(gameObject, false);
            GameDataSerializeManager.SetBoolUserID("BuyEventStore", true);
        }

        PopupManager.Get.PopupEventEnd();
    }

    public void OnBuy() {
        NGUITools.SetActive(gameObject, false);

        SceneLobby lobby = Global.GetLobbyScene();
        lobby.buyID = type;
        lobby.buytype = 5;

        string jiangpin = string.Empty;
        if (type == 4) {
            jiangpin = type + "#" + 2900 + "#艾丽卡的祝福#" + 1 + "#获得艾丽卡之心";
            TalkingDataGA.onPayMany("023", "TOOL26");
            // The charge amounts passed are 5 for type 4 and 30 for type 5, in CNY.
            TDGAVirtualCurrency.OnChargeRequest("023", "艾丽卡的祝福", 5d, "CNY", 0d, "腾讯-应用宝");
        } else if (type == 5) {
            jiangpin = type + "#" + 2500 + "#新春降魔福袋#" + 1 + "#获得三藏";
            TalkingDataGA.onPayMany("024", "TOOL27");
            TDGAVirtualCurrency.OnChargeRequest("024", "新春降魔福袋", 30d, "CNY", 0d, "腾讯-应用宝");
        }
    }

    public void ShowEventStore() {
        // Stores the short date only; IsShowEventStore relies on the missing time of day for its
        // one-day check.
        string curTime = string.Format("{0:d}", System.DateTime.Now);
        GameDataSerializeManager.SetStringUserID("ShowEventStoreTime", curTime);
    }

    public bool IsShowEventStore() {
        if (Global.PlayerInfo.EventStoreDataList.Count > 0 ) {
            if (GameDataSerializeManager.HasKeyUserID("BuyEventStore")) {
                System.DateTime CurTime = System.DateTime.Now;
                string oldTime = GameDataSerializeManager.GetStringUserID("ShowEventStoreTime", string.Empty);
                System.DateTime EndTime = System.DateTime.Parse(oldTime);

                // EndTime parses as midnight of the stored date, so this is true from the next
                // calendar day on.
                if ( (CurTime - EndTime).Days > 0 ) {
                    //当前时间  大于 上一次时间  那么就是一天啦...
                    return true;
                }
            } else {
                return true;
            }
        }
        return false;
    }
}
