/*
 * Draws and handles one entry of the character list. ChangeInfo fills in the name, icon, quality
 * border, weapon icon and stats from a ClientCharacterData. It then picks one of three layouts:
 * ChoiceCharacter for the character in use, OwnedOption for an owned one, or NotOwnedOption for
 * one not owned. Init runs from Awake and binds the child label, sprite, button and slider fields
 * by GameObject name; every later redraw writes through those fields. The button handlers go to
 * the lobby scene to pay, open a store or dialog, or open the upgrade screen, and select by
 * sending a network request. NotOwnedOption leaves the class's level-1 table row in character,
 * where OnBuyButton reads it, and ChangeInfo sets bChoiceCharacter, which switches on the spinning
 * highlight in Update.
 */
using DataTable;
using UnityEngine;
using System.Linq;
using Device;

//角色升级界面item列表
public class UCharacterListSelectItem : MonoBehaviour
{
    /// <summary>
    /// Highlight object that is shown and spun only while this entry shows the player's current
    /// character; EffectUpdate returns early when it is unassigned.
    /// </summary>
    public GameObject LoopSpriteObject;
    public GameObject ProgressForeground;

    /// <summary>
    /// Looked up by name in Init and left null when no active object named SceneLobby exists; with
    /// it null, OnReinforcementButton only closes the new-task hint.
    /// </summary>
    private SceneLobby SceneLobbyScript;
    /// <summary>
    /// The six quality border sprites are bound by child name in Init and repainted in ChangeInfo
    /// only for Quality 1 to 4.
    /// </summary>
    private UISprite BackGroundQualityCBAS = null;
    private UISprite BackGroundQualitytBottom = null;
    private UISprite BackGroundQualityLeftTop = null;
    private UISprite BackGroundQualityRightTop = null;
    private UISprite BackGroundQualityLeftBottom = null;
    private UISprite BackGroundQualityRightBottom = null;

    private UISprite CharSprite;
    private UISprite BuyItemSprite;
    private UISprite BackGround;
    private UISprite ItemSprite;

    private UILabel BuyPriceLabel;
    private UILabel UnLockCharacterDescLabel;
    private UILabel NameLabel;
    private UILabel AttackLabel;
    private UILabel LevelLabel1;
    private UILabel HPLabel;
    private UILabel MaxLevelDescLabel;

    private UISlider ReinforcementProgressBar;

    /// <summary>
    /// True only while the shown character matches the player's current character; Update spins the
    /// highlight only while it is set.
    /// </summary>
    private bool bChoiceCharacter = false;

    /// <summary>
    /// Degrees per second, so at 72 the highlight makes one full turn every 5 seconds (360 / 72).
    /// </summary>
    private float RotateSpeed = 72.0f;

    
    public GameObject ReinforcementButtonObjectBG;
    public GameObject ReinforcementButtonObject;
    public GameObject BuyButtonObject;
    public GameObject SelectButtonObject;
    public GameObject UnLockCharacterObject;
    public GameObject ChoiceCharacterObject;
    public GameObject MaxLevelCharacter;
    
    private UIButton BuyButton;
    private UIButton ReinforcementButton;
    private UIButton SelectButton;


    /// <summary>
    /// Level-1 table row of the shown character's class, written only by NotOwnedOption;
    /// OnBuyButton reads it, so it stays null until an unowned layout has been drawn.
    /// </summary>
    private DBC_Attribute_Char character;
    
    /// <summary>
    /// Data last drawn by ChangeInfo; IsUpdate compares it by reference to skip redraws of the same
    /// object.
    /// </summary>
    public ClientCharacterData CurrentCharData { get; set; }
    
    /// <summary>
    /// Binding the child components on wake means the label and sprite fields are looked up once
    /// instead of on every ChangeInfo.
    /// </summary>
    private void Awake()
    {
        Init();
    }
    
    private void Update()
    {
        if(bChoiceCharacter)
        {
            EffectUpdate();
        }
    }

