/*
 * Drives the in-game mission panel. It hides every mission widget on Awake, shows the ones that
 * match a clear condition in Init, rewrites progress text in UpdateClearValue, stamps the mission
 * label in CompleteMission, and passes each collected clear item to the matching piece display in
 * OnCollectItem. Conditions and stage text come from GameClearManager, and Init and OnCollectItem
 * map clear-item kinds to UI objects with matching switches. Init must run before the other
 * updates, since it activates the item display and resets its pieces and progress label.
 */
using UnityEngine;

public class UGameClear : MonoBehaviour {

    /// <summary>
    /// Holds a child label whose text is the time value sent through UpdateClearValue.
    /// </summary>
    public GameObject TimeLImtUI;

    public GameObject SwordItemUI;
    public GameObject KeyItemUI;
    public GameObject MapItemUI;
    public GameObject PurposeLabelUI;

    public GameObject NecklaceUI;
    public GameObject HolyBoneUI;
    public GameObject PowersealUI;
    public GameObject SeallockUI;
    public GameObject SoulbottleUI;

    /// <summary>
    /// Star and StarProgess show only on stages without a special manager; see Init.
    /// </summary>
    public GameObject Star;
    public GameObject StarProgess;

    private void Awake()
    {
        // Starts with everything hidden so that only the widgets Init enables appear.
        this.AllOffUI();
    }

	// Use this for initialization
	void Start () {        
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Hides every mission widget, both star objects and the wave gauge, whatever the goal.
    /// </summary>
    public void AllOffUI()
    {
        NGUITools.SetActive(TimeLImtUI, false);
        NGUITools.SetActive(PurposeLabelUI, false);

        //Item
        NGUITools.SetActive(SwordItemUI, false);
        NGUITools.SetActive(KeyItemUI, false);
        NGUITools.SetActive(MapItemUI, false);

        NGUITools.SetActive(NecklaceUI, false);
        NGUITools.SetActive(HolyBoneUI, false);
        NGUITools.SetActive(PowersealUI, false);
        NGUITools.SetActive(SeallockUI, false);
        NGUITools.SetActive(SoulbottleUI, false);

        // The wave gauge belongs to GameClearManager but is hidden here with the rest.
        NGUITools.SetActive(GameClearManager.Get.Wave_Gauge, false);

        NGUITools.SetActive(Star, false);
        NGUITools.SetActive(StarProgess, false);
    }

    public void Init(Type_ClearCondition e)
    {
        // Stars show on normal stages and are hidden whenever GameStageManager has a special
        // manager.
        if (GameStageManager.Get.SpecialMng == null)
        {
            NGUITools.SetActive(Star, true);
            NGUITools.SetActive(StarProgess, true);
        }
        else
        {
            NGUITools.SetActive(Star, false);
            NGUITools.SetActive(StarProgess, false);
        }

        switch (e)
        { 
            // Kill-all and boss goals share one branch that shows the stage's mission script text.
            case Type_ClearCondition.AllKill:
            case Type_ClearCondition.BossKill:
                {
                    // When the stage also has a clear-item condition, this branch returns early,
                    // which skips both the purpose label and the stamp reset at the end.
                    GameClearCondition condition = GameClearManager.Get.GetCondition(Type_ClearCondition.ClearItem);
                    if (null != condition)
                        return;

                    NGUITools.SetActive(PurposeLabelUI, true);
                    UILabel l = PurposeLabelUI.GetComponent<UILabel>();
                    l.text = GameClearManager.Get.Stage_Data.MissonScript;
                    break;
                }
            // Recovery and score-limit goals show the same stage script text as the kill goals,
            // without the clear-item check.
            case Type_ClearCondition.Recovery:
                {
                    NGUITools.SetActive(PurposeLabelUI, true);
                    UILabel l = PurposeLabelUI.GetComponent<UILabel>();
                    l.text = GameClearManager.Get.Stage_Data.MissonScript;
                    break;
                }
            // Kill count, kidnap and clear-target goals only show the label here; UpdateClearValue
            // fills in their progress text.
            case Type_ClearCondition.KillCount:
                {
                    NGUITools.SetActive(PurposeLabelUI, true);
                    break;
                }
            case Type_ClearCondition.ScoreLimit:
                {
                    NGUITools.SetActive(PurposeLabelUI, true);
                    UILabel l = PurposeLabelUI.GetComponent<UILabel>();
                    l.text = GameClearManager.Get.Stage_Data.MissonScript;
                    break;
                }
            case Type_ClearCondition.TimeLimit_Failed:
            case Type_ClearCondition.TimeLimit_Complete:
                {
                    NGUITools.SetActive(TimeLImtUI, true);
                    // The purpose label is shown with the stage script only when neither rune
                    // condition exists; otherwise only the timer appears here.
                    GameClearCondition condition = GameClearManager.Get.GetCondition(Type_ClearCondition.RuneCollect01);
                    GameClearCondition condition2 = GameClearManager.Get.GetCondition(Type_ClearCondition.RuneCollect02);
                    if (condition == null && condition2 == null)
                    {
                        NGUITools.SetActive(PurposeLabelUI, true);
                        UILabel l = PurposeLabelUI.GetComponent<UILabel>();
                        l.text = GameClearManager.Get.Stage_Data.MissonScript;
                    }
                }
                break;

            case Type_ClearCondition.Kidnap:
                {
                    NGUITools.SetActive(PurposeLabelUI, true);
                    break;
                }
            case Type_ClearCondition.ClearTarget:
                {
                    NGUITools.SetActive(PurposeLabelUI, true);
                    break;
                }
            case Type_ClearCondition.ClearItem:
                {
                    // Returns without showing any item when the condition or its item attribute is
                    // missing, which also skips the stamp reset.
                    GameClearCondition condition = GameClearManager.Get.GetCondition(e);
                    if (null == condition)
                        return;

                    DBC_Attribute_ClearItem attr = DBC_Attribute_ClearItem.GetById(condition.Item_Value);
                    if (null == attr)
                        return;

                    // Picks which of the eight item displays matches the table's item kind; each
                    // display has its own pieces and progress label.
                    Type_ClearItem item_type = (Type_ClearItem)attr.ClearItem_Type;
                    UCollectItem control = null;
                    GameObject item_obj = null;
                    switch (item_type)
                    { 
                        case Type_ClearItem.GoldenKey:
                            {
                                item_obj = KeyItemUI;
                                break;
                            }
                        case Type_ClearItem.Map:
                            {
                                item_obj = MapItemUI;
                                break;
                            }
                        case Type_ClearItem.Devil_Sword:
                            {
                                item_obj = SwordItemUI;
                                break;
                            }
                        case Type_ClearItem.CursedNecklace:
                            {
                                item_obj = NecklaceUI;
                                break;
                            }
                        case Type_ClearItem.HolyBone:
                            {
                                item_obj = HolyBoneUI;
                                break;
                            }
                        case Type_ClearItem.PowerSeal:
                            {
                                item_obj = PowersealUI;
                                break;
                            }
                        case Type_ClearItem.SealedLock:
                            {
                                item_obj = SeallockUI;
                                break;
                            }
                        case Type_ClearItem.SoulBottle:
                            {
                                item_obj = SoulbottleUI;
                                break;
                            }
                    }
                    // Activates the chosen display before its label and pieces are set up.
                    NGUITools.SetActive(item_obj, true);
                    control = item_obj.GetComponent<UCollectItem>();
                    if (null != item_obj)
                    {
                        GameObject label_obj = Global.GetChild(item_obj, "ProgressLabel");
                        if (null != label_obj)
                        { 
                            UILabel l = label_obj.GetComponent<UILabel>();
                            // Starts the progress label at zero of the goal, for example 0 and 5
                            // when Clear_Value is 5, in the table's format string.
                            l.text = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_219), 0, condition.Clear_Value);
                        }
                    }                                 

                    // Init hides every piece sprite, so pieces reappear one by one as
                    // OnCollectItem sends them.
                    if (null != control)
                        control.Init(); 

                    break;
                }
            // Rune goals show the purpose label; its text comes later from UpdateClearValue.
            case Type_ClearCondition.RuneCollect01:
            case Type_ClearCondition.RuneCollect02:
                 NGUITools.SetActive(PurposeLabelUI, true);
                 break;
        }

