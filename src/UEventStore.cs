/*
 * Runs a three-tab pack store popup. SetInfo(type) shows the role, pet or third panel for tabs 1
 * to 3, swaps the tab button sprites and hides the buy button when the lobby reports the pack
 * already held. It also logs an open event with the pack name. OnBuy hides the popup, hands the
 * stored type to the lobby as buyID with buytype 5 and logs a charge request. ShowEventStore and
 * IsShowEventStore share saved keys with UEventStore1 to limit reshowing to once per calendar day
 * once a purchase flag is set.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;

public class UEventStore : MonoBehaviour {
    public GameObject role;
    public GameObject pet;
    public GameObject bairong;
    
    public GameObject roleobj;
    public GameObject petobj;

    public UIButton btn1;
    public UIButton btn2;
    public UIButton btn3;
    public UIButton BuyButton1;
    public UIButton BuyButton2;
    public UIButton BuyButton3;

    /// <summary>
    /// Selected tab, written by SetInfo and read by OnBuy. Any value other than 1 to 3 leaves
    /// panels and buttons untouched and logs an empty event.
    /// </summary>
    public int type = 1;

    void Awake () {
        Init();
    }

    void Start() {
    }

    void Init() {

    }

    public void SetInfo(int type)
    {
     
        Dictionary<string, System.Object> dic = new Dictionary<string, object>();
        
        this.type = type;
        if (type == 1)
        {
            NGUITools.SetActive(role, true);
            NGUITools.SetActive(pet, false);
            NGUITools.SetActive(bairong, false);

            roleobj.SetActive(true);
            petobj.SetActive(false);

            // The selected tab's button uses the sprite ending in _1, and the other two use the
            // one ending in _0.
            btn1.normalSprite = "czxs_1";
            btn2.normalSprite = "slns_0";
            btn3.normalSprite = "lwlb_0";

            if (Global.GetLobbyScene().isHasHaxihou())
            {
                NGUITools.SetActive(BuyButton1.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(BuyButton1.gameObject, true);
            }
            
            dic.Add("新手礼包", "打开");
            
        }
        else if (type == 2)
        {
            NGUITools.SetActive(role, false);
            NGUITools.SetActive(pet, true);
            NGUITools.SetActive(bairong, false);
            roleobj.SetActive(false);
            petobj.SetActive(true);
            btn1.normalSprite = "czxs_0";
            btn2.normalSprite = "slns_1";
            btn3.normalSprite = "lwlb_0";
            if (Global.GetLobbyScene().isHasAili())
            {
                NGUITools.SetActive(BuyButton2.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(BuyButton2.gameObject, true);
            }
            
            dic.Add("维多利亚礼包", "打开");
        }
         else if (type == 3)
        {
            NGUITools.SetActive(role, false);
            NGUITools.SetActive(pet, false);
            NGUITools.SetActive(bairong, true);
            roleobj.SetActive(false);
            // petobj stays active for tab 3 as well as for tab 2.
            petobj.SetActive(true);
            btn1.normalSprite = "czxs_0";
            btn2.normalSprite = "slns_0";
            btn3.normalSprite = "lwlb_1";
            if (Global.GetLobbyScene().isHasbailong())
            {
                NGUITools.SetActive(BuyButton3.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(BuyButton3.gameObject, true);
            }
            dic.Add("白龙礼包", "打开");
        }
        TalkingDataGA.OnEvent("充值", dic);
    }

    public void OnClose() {
      NGUITools.SetActive(gameObject, false);
  
    }

    /// <summary>
    /// A true result hides the popup and sets the purchase flag that IsShowEventStore checks;
    /// PopupManager is told the popup ended in either case.
    /// </summary>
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

        if (type == 1)
        {
            // Joins type, a number, the pack name, a count and a description with '#', so type 1
            // gives a string starting "1#2900#".
            jiangpin = type + "#" + 2900 + "#超值新手礼包#" + 1 + "#获得超S级宠物小丸子";
                        
            TalkingDataGA.onPayMany("020", "TOOL23");
            // The charge amounts passed are 1, 15 and 28 for types 1, 2 and 3, in CNY.
            TDGAVirtualCurrency.OnChargeRequest("020", "超值新手礼包", 1d, "CNY", 0d, "腾讯-应用宝");
        }
    
        else if (type == 2)
        {
            jiangpin = type + "#" + 2500 + "#胜利女神礼包#" + 1 + "#获得S级维多利亚";

            TalkingDataGA.onPayMany("021", "TOOL24");
            TDGAVirtualCurrency.OnChargeRequest("021", "胜利女神礼包", 15d, "CNY", 0d, "腾讯-应用宝");
        }
    
        else if (type == 3)
        {
            jiangpin = type + "#" + 2500 + "#龙王礼包#" + 1 + "#获得超S级白龙";

            TalkingDataGA.onPayMany("022", "TOOL25");
            TDGAVirtualCurrency.OnChargeRequest("022", "龙王礼包", 28d, "CNY", 0d, "腾讯-应用宝");
        }
    }

    public void ShowEventStore()
    {
        // The {0:d} short date pattern drops the time of day, so the stored value parses back as
        // midnight of that date.
        string curTime =string.Format("{0:d}",System.DateTime.Now);
        GameDataSerializeManager.SetStringUserID("ShowEventStoreTime",curTime);
    }

    public bool IsShowEventStore()
    {
       if (Global.PlayerInfo.EventStoreDataList.Count > 0 )
       {
            if (GameDataSerializeManager.HasKeyUserID("BuyEventStore")){
                System.DateTime CurTime =  System.DateTime.Now;
                string oldTime =  GameDataSerializeManager.GetStringUserID("ShowEventStoreTime",string.Empty);
                System.DateTime EndTime =  System.DateTime.Parse(oldTime);

                // Because EndTime is midnight, Days reaches 1 on the next calendar day. If the
                // time was stored on one day and this check runs at 00:05 the next, the span is 1
                // day 5 minutes and the popup shows again.
                if ( (CurTime - EndTime).Days > 0 ){
                    //当前时间  大于 上一次时间  那么就是一天啦..

                    return true;
                }
            }
            else
            {
                return true;
            }
       }
        // An empty event store list hides the popup whatever the saved keys hold.
        return false;
    }
}