    private void EffectUpdate()
    {
        if(null == LoopSpriteObject)
        {
            return;
        }
        // Negative z rotation scaled by frame time keeps the speed independent of frame rate, e.g.
        // 72 * 0.016 ≈ 1.15 degrees on a 60 fps frame.
        LoopSpriteObject.transform.Rotate(0, 0, -RotateSpeed*Time.deltaTime);
    }
    //角色购买方法
    public void OnBuyButton()
    {
        SceneLobby lobbyScript = Global.GetLobbyScene();
        if(lobbyScript != null)
        {

            // Starts as the Buy_Char item; for any character other than the two names checked next
            // it is replaced by the PriceType item, and only those two names can reach the
            // direct-payment branch.
            DBC_Item b = DBC_Item.GetById(character.Buy_Char);

            bool typeIs13 = (character.Name == "但丁" || character.Name == "三藏");
            if (!typeIs13)
            {
                UnityEngine.Debug.Log("RMB");
                b = DBC_Item.GetById(character.PriceType);
                
            }

            // Direct payment records the item ID and buy type 3 on the lobby. It then passes toPay
            // a '#'-joined string of item ID, Price times 100, name, 1 and name again; a Price of
            // 6 gives 600 in the second field. If the Buy_Char item is missing, these names fall
            // through to the choice below.
            if (b != null&&typeIs13)
            {


                SceneLobby     lobScript = Global.GetLobbyScene();
                lobScript.buyID = b.ID;
                lobScript.buytype = 3;

                string pInfo = b.ID +"#"+character.Price*100+"#"+character.Name+"#"+1+"#"+character.Name;

                lobScript.toPay(pInfo);

                return;
            }

                // This choice reads the displayed NameLabel text, not character: two names open
                // event store types 2 and 3, and every other name opens the purchase dialog for
                // CurrentCharData.
                if (NameLabel.text=="维多利亚"){
                    lobbyScript.showEventStoreByType(2);
                    }
                else if (NameLabel.text=="白龙"){
                    lobbyScript.showEventStoreByType(3);
                    }
                else{
                    lobbyScript.OnCharBuyDlgOpen(CurrentCharData);
                    }
        }
    }
    //人物升级方法
    public void OnReinforcementButton()
    {
        // The upgrade new-task hint is closed before the null checks, so it closes even when the
        // lobby or the data is missing.
        NewTask lNewTaskManager = Global.GetNewTask();
        lNewTaskManager.closeNewTask(NewTask.NT_ID_ROLE_UPLEVEL, 1);
        if(SceneLobbyScript != null && CurrentCharData != null)
        {
            SceneLobbyScript.OpenCharacterUpgrade(CurrentCharData);
            // The tutorial step advances only after the upgrade screen has been opened.
            if (GameCharacterTutorial.Get.IsTutorial())
            {
                GameCharacterTutorial.Get.OnTouch();
            }
        }
        
    }
    //人物选择方法
    public void OnSelectButton()
    {
        // Only sends the selection request with the row ID; CurrentCharData must be set before
        // this is called, and nothing on this entry changes here.
        GameNetSendWrapperManager.Get.SendSelectCharacter(CurrentCharData.AttributeChar.ID);
    }

    /// <summary>
    /// An owned character goes to selection, and any other goes to OnReinforcementButton, which
    /// opens the upgrade screen.
    /// </summary>
    public void selectOrReinforcementButton()
    {
        if(true == Global.PlayerInfo.IsOwnedCharacter(CurrentCharData.AttributeChar.ID))
        {
            OnSelectButton();
        }
        else
        {
            OnReinforcementButton();
        }
    }
    //更新局部刷新角色方法
    public void Refresh()
    {
        // Passes the data already shown, so IsUpdate lets the redraw through only when its
        // bRefresh flag is set or the tutorial is running; with no data shown yet, ChangeInfo
        // returns at once.
        ChangeInfo(CurrentCharData,false);
    }