        // Every path that reaches this point hides the success stamp, so CompleteMission can
        // animate it again.
        GameObject stamp_obj = Global.GetChild(PurposeLabelUI, "SuccessStamp");
        NGUITools.SetActive(stamp_obj, false);
    }

    public void CompleteMission()
    {
        GameObject o = Global.GetChild(PurposeLabelUI, "SuccessStamp");
        // Only the first call plays the stamp sound and animation; later calls while the stamp is
        // active do nothing.
        if (null != o && false == o.activeSelf)
        {
            GameSoundManager.Get.Play("Mission_Stamp", false);
            NGUITools.SetActive(o, true);
            TweenScale s = o.GetComponent<TweenScale>();
            if (null != s)
            {
                // Rewinds the scale tween so it plays from the start each time the stamp appears.
                s.ResetToBeginning();
                s.Toggle();
            }
        }  
    }

    /// <summary>
    /// Rewrites one goal's progress text from v; condition types without a case here are ignored.
    /// </summary>
    public void UpdateClearValue(Type_ClearCondition e, int v)
    {
        switch (e)
        {
            case Type_ClearCondition.KillCount:
                {
                    // Uses the first label under the purpose object; for example, v of 7 with a
                    // Clear_Value of 20 fills the format with 7 and 20.
                    UILabel l = PurposeLabelUI.GetComponentInChildren<UILabel>();
                    GameClearCondition condition = GameClearManager.Get.GetCondition(Type_ClearCondition.KillCount);
                    l.text = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_220), v, condition.Clear_Value);
                    break;
                }
            case Type_ClearCondition.TimeLimit_Failed:
            case Type_ClearCondition.TimeLimit_Complete:
                {
                    UILabel l = TimeLImtUI.GetComponentInChildren<UILabel>();
                    // The time label shows v as a bare integer with no formatting.
                    l.text = v.ToString();
                    break;
                }
            case Type_ClearCondition.Kidnap:
                {
                    UILabel l = PurposeLabelUI.GetComponentInChildren<UILabel>();
                    GameClearCondition condition = GameClearManager.Get.GetCondition(Type_ClearCondition.Kidnap);
                    l.text = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_221), v, condition.Clear_Value);
                    break;
                }
            case Type_ClearCondition.RuneCollect01:
            case Type_ClearCondition.RuneCollect02:
                {
                    UILabel l = PurposeLabelUI.GetComponentInChildren<UILabel>();
                    // Uses whichever rune condition the stage has, checking RuneCollect01 first;
                    // the format also takes a fixed item-name string from the UI table.
                    GameClearCondition condition = GameClearManager.Get.GetCondition(Type_ClearCondition.RuneCollect01);
                    if (null == condition)
                        condition = GameClearManager.Get.GetCondition(Type_ClearCondition.RuneCollect02);
                    l.text = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_222), Global.GetUITableString(Type_UIText.UI_TEXT_293), v, condition.Clear_Value);
                    break;
                }
            case Type_ClearCondition.ClearTarget:
                {
                    UILabel l = PurposeLabelUI.GetComponentInChildren<UILabel>();
                    GameClearCondition condition = GameClearManager.Get.GetCondition(Type_ClearCondition.ClearTarget);
                    // Returns without changes if the condition or the target monster's table entry
                    // is missing.
                    if (null == condition)
                        return;

                    DBC_Attribute_NPCAbility attr = DBC_Attribute_NPCAbility.GetById(condition.Target_Monster);
                    if (null == attr)
                        return;

                    // The label names the target monster from the NPC table, followed by v against
                    // the condition's goal.
                    l.text = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_223), attr.DisplayName, v, condition.Clear_Value );
                    break;
                }
                
        }
    
    }

    public void OnCollectItem(Vector3 pos)
    {
        // Ignores pickups on stages without a clear-item condition, or whose item id has no table
        // entry.
        GameClearCondition condition = GameClearManager.Get.GetCondition(Type_ClearCondition.ClearItem);
        if (null == condition)
            return;

        DBC_Attribute_ClearItem attr = DBC_Attribute_ClearItem.GetById(condition.Item_Value);
        if (null == attr)
            return;

        // Uses the same kind-to-display mapping as Init, so both switches must change together
        // when an item kind is added.
        Type_ClearItem item_type = (Type_ClearItem)attr.ClearItem_Type;
        UCollectItem item_control = null;
        GameObject item_obj = null;
        switch (item_type)
        { 
            case Type_ClearItem.GoldenKey:
                {
                    item_control = KeyItemUI.GetComponent<UCollectItem>();
                    item_obj = KeyItemUI;
                    break;
                }
            case Type_ClearItem.Map:
                {
                    item_control = MapItemUI.GetComponent<UCollectItem>();
                    // Only the Map case also activates its display here; the others rely on Init
                    // having shown theirs.
                    NGUITools.SetActive(MapItemUI, true);
                    item_obj = MapItemUI;
                    break;
                }
            case Type_ClearItem.Devil_Sword:
                {
                    item_control = SwordItemUI.GetComponent<UCollectItem>();
                    item_obj = SwordItemUI;
                    break;
                }
            case Type_ClearItem.HolyBone:
                {
                    item_control = HolyBoneUI.GetComponent<UCollectItem>();
                    item_obj = HolyBoneUI;
                    break;
                }
            case Type_ClearItem.CursedNecklace:
                {
                    item_control = NecklaceUI.GetComponent<UCollectItem>();
                    item_obj = NecklaceUI;
                    break;
                }
            case Type_ClearItem.PowerSeal:
                {
                    item_control = PowersealUI.GetComponent<UCollectItem>();
                    item_obj = PowersealUI;
                    break;
                }
            case Type_ClearItem.SealedLock:
                {
                    item_control = SeallockUI.GetComponent<UCollectItem>();
                    item_obj = SeallockUI;
                    break;
                }
            case Type_ClearItem.SoulBottle:
                {
                    item_control = SoulbottleUI.GetComponent<UCollectItem>();
                    item_obj = SoulbottleUI;
                    break;
                }
        }
        if (null != item_obj)
        {
            GameObject label_obj = Global.GetChild(item_obj, "ProgressLabel");
            if (null != label_obj)
            {
                UILabel l = label_obj.GetComponent<UILabel>();
                // The count comes from the condition's Clear_Condtion_Value rather than being
                // tracked in this class.
                l.text = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_219), condition.Clear_Condtion_Value, condition.Clear_Value);
            }
        }

        if (null == item_control)
            return;

        // Hands the world pickup position to the piece display, which flies an effect from there
        // to a hidden piece.
        item_control.EnablePiece(pos);
    }
}
