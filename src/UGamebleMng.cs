/*
 * Runs the pick-a-box round. It hands shuffled summon items to the boxes, animates them gathering
 * and spreading, takes one click, reveals every box and reports the pick to the server. Timing is
 * a chain of Invoke calls: Init, then ShakeBox after 1.6 s, then SplitBox 1.5 s later, and each
 * box re-enables its collider as its split ends. OnBoxClick records the chosen box and calls
 * OnOpnBox a second later; OnOpnBox gives item 0 to that box and spreads the rest at random.
 * Re-summon reveals the other two boxes, and confirm either starts another summon or shows
 * results.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Protocol;
using System.Linq;

public class UGamebleMng : MonoBehaviour 
{
    /// <summary>
    /// Init draws one item per listed box and removes it from its copy, so the item list must be at
    /// least as long as this list.
    /// </summary>
    public List<UGamebleBox> GamebleBox_List = new List<UGamebleBox>();
    public GameObject ReSummon_Btn;
    public GameObject Cofirm_Btn;
    public GameObject Ment_Obj;
    public GameObject Key_Count_Obj; //박스 상단에 표시되는 갯수 표시
    public GameObject Event_Obj;
    /// <summary>
    /// The list passed to Init; entry 0 is given to the chosen box in OnOpnBox and OnOpnBox2, and
    /// the rest go to the other boxes.
    /// </summary>
    List<GameStageSummonItem> Summon_Item_List;

    /// <summary>
    /// World position of the confirm button at Start, put back whenever both buttons are shown.
    /// </summary>
    Vector3 Btn_Orgin_Pos;

    // Use this for initialization
	void Start () {
        Btn_Orgin_Pos = Cofirm_Btn.transform.position;
	}

    public void Init(List<GameStageSummonItem> items)
    {
        Summon_Item_List = items;
        // Items are drawn from a copy, so removing them here leaves Summon_Item_List whole for
        // OnOpnBox to read later.
        List<GameStageSummonItem> list = new List<GameStageSummonItem>(items);

        foreach (var box in GamebleBox_List)
        {
            NGUITools.SetActive(box.gameObject, true);

            // The integer Random.Range excludes its upper bound, so with 3 items the index comes
            // from 0..2, then 0..1, then 0.
            int index = UnityEngine.Random.Range(0, list.Count);

            box.Init(list[index]);
            list.RemoveAt(index);
        }

        GameObject txt_root = Global.GetChild(ReSummon_Btn, "SummonLabel");
        if (null != txt_root)
        {
            UILabel lb = txt_root.GetComponent<UILabel>();
            if (null != lb)
            {
                lb.text = "获得剩余物品";
            }
        }

        UILabel btn_lb = Cofirm_Btn.GetComponentInChildren<UILabel>();
        if (null != btn_lb)
        {
            btn_lb.text = Global.GetUITableString(Type_UIText.INGAME_BUTTON_01);
        }

        NGUITools.SetActive(Key_Count_Obj, true);
        NGUITools.SetActive(ReSummon_Btn, false);
        NGUITools.SetActive(Cofirm_Btn, false);
        NGUITools.SetActive(Event_Obj, false);
        NGUITools.SetActive(Ment_Obj, true);
        UILabel lb_ment = Ment_Obj.GetComponentInChildren<UILabel>();
        if (null != lb_ment)
        {
            lb_ment.text = Global.GetUITableString(Type_UIText.UI_TEXT_172);
        }
        lb_ment = Key_Count_Obj.GetComponentInChildren<UILabel>();
        if(null!=lb_ment)
        {
            // The shown number is one more than GetKeyCount returns; for example, 2 stored keys
            // display as 3.
            int nKeyCount = Global.Result.GetKeyCount() + 1;
            lb_ment.text = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_176), nKeyCount);
        }
        if (Type_DailyEvent.KeyDay == Global.DailyEvent)
        {
            NGUITools.SetActive(Event_Obj, true);
            UILabel eventLabel = Event_Obj.GetComponentInChildren<UILabel>();
            if (null != eventLabel)
            {
                // Event message rows are matched on this fixed EventType value.
                int eventType = 7;
                DBC_Message_Event msgEventData = DBC_Message_Event.First(d => d.EventType == eventType);
                if (msgEventData != null)
                {
                    eventLabel.text = msgEventData.GameStartScript;
                }
            }
        }

        // Clicking is allowed again for the new round, but the colliders stay off until each box's
        // split finishes.
        IsClick = false;
        // The 1.6 s delay leaves room for each box's 1 s insert delay plus its 0.5 s close before
        // the boxes gather.
        Invoke("ShakeBox", 1.6f);
    }

    public void ShakeBox( )
    {
        foreach (var box in GamebleBox_List)
        {
            box.ToCenter();
        }
        // The gather tween takes 0.5 s, and the split starts 1.5 s after the gather call.
        Invoke("SplitBox",1.5f);
    }

    void SplitBox()
    {
        foreach (var box in GamebleBox_List)
        {
            box.ToSplit();
        }
    }

    public void InsertItems()
    {
        foreach (var box in GamebleBox_List)
        {
            // The picked box keeps its item and only loses its rank effect; every other box
            // swallows its item.
            if (box.gameObject == Clicked_Box)
            {
                box.RemoveEffect();
                continue;
            }
            box.InsertItem();
        }
        // The 0.6 s delay covers the 0.5 s insert tween before the remaining boxes gather again.
        Invoke("ReShakeBox",0.6f);
    }

    public void ReShakeBox()
    {
        foreach (var box in GamebleBox_List)
        {
            if (box.gameObject == Clicked_Box)
                continue;

             box.ToCenter(); 
        }
        Invoke("Split2Box", 1.5f);
    }

    void Split2Box()
    {
        // The first non-clicked box moves right because isleft starts false, and every later one
        // moves left. With two boxes gathered at x = 0, they end 250 units either side of center.
        bool isleft = false;
        foreach (var box in GamebleBox_List)
        {
            if (box.gameObject == Clicked_Box)
                continue;
            box.ToSplitLeftRight(isleft);
            isleft = true;
        }
    }
    public void OnOpnBox()
    {
        List<GameStageSummonItem> tmplist = new List<GameStageSummonItem>();
        // The loop starts at 1 because entry 0 is reserved for the clicked box.
        for (int i = 1;i < Summon_Item_List.Count;i++)
        {
            tmplist.Add(Summon_Item_List[i]);
        }

        foreach (var box in GamebleBox_List)
        {
            // Hidden boxes take no item, so tmplist only has to cover the visible boxes that were
            // not clicked.
            if (box.gameObject.activeSelf == false)
            {
                continue;
            }
            box.EnableCollider(false);
            if (box.gameObject == Clicked_Box)
            {
                box.ShowItem(true, Summon_Item_List[0]);
                Debug.Log("Global.SummonItems.Count =" + Global.SummonItems.Count);
            }
            else
            {
                int index = UnityEngine.Random.Range(0,tmplist.Count);
                box.ShowItem(false, tmplist[index]);
                tmplist.RemoveAt(index);
            }
        }

        NGUITools.SetActive(Ment_Obj, false);
        // With exactly three items, the re-summon button appears and confirm returns to its
        // original spot; otherwise confirm is shown alone at x = 0.
        if (Summon_Item_List.Count == 3)
        {
            NGUITools.SetActive(ReSummon_Btn,true);
            NGUITools.SetActive(Cofirm_Btn, true);
            Cofirm_Btn.transform.position = Btn_Orgin_Pos;
        }
        else
        {
            Vector3 pos =Cofirm_Btn.transform.position;
            pos.x = 0.0f;
            Cofirm_Btn.transform.position = pos;
            NGUITools.SetActive(ReSummon_Btn, false);
            NGUITools.SetActive(Cofirm_Btn, true);
        }
        // Reports the pick for the current stage; the request carries only the stage ID.
        REQ_StageSummonItem msg = new REQ_StageSummonItem();
        msg.StageID = GameClearManager.Get.Stage_Data.ID;
        NetSendManager.Get.Send_StageSummonItem(msg);
    }

    /// <summary>
    /// Same steps as OnOpnBox, but with Clicked_Box2 as the box that gets entry 0, and it sends its
    /// own REQ_StageSummonItem for the stage.
    /// </summary>
    public void OnOpnBox2()
    {
        List<GameStageSummonItem> tmplist = new List<GameStageSummonItem>();
        for (int i = 1; i < Summon_Item_List.Count; i++)
        {
            tmplist.Add(Summon_Item_List[i]);
        }

        foreach (var box in GamebleBox_List)
        {
            if (box.gameObject.activeSelf == false)
            {
                continue;
            }
            box.EnableCollider(false);
            if (box.gameObject == Clicked_Box2)
            {
                box.ShowItem(true, Summon_Item_List[0]);
                Debug.Log("Global.SummonItems.Count =" + Global.SummonItems.Count);
            }
            else
            {
                int index = UnityEngine.Random.Range(0, tmplist.Count);
                box.ShowItem(false, tmplist[index]);
                tmplist.RemoveAt(index);
            }
        }

        NGUITools.SetActive(Ment_Obj, false);
        if (Summon_Item_List.Count == 3)
        {
            NGUITools.SetActive(ReSummon_Btn, true);
            NGUITools.SetActive(Cofirm_Btn, true);
            Cofirm_Btn.transform.position = Btn_Orgin_Pos;
        }
        else
        {
            Vector3 pos = Cofirm_Btn.transform.position;
            pos.x = 0.0f;
            Cofirm_Btn.transform.position = pos;
            NGUITools.SetActive(ReSummon_Btn, false);
            NGUITools.SetActive(Cofirm_Btn, true);
        }
        REQ_StageSummonItem msg = new REQ_StageSummonItem();
        msg.StageID = GameClearManager.Get.Stage_Data.ID;
        NetSendManager.Get.Send_StageSummonItem(msg);
    }

    /// <summary>
    /// Once a box is picked, IsClick makes OnBoxClick ignore further clicks until Init clears it.
    /// </summary>
    bool IsClick = false;
    /// <summary>
    /// Clicked_Box is the player's pick until re-summon reassigns it; Clicked_Box2 is set only by
    /// re-summon.
    /// </summary>
    GameObject Clicked_Box = null;
    GameObject Clicked_Box2 = null;
    public void OnBoxClick(GameObject clickedbox)
    {
        if (IsClick)
            return;

        foreach (var box in GamebleBox_List)
        {
            // All colliders go off together, so no second box can be picked during the 1 s bob
            // before OnOpnBox.
            box.EnableCollider(false);
        }
        GameSoundManager.Get.Play("UI_BoxOpen", false);
        Clicked_Box = clickedbox;
        IsClick = true;
        UGamebleBox gambleBox = clickedbox.GetComponent<UGamebleBox>();
        if (null != gambleBox)
        {
            gambleBox.OnClickBox();
        }
        Invoke("OnOpnBox", 1.0f);
    }

    public void OnReSummonClick()
    {
        // Fewer than 5 crystals shows a message box and changes nothing else.
        if(Global.PlayerInfo.UserInfoData.Crystal < 5)
        {
            UCommonMessageBoxTypeA.Get.SendMsg("钻石不足", UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
        }
        else
        {
            IsClick = false;

            // The clicked box is identified by its scene name, and the other two are then found by
            // name and revealed through OnOpnBox and OnOpnBox2. For example, after GamebleBox_2
            // the reveals go to GamebleBox_1 and GamebleBox_3. Any other name leaves IsClick false
            // and reveals nothing.
            if (Clicked_Box.name == "GamebleBox_1")
            {
                IsClick = true;
                Clicked_Box = GameObject.Find("GamebleBox_2");
                OnOpnBox();
                Clicked_Box2 = GameObject.Find("GamebleBox_3");
                OnOpnBox2();
            }
            else if (Clicked_Box.name == "GamebleBox_2")
            {
                IsClick = true;
                Clicked_Box = GameObject.Find("GamebleBox_1");
                OnOpnBox();
                Clicked_Box2 = GameObject.Find("GamebleBox_3");
                OnOpnBox2();
            }
            else if (Clicked_Box.name == "GamebleBox_3")
            {
                IsClick = true;
                Clicked_Box = GameObject.Find("GamebleBox_1");
                OnOpnBox();
                Clicked_Box2 = GameObject.Find("GamebleBox_2");
                OnOpnBox2();
            }
        }
    }

    public void OnConfimClick()
    {
        foreach (var box in GamebleBox_List)
        {
            box.RemoveEffect();
        }
        // Effects are already cleared above, so a missing SceneGame object or component only skips
        // the follow-up step.
        GameObject ob = GameObject.Find("SceneGame");
        if (null == ob)
            return;

        SceneGame game = ob.GetComponent<SceneGame>();
        if (null == game)
            return;

        // With keys left, the summon panel closes and another summon is requested for the stage.
        // Otherwise it closes and shows the normal result, or the special result when a SpecialMng
        // exists.
        if (Global.Result.GetKeyCount() > 0)
        {
            game.OffSummon();

            REQ_StageSummon msg = new REQ_StageSummon();
            msg.StageID = GameClearManager.Get.Stage_Data.ID;
            NetSendManager.Get.Send_StageSummon(msg);
        }
        else
        {
            game.OffSummon();
            if (null == GameStageManager.Get.SpecialMng)
            {
                //스페셜 게임이 아니다.
                game.OnMissionResult(GameClearManager.Get.bGameSuccess, GameClearManager.Get.ScoreAdd, GameClearManager.Get.GoldAdd);
            }
            else
            {
                game.OnSpecialResult(GameClearManager.Get.ScoreAdd, GameClearManager.Get.GoldAdd);
            }
        }
    }
}