    /// <summary>
    /// Skips only when all four hold: not forced, no tutorial, bRefresh false, and the same object
    /// as CurrentCharData. For example, two calls with one unflagged object redraw once, while a
    /// different object, even with equal contents, always redraws.
    /// </summary>
    private bool IsUpdate(ClientCharacterData data, bool forceUpdate)
    {
        if (!forceUpdate && !GameCharacterTutorial.Get.IsTutorial() &&
           (data.bRefresh == false) && (CurrentCharData == data))
        {
            return false;
        }
        return true;
    }
    //更新角色信息方法
    public void ChangeInfo(ClientCharacterData data,bool forceUpdate)
    {
        // Null data leaves the entry exactly as it was.
        if(data == null)
        {
            return;
        }

        if (!IsUpdate(data, forceUpdate))
        {
            return;
        }

        //清除更新标志
        data.bRefresh = false;

        // Stored after bRefresh is cleared, so a following Refresh with this same object is
        // skipped until something sets bRefresh again.
        CurrentCharData = data;

        // Reset before the current-character check, so a reused entry stops spinning when it is
        // given another character.
        bChoiceCharacter = false;

        Global.UISetLabelText(NameLabel, CurrentCharData.AttributeChar.Name);
        Global.UISetSprite(CharSprite, CurrentCharData.AttributeChar.Icon_Name);

        // Quality 1 to 4 each pick a sprite set for the bottom, the CBAS badge and the four
        // corners; any other value keeps the sprites from the previous data.
        if (CurrentCharData.AttributeChar.Quality == 1)
        {
            Global.UISetSprite(BackGroundQualitytBottom, "cheng1");
            Global.UISetSprite(BackGroundQualityCBAS, "Artifact_S");
            Global.UISetSprite(BackGroundQualityLeftTop, "cheng");
            Global.UISetSprite(BackGroundQualityRightTop, "cheng");
            Global.UISetSprite(BackGroundQualityLeftBottom, "cheng");
            Global.UISetSprite(BackGroundQualityRightBottom, "cheng");
        }
        else if (CurrentCharData.AttributeChar.Quality == 2)
        {
            Global.UISetSprite(BackGroundQualitytBottom, "zise");
            Global.UISetSprite(BackGroundQualityCBAS, "Artifact_A");
            Global.UISetSprite(BackGroundQualityLeftTop, "zise1");
            Global.UISetSprite(BackGroundQualityRightTop, "zise1");
            Global.UISetSprite(BackGroundQualityLeftBottom, "zise1");
            Global.UISetSprite(BackGroundQualityRightBottom, "zise1");
        }
        else if (CurrentCharData.AttributeChar.Quality == 3)
        {
            Global.UISetSprite(BackGroundQualitytBottom, "lan1");
            Global.UISetSprite(BackGroundQualityCBAS, "Artifact_B");
            Global.UISetSprite(BackGroundQualityLeftTop, "lan");
            Global.UISetSprite(BackGroundQualityRightTop, "lan");
            Global.UISetSprite(BackGroundQualityLeftBottom, "lan");
            Global.UISetSprite(BackGroundQualityRightBottom, "lan");
        }
        else if (CurrentCharData.AttributeChar.Quality == 4)
        {
            Global.UISetSprite(BackGroundQualitytBottom, "lv");
            Global.UISetSprite(BackGroundQualityCBAS, "Artifact_C");
            Global.UISetSprite(BackGroundQualityLeftTop, "lv1");
            Global.UISetSprite(BackGroundQualityRightTop, "lv1");
            Global.UISetSprite(BackGroundQualityLeftBottom, "lv1");
            Global.UISetSprite(BackGroundQualityRightBottom, "lv1");
        }

        // The weapon icon changes only when the basic weapon item exists; otherwise the previous
        // icon stays.
        DBC_Item itemDataBase = DBC_Item.GetById(CurrentCharData.AttributeChar.Client_BasicWeapon);
        if (itemDataBase != null)
        {
            Global.UISetSprite(ItemSprite, itemDataBase.Icon);
        }

        // Matching by row ID marks this entry as in use, scales it to 0.9 and shows the highlight;
        // a non-match scales it to 0.8 and resets the background to opaque white.
        ClientCharacterData CurrentChar = Global.PlayerInfo.GetCurrentCharacter();
        if (CurrentChar != null)
        {
            if (CurrentChar.AttributeChar.ID == CurrentCharData.AttributeChar.ID)
            {
                NGUITools.SetActive(LoopSpriteObject, true);
                bChoiceCharacter = true;
                gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                gameObject.transform.forward = new Vector3(0, 0, 9);
            }
            else
            {
                NGUITools.SetActive(LoopSpriteObject, false);
                bChoiceCharacter = false;
                gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                gameObject.transform.forward = new Vector3(0, 0, 7);
                BackGround.color = new Color(1, 1, 1, 1);
            }
        }
        else
        {
            // With no current character at all, the scale and forward vector keep their earlier
            // values.
            NGUITools.SetActive(LoopSpriteObject, false);
            BackGround.color = new Color(1, 1, 1, 1);
        }

        // Exactly one layout runs, checked in order: in use, then owned, then not owned.
        if (bChoiceCharacter)
        {
            //正在使用的角色
            ChoiceCharacter(CurrentCharData);
        }
        else if (Global.PlayerInfo.IsOwnedCharacter(CurrentCharData.AttributeChar.ID))
        {
            //已经拥有的角色
            OwnedOption(CurrentCharData);
        }
        else
        {
            //未拥有的角色
            NotOwnedOption(CurrentCharData);
        }
    }

    /// <summary>
    /// Hides the owned-state controls, then shows the unlock condition, price and stats taken from
    /// the table rather than from data.
    /// </summary>
    private void NotOwnedOption(ClientCharacterData data)
    {
        NGUITools.SetActive(ChoiceCharacterObject, false);
        NGUITools.SetActive(ReinforcementButtonObject, false);
        NGUITools.SetActive(ReinforcementButtonObjectBG, false);
        NGUITools.SetActive(SelectButtonObject, false);
        NGUITools.SetActive(MaxLevelCharacter, false);

        int level = 1;
        // The stats come from the class's level-1 row, found by Level and Class, and the row stays
        // in character for OnBuyButton.
        int classChar = data.AttributeChar.Class;
        //读出当前所属职业的第1级的数据
        character = DBC_Attribute_Char.First(d => (d.Level == level) && (d.Class == classChar));
        if (null != character)
        {
            NGUITools.SetActive(UnLockCharacterObject, true);
            NGUITools.SetActive(ReinforcementButtonObjectBG, false);
            Global.UISetLabelText(UnLockCharacterDescLabel, character.Acq_Condition);
            // The PriceType item decides how the price is shown. Item ID 3004 adds the 元 suffix
            // and hides the icon, any other item shows the bare number beside its icon, and no
            // item hides the buy button.
            DBC_Item item = DBC_Item.GetById(character.PriceType);
            if (item != null)
            {
                if(item.ID == 3004 )
                {
                    Global.UISetLabelText(BuyPriceLabel, character.Price.ToString() + "元");
                    NGUITools.SetActive(BuyItemSprite.gameObject, false);
                }
                else
                {
                    Global.UISetLabelText(BuyPriceLabel, character.Price.ToString());
                    NGUITools.SetActive(BuyItemSprite.gameObject, true);
                    Global.UISetSprite(BuyItemSprite, item.Icon);
                }

                NGUITools.SetActive(BuyButtonObject, true);
                //购买道具ID为3004;

                
                if (NameLabel.text == "爱丽")
                {
                    if (item.ID == 3004)
                    {
                        Global.UISetLabelText(BuyPriceLabel, character.Price.ToString() + "元");
                    }
                    else
                    {
                        Global.UISetLabelText(BuyPriceLabel, character.Price.ToString());
                    }
                    
                }
                if (NameLabel.text == "但丁")
                {
                    if (item.ID == 3004)
                    {
                        Global.UISetLabelText(BuyPriceLabel, character.Price.ToString() + "元");
                    }
                    else
                    {
                        Global.UISetLabelText(BuyPriceLabel, character.Price.ToString());
                    }
                    
                }
                if (NameLabel.text == "三藏")
                {
                    if (item.ID == 3004)
                    {
                        Global.UISetLabelText(BuyPriceLabel, character.Price.ToString() + "元");
                    }
                    else
                    {
                        Global.UISetLabelText(BuyPriceLabel, character.Price.ToString());
                    }
                    
                }
            }
            else
            {
                NGUITools.SetActive(BuyButtonObject, false);
            }
            // Resizes the currency sprite to its native pixel size even when it was hidden above.
            BuyItemSprite.MakePixelPerfect();
            // Every unowned character shows the level-1 row's level, damage and HP.
            Global.UISetLabelText(LevelLabel1, string.Format("Lv:{0}", character.Level));
            Global.UISetLabelText(AttackLabel, string.Format("攻击:{0}", character.Damage));
            Global.UISetLabelText(HPLabel, string.Format("生命:{0}", character.MaxHP));
        }
        else
        {
            // Without a level-1 row for the class, only the reinforcement background stays
            // visible.
            NGUITools.SetActive(BuyButtonObject, false);
            NGUITools.SetActive(UnLockCharacterObject, false);
            NGUITools.SetActive(ReinforcementButtonObjectBG, true);
        }
    }

    /// <summary>
    /// Layout for the character in use: shows the in-use marker, hides buy, unlock and select,
    /// keeps the upgrade button, and fills stats and progress from data's own row.
    /// </summary>
    private void ChoiceCharacter(ClientCharacterData data)
    {
        if(data == null)
        {
            return;
        }
        NGUITools.SetActive(ChoiceCharacterObject, true);
        NGUITools.SetActive(BuyButtonObject, false);
        NGUITools.SetActive(UnLockCharacterObject, false);
        NGUITools.SetActive(SelectButtonObject, false);

        // At level 60 or above the max-level marker shows and MaxLevelDescLabel keeps its old
        // text; below 60 that label gets the UI_TEXT_96 format filled with the level.
        if (data.AttributeChar.Level >= 60)
        {
            NGUITools.SetActive(MaxLevelCharacter, true);
            NGUITools.SetActive(ReinforcementButtonObject, true);
            NGUITools.SetActive(ReinforcementButtonObjectBG, true);
       
            Global.UISetLabelText(LevelLabel1, string.Format("Lv:{0}", data.AttributeChar.Level));
            Global.UISetLabelText(AttackLabel, string.Format("攻击:{0}", data.AttributeChar.Damage));
            Global.UISetLabelText(HPLabel, string.Format("生命:{0}", data.AttributeChar.MaxHP));
           
        }
        else
        {
            NGUITools.SetActive(MaxLevelCharacter, false);
            NGUITools.SetActive(ReinforcementButtonObject, true);
            NGUITools.SetActive(ReinforcementButtonObjectBG, true);

            Global.UISetLabelText(MaxLevelDescLabel, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_96), data.AttributeChar.Level));
            Global.UISetLabelText(AttackLabel, string.Format("攻击:{0}", data.AttributeChar.Damage));
            Global.UISetLabelText(LevelLabel1, string.Format("Lv:{0}",  data.AttributeChar.Level));
            Global.UISetLabelText(HPLabel, string.Format("生命:{0}", data.AttributeChar.MaxHP));
           
        }
        
        // Progress is level / 60 and needs server data and a level above 0, so level 30 gives 0.5
        // and level 60 gives 1.0; otherwise the bar is zeroed and its foreground hidden.
        if(data.ServerCharData != null && data.AttributeChar.Level > 0)
        {
            float per = (data.AttributeChar.Level/60.0f);
            Global.UISetProgress(ReinforcementProgressBar, per, 0);
            
            NGUITools.SetActive(ProgressForeground, true);
        }
        else
        {
            Global.UISetProgress(ReinforcementProgressBar, 0, 0);
            NGUITools.SetActive(ProgressForeground, false);
        }
    }

    /// <summary>
    /// Same as ChoiceCharacter except that the in-use marker stays hidden and the select button is
    /// shown.
    /// </summary>
    private void OwnedOption(ClientCharacterData data)
    {
        if (data == null)
        {
            return;
        }
        NGUITools.SetActive(ChoiceCharacterObject, false);
        NGUITools.SetActive(BuyButtonObject, false);
        NGUITools.SetActive(UnLockCharacterObject, false);
        NGUITools.SetActive(SelectButtonObject, true);
        if (data.AttributeChar.Level >= 60)
        {
            NGUITools.SetActive(MaxLevelCharacter, true);
            NGUITools.SetActive(ReinforcementButtonObject, true);
            NGUITools.SetActive(ReinforcementButtonObjectBG, true);
            Global.UISetLabelText(LevelLabel1, string.Format("Lv:{0}", data.AttributeChar.Level));
            Global.UISetLabelText(AttackLabel, string.Format("攻击:{0}", data.AttributeChar.Damage));
            Global.UISetLabelText(HPLabel, string.Format("生命:{0}", data.AttributeChar.MaxHP));

        }
        else
        {
            NGUITools.SetActive(MaxLevelCharacter, false);
            NGUITools.SetActive(ReinforcementButtonObject, true);
            NGUITools.SetActive(ReinforcementButtonObjectBG, true);
            Global.UISetLabelText(LevelLabel1, string.Format("Lv:{0}", data.AttributeChar.Level));
            Global.UISetLabelText(MaxLevelDescLabel, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_96), data.AttributeChar.Level));
            Global.UISetLabelText(AttackLabel, string.Format("攻击:{0}", data.AttributeChar.Damage));
            Global.UISetLabelText(HPLabel, string.Format("生命:{0}", data.AttributeChar.MaxHP));
        }

        if (data.ServerCharData != null && (data.AttributeChar.Level > 0))
        {
            // Same fill rule as ChoiceCharacter, e.g. level 45 gives 0.75.
            float per = (data.AttributeChar.Level / 60.0f);
            Global.UISetProgress(ReinforcementProgressBar, per, 0);
            NGUITools.SetActive(ProgressForeground, true);
        }
        else
        {
            Global.UISetProgress(ReinforcementProgressBar, 0, 0);
            NGUITools.SetActive(ProgressForeground, false);
        }
    }

    public ClientCharacterData GetInfo()
    {
        return CurrentCharData;
    }

    /// <summary>
    /// Walks the child components, inactive ones included, and matches them by GameObject name. A
    /// name that is not found leaves its field null, and when two children share a name the later
    /// one in the array wins.
    /// </summary>
    private void Init()
    {
        // Some labels only receive fixed localized text and are not kept; the others are stored
        // for ChangeInfo and the layout methods.
        UILabel[] rTextLabel = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < rTextLabel.Length; i++)
        {
            switch (rTextLabel[i].name)
            {
                case "BuyButtonLable":
                    rTextLabel[i].text = Global.GetUITableString(Type_UIText.CHAR_BUTTON_04);
                    break;

                case "ReinforcementButtonLable":
                    rTextLabel[i].text = Global.GetUITableString(Type_UIText.CHART_BUTTON_02);
                    break;

                case "UseRuneEquipLabel":
                    rTextLabel[i].text = Global.GetUITableString(Type_UIText.CHAR_TEXT_03);
                    break;
                    //移除了已拥有的设置字体
                case "SelectButtonLabel":
                    // The select button's label is blanked instead of localized.
                    rTextLabel[i].text = string.Empty;
                    break;

                case "ChoiceCharacterLabel":
                    rTextLabel[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_283);
                    break;

                case "UnLockButtonLabel":
                    rTextLabel[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_284);
                    break;

                case "MaxLevelDescLabel":
                    MaxLevelDescLabel = rTextLabel[i];
                    break;

                case "BuyPriceLabel":
                    BuyPriceLabel = rTextLabel[i];
                    break;

                case "UnLockCharacterDescLabel":
                    UnLockCharacterDescLabel = rTextLabel[i];
                    break;

                case "NameLabel":
                    NameLabel = rTextLabel[i];
                    break;

                case "AttackLabel":
                    AttackLabel = rTextLabel[i];
                    break;

                case "HPLabel":
                    HPLabel = rTextLabel[i];
                    break;

                case "LevelLabel1":
                    LevelLabel1 = rTextLabel[i];
                    break;

                default:
                    break;
            }
        }

        // These sprites are the targets of every UISetSprite call and of the background color
        // reset in ChangeInfo.
        UISprite[] rUISprite = GetComponentsInChildren<UISprite>(true);

        for (int i = 0; i < rUISprite.Length; i++)
        {
            switch (rUISprite[i].name)
            {
                case "CharSprite":
                    CharSprite = rUISprite[i];
                    break;

                case "BackGroundQualityCBAS":
                    BackGroundQualityCBAS = rUISprite[i];
                    break;

                case "BackGroundQualitytBottom":
                    BackGroundQualitytBottom = rUISprite[i];
                    break;

                case "BackGroundQualityLeftTop":
                    BackGroundQualityLeftTop = rUISprite[i];
                    break;

                case "BackGroundQualityRightTop":
                    BackGroundQualityRightTop = rUISprite[i];
                    break;

                case "BackGroundQualityLeftBottom":
                    BackGroundQualityLeftBottom = rUISprite[i];
                    break;

                case "BackGroundQualityRightBottom":
                    BackGroundQualityRightBottom = rUISprite[i];
                    break;

                case "BuyItemSprite":
                    BuyItemSprite = rUISprite[i];
                    break;

                case "BackGround":
                    BackGround = rUISprite[i];
                    break;

                case "ItemSprite":
                    ItemSprite = rUISprite[i];
                    break;
                default:
                    break;
            }
        }

        UIButton[] rButton = GetComponentsInChildren<UIButton>(true);

        for (int i = 0; i < rButton.Length; i++)
        {
            switch (rButton[i].name)
            {
                case "BuyButton":
                    BuyButton = rButton[i];
                    break;

                case "ReinforcementButton":
                    ReinforcementButton = rButton[i];
                    break;

                case "SelectButton":
                    SelectButton = rButton[i];
                    break;
                default:
                    break;
            }
        }

        // Only the slider named ReinforcementProgressBar is kept; ChoiceCharacter and OwnedOption
        // fill it.
        UISlider[] rCTip = GetComponentsInChildren<UISlider>(true);

        for (int i = 0; i < rCTip.Length; i++)
        {
            switch (rCTip[i].name)
            {
                case "ReinforcementProgressBar":
                    ReinforcementProgressBar = rCTip[i];
                    break;

                default:
                    break;
            }
        }

        // GameObject.Find returns only active objects, so the lobby must be active when this entry
        // wakes.
        GameObject lobbyObject = GameObject.Find("SceneLobby");
        if (lobbyObject != null)
        {
            SceneLobbyScript = lobbyObject.GetComponent<SceneLobby>();
        }

        // The in-use, buy and unlock parts start hidden until ChangeInfo picks a layout.
        NGUITools.SetActive(ChoiceCharacterObject, false);
        NGUITools.SetActive(BuyButtonObject, false);
        NGUITools.SetActive(UnLockCharacterObject, false);
    }

    public void SetTutorialButtonCheck()
    {
    }

}
