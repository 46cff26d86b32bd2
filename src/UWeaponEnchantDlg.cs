/*
 * Drives the weapon enchant dialog, where one chosen weapon is upgraded by using up material
 * weapons placed in six slots. Init caches child widgets by GameObject name and fills the labels.
 * Setinfo then recomputes the price, current and preview stats, grade and progress from
 * SelectEnchantWeapon and StuffWeapn. Outside callers fill that shared state through
 * SetEnchantWeapon and SetStuffWeapon. Slot buttons open the lobby's selection list, and
 * OnEnchantButton checks affordability, sends the enchant request, shows the result dialog and
 * clears the state. Tutorial state decides which buttons are enabled and which hint overlay is
 * visible.
 */
using System.Collections.Generic;
using Protocol;
using UnityEngine;
using System.Linq;

public class UWeaponEnchantDlg : MonoBehaviour
{
    /// <summary>
    /// Tutorial overlay, shown only in the WEAPON_ENCHANT_SELECT tutorial state by
    /// SetTutorialButtonCheck.
    /// </summary>
    public GameObject Tutorial;

    /// <summary>
    /// Overlay shown only in the WEAPON_STUFF_SLOT_SELECT tutorial state, where slot one is the
    /// only active slot.
    /// </summary>
    public GameObject SlotTutorial;

    /// <summary>
    /// Hidden by OnClose. The other paths use the lobby's WeaponEnchantSelectListPanel instead of
    /// this field.
    /// </summary>
    public GameObject WeaponEnchantSelectListPanel;

    //Weapon
    private ClientWeaponData SelectEnchantWeapon;
    private ClientArtifactData SelectEnchantWeapon1;
    /// <summary>
    /// Material weapons by slot position. Entries may be null, and every loop skips null entries
    /// and entries without ServerWeaponDetail. SetStuffWeapon writes into it by index, and Reset
    /// empties it.
    /// </summary>
    List<ClientWeaponData> StuffWeapn = new List<ClientWeaponData>();
    List<ClientArtifactData> StuffWeapn1 = new List<ClientArtifactData>();

    private UISprite EnchantWeaponItemSprite;
    private UISprite StandardBGSprite;

    //재료슬롯
    private UISprite StuffItemSprite_01;
    private UISprite StuffItemBGSprite_01;

    private UISprite StuffItemSprite_02;
    private UISprite StuffItemBGSprite_02;

    private UISprite StuffItemSprite_03;
    private UISprite StuffItemBGSprite_03;

    private UISprite StuffItemSprite_04;
    private UISprite StuffItemBGSprite_04;

    private UISprite StuffItemSprite_05;
    private UISprite StuffItemBGSprite_05;

    private UISprite StuffItemSprite_06;
    private UISprite StuffItemBGSprite_06;

    private UILabel GradeLabel_01;
    private UILabel WeaponNameLabel_01;


    private UILabel GradeLabel_02;
    private UILabel WeaponNameLabel_02;

    private UILabel GradeLabel_03;
    private UILabel WeaponNameLabel_03;

    private UILabel GradeLabel_04;
    private UILabel WeaponNameLabel_04;

    private UILabel GradeLabel_05;
    private UILabel WeaponNameLabel_05;

    private UILabel GradeLabel_06;
    private UILabel WeaponNameLabel_06;


    //Value
    private UILabel WeaponEnchantWeaponTitleLabel;
    private UILabel OopsScoreProgressBarDescLabel;
    private UILabel GradeDescLabel;
    private UILabel PriceLabel;
    private UILabel NormalAttackno1;
    private UILabel NormalAttackno2;
    private UILabel Powerbackno1;
    private UILabel Powerbackno2;
    private UILabel Baojilvno1;
    private UILabel Baojilvno2;
    private UILabel Fightno1;
    private UILabel Fightno2;

    /// <summary>
    /// Running total of the materials' EnchantPoint, added to on every SetStuffWeapon call. Reset
    /// does not clear it.
    /// </summary>
    private float enchantPoint;

    private UISlider GradeProgressBar;

    private UIButton CloseButton;
    private UIButton EnchantButton;

    private UIButton StuffSymbol_01;
    private UIButton StuffSymbol_02;
    private UIButton StuffSymbol_03;
    private UIButton StuffSymbol_04;
    private UIButton StuffSymbol_05;
    private UIButton StuffSymbol_06;


    /// <summary>
    /// Slot the player last tapped. SetStuffWeapon reads it to choose the list index, and no slot
    /// is written while it is WEAPONENCHANTSLOT_NONE.
    /// </summary>
    private eWeaponEnchantSlot SelectedWeapoinEnchant;

    /// <summary>
    /// Widget references must be cached here before OnEnable and Start read them, because Setinfo
    /// and SelectedSlot use them directly.
    /// </summary>
    void Awake()
    {
        Init();
    }

    /// <summary>
    /// Opens the material selection list once on the first frame, which only happens if a target
    /// weapon is already set.
    /// </summary>
    void Start()
    {
        SelectedSlot();
    }

    /// <summary>
    /// Refreshes the display every time the dialog is shown again, since the target and materials
    /// may have changed while it was hidden.
    /// </summary>
    void OnEnable()
    {
        Setinfo();
    }

    void Update()
    {
       
    }

    /// <summary>
    /// Handler for the enchant button. It first closes the guided-task step at
    /// NT_IDINDEX_WEAPON_REFINE + 6 and then needs at least one non-null material.
    /// </summary>
    public void OnEnchantButton()
    {
        NewTask task = Global.GetNewTask();
        // The analytics event is sent only while the guided task sits exactly on this step. The
        // closeNewTask call below still runs for every tap.
        if (task.currentID == NewTask.NT_ID_WEAPON_REFINE && task.currentStep == NewTask.NT_IDINDEX_WEAPON_REFINE + 6)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("引导武器强化", "武器强化");
            TalkingDataGA.OnEvent("引导", param);
        }
        task.closeNewTask(NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE + 6);

        // Any single non-null entry is enough to pass, even if that entry has no
        // ServerWeaponDetail and is later skipped when the price is summed.
        bool Check = false;
        for (int i = 0; i < StuffWeapn.Count; i++)
        {
            if (StuffWeapn[i] != null)
            {
                Check = true;
                break;
            }
        }

        // Both branches end in OnEnchantWeapion. Outside the tutorial the call goes through
        // OnResultNormalEnchant with a fixed true result.
        if (Check == true)
        {
            if (GameWeaponTutorial.Get.IsTutorial() == true)
            {
                OnEnchantWeapion();
            }
            else
            {
                OnResultNormalEnchant(true);
            }
        }
        else
        {
            // With no material selected, only a message box with an OK button is shown, and
            // nothing is sent or reset.
            UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_292), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
        }

    }

    /// <summary>
    /// Proceeds only on a true result, so a false result leaves the dialog and its selections as
    /// they were.
    /// </summary>
    void OnResultNormalEnchant(bool result)
    {
        if (result == true)
        {
            OnEnchantWeapion();
        }
    }

    /// <summary>
    /// Performs the enchant. Price is the sum over valid materials of AttributeWeapon.Powerup_Power
    /// plus the server Point, the same formula Setinfo shows in PriceLabel. For example, two
    /// materials with 30 + 20 and 50 + 0 cost 100.
    /// </summary>
    void OnEnchantWeapion()
    {
        int basePrice = 0;
        List<ulong> stuffWeaponUIDList = new List<ulong>();
        for (int i = 0; i < StuffWeapn.Count; i++)
        {
            if (StuffWeapn[i] != null)
            {
                if (StuffWeapn[i].ServerWeaponDetail != null)
                {
                    // The item-use analytics call below runs inside this loop, once for each
                    // counted material, before the affordability check.
                    basePrice += StuffWeapn[i].AttributeWeapon.Powerup_Power;
                    basePrice += StuffWeapn[i].ServerWeaponDetail.Point;
                    stuffWeaponUIDList.Add(StuffWeapn[i].ServerWeaponDetail.UID);
                
                    TDGAItem.OnUse("武器强化消耗id：" + StuffWeapn[i].ServerWeaponDetail.ID.ToString(), 1);

                }
            }
        }

        // Item 3001 is the currency checked against basePrice. If the table has no such row, the
        // method does nothing at all: no request, no reset, no message.
        DBC_Item item = DBC_Item.GetById(3001);

        if (item != null)
        {
            // If the player cannot pay, Global.ItemLackMessageBox is shown for the item and the
            // dialog keeps its state, so the player can try again.
            if (Global.IsBuyItem(item, basePrice) == true)
            {
                // The request carries the target's UID, the collected material UIDs and a trailing
                // 0. It is skipped when there are no UIDs or no target detail, yet the result
                // dialog and reset below still run.
                if (stuffWeaponUIDList.Count > 0 && SelectEnchantWeapon != null && SelectEnchantWeapon.ServerWeaponDetail != null)
                    GameNetSendWrapperManager.Get.SendNewWeaponEnchant(SelectEnchantWeapon.ServerWeaponDetail.UID, stuffWeaponUIDList,0);                

                SceneLobby lobby = Global.GetLobbyScene();

                if (lobby != null)
                {
                    // The result dialog opens at once, without waiting for a server reply.
                    NGUITools.SetActive(lobby.WeaponEnchantResultDlg, true);

                    // Invoke looks the method up by its string name, so Tutr_WEAPON_REFINE_7 must
                    // keep exactly this name and stay public. The hand hint appears three seconds
                    // later, when the result dialog's OK button is in place.
                    Invoke("Tutr_WEAPON_REFINE_7", 3f);

                    // The lobby's weapon panel and its equip and inventory subpanels are reset so
                    // they reload after the materials are used up. OnClose does the same.
                    if (lobby.CharacterListPanelScript != null)
                        if (lobby.CharacterListPanelScript.WeaponScript != null)
                        {
                            lobby.CharacterListPanelScript.WeaponScript.Reset();

                            if (lobby.CharacterListPanelScript.WeaponScript.WeaponEquipScript != null)
                                lobby.CharacterListPanelScript.WeaponScript.WeaponEquipScript.Reset();

                            if (lobby.CharacterListPanelScript.WeaponScript.WeaponInvenScript != null)
                                lobby.CharacterListPanelScript.WeaponScript.WeaponInvenScript.Reset();
                        }

                    // Picks the owned character whose weapon type matches the enchanted weapon. If
                    // several match, the last one in CharDataList wins, and if none match it stays
                    // null.
                    string character = null;
                    foreach (System.Collections.Generic.KeyValuePair<int, Protocol.CharacterData> pair in Global.PlayerInfo.CharInfoData.CharDataList)
                    {
                        if (DBC_Attribute_Char.GetById(pair.Key).WeaponType == SelectEnchantWeapon.AttributeWeapon.WeaponType)
                            character = pair.Value.ID.ToString();
                    }


                    // Analytics payload: the weapon ID keyed to its grade, plus rank, owning
                    // character ID and level.
                    Dictionary<string, object> paramMap = new Dictionary<string, object>();
                    paramMap.Add(SelectEnchantWeapon.AttributeWeapon.ID.ToString(), SelectEnchantWeapon.AttributeWeapon.Grade);
                    paramMap.Add("品质", SelectEnchantWeapon.AttributeWeapon.RankType);
                    paramMap.Add("所属角色id", character);
                    paramMap.Add("所属角色等级", DBC_Attribute_Char.GetById(character).Level);
                    TalkingDataGA.OnEvent("武器升级", paramMap);
                }

                // The selection is cleared and the dialog and selection list are hidden only after
                // a successful affordability check.
                Reset();

                NGUITools.SetActive(gameObject, false);
                NGUITools.SetActive(lobby.WeaponEnchantSelectListPanel, false);
            }
            else
                Global.ItemLackMessageBox(item);
        }
    }

    /// <summary>
    /// Called by name through Invoke. It places the guide hand for step NT_IDINDEX_WEAPON_REFINE +
    /// 7 next to the result dialog's OKButton.
    /// </summary>
    public void Tutr_WEAPON_REFINE_7()
    {
        SceneLobby lobby = Global.GetLobbyScene();
        if (lobby != null)
        {
            GameObject obj = Global.FindChild(lobby.WeaponEnchantResultDlg, "OKButton");
            NewTask task = Global.GetNewTask();
            Vector3 vec = obj.transform.position;
            // The offset of 60 right and 40 down is divided by the task object's scale, so it
            // stays constant on screen. At a localScale of 0.5 it becomes 120 and 80 world units.
            Vector3 pos = new Vector3(vec.x + 60 / task.gameObject.transform.localScale.x, vec.y - 40 / task.gameObject.transform.localScale.y, vec.z);
            task.SetNewHandSprite(NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE + 7, obj, pos);
        }
    }

    /// <summary>
    /// Slot one is the only slot tied into the guided task and the weapon tutorial. It closes step
    /// + 3 and reports the touch to GameWeaponTutorial.
    /// </summary>
    public void OnStuffSlot_01()
    {
        NewTask task = Global.GetNewTask();
        task.closeNewTask(NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE + 3);

        SelectedWeapoinEnchant = eWeaponEnchantSlot.WEAPONENCHANTSLOT_01;
        SelectedSlot();
        GameWeaponTutorial.Get.OnTouch();
    }

    /// <summary>
    /// Slots two to six only record which slot was tapped and open the selection list.
    /// </summary>
    public void OnStuffSlot_02()
    {
        SelectedWeapoinEnchant = eWeaponEnchantSlot.WEAPONENCHANTSLOT_02;
        SelectedSlot();
    }

    public void OnStuffSlot_03()
    {
        SelectedWeapoinEnchant = eWeaponEnchantSlot.WEAPONENCHANTSLOT_03;
        SelectedSlot();
    }

    public void OnStuffSlot_04()
    {
        SelectedWeapoinEnchant = eWeaponEnchantSlot.WEAPONENCHANTSLOT_04;
        SelectedSlot();
    }

    public void OnStuffSlot_05()
    {
        SelectedWeapoinEnchant = eWeaponEnchantSlot.WEAPONENCHANTSLOT_05;
        SelectedSlot();
    }

    public void OnStuffSlot_06()
    {
        SelectedWeapoinEnchant = eWeaponEnchantSlot.WEAPONENCHANTSLOT_06;
        SelectedSlot();
    }

    /// <summary>
    /// Shows the lobby's material selection list for the current target and material list, then
    /// points the guide hand at its onekeybutton for step + 4.
    /// </summary>
    public void SelectedSlot()
    {
        SceneLobby lobby = Global.GetLobbyScene();
        if (lobby != null)
        {
            if (lobby.WeaponEnchantSelectListScript != null)
            {
                // Without a target weapon nothing opens, so slot taps before SetEnchantWeapon do
                // nothing visible.
                if (SelectEnchantWeapon != null)
                {
                    NGUITools.SetActive(lobby.WeaponEnchantSelectListPanel, true);
                    lobby.WeaponEnchantSelectListScript.SelectSlot(SelectEnchantWeapon, StuffWeapn);
                    GameObject obj = Global.FindChild(lobby.WeaponEnchantSelectListPanel, "onekeybutton");
                    NewTask task = Global.GetNewTask();
                    Vector3 vec = obj.transform.position;
                    // Same scale-compensated offset as in Tutr_WEAPON_REFINE_7, here for the
                    // onekeybutton.
                    Vector3 pos = new Vector3(vec.x + 60 / task.gameObject.transform.localScale.x, vec.y - 40 / task.gameObject.transform.localScale.y, vec.z);
                    task.SetNewHandSprite(NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE + 4, obj, pos);
                }
            }
        }

    }

    /// <summary>
    /// Caches child widgets by exact GameObject name. A renamed object in the prefab leaves its
    /// field null without any error.
    /// </summary>
    void Init()
    {
        // Passing true includes inactive children, so widgets that start hidden, such as the
        // ...no2 preview labels, are found too.
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < labels.Length; i++)
        {
            switch (labels[i].name)
            {

                // These four labels only get localized text from the UI table and are not kept in
                // fields.
                case "EnchantButtonLabel":
                    labels[i].text = Global.GetUITableString((Type_UIText.WEAPONMESSAGE_TEXT_30));
                    break;

                case "WeaponEnchantDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_290);
                    break;

                case "WarningDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_86);
                    break;

                case "StuffWeaponDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_35);
                    break;

                // From here, labels are stored so that Setinfo can write to them later.
                case "OopsScoreProgressBarDescLabel":
                    OopsScoreProgressBarDescLabel = labels[i];
                    break;

                case "WeaponEnchantWeaponTitleLabel":
                    WeaponEnchantWeaponTitleLabel = labels[i];		
                    break;

                case "GradeLabel_01":
                    GradeLabel_01 = labels[i];
                    break;

                case "WeaponNameLabel_01":
                    WeaponNameLabel_01 = labels[i];
                    break;

                case "GradeLabel_02":
                    GradeLabel_02 = labels[i];
                    break;

                case "WeaponNameLabel_02":
                    WeaponNameLabel_02 = labels[i];
                    break;

                case "GradeLabel_03":
                    GradeLabel_03 = labels[i];
                    break;

                case "WeaponNameLabel_03":
                    WeaponNameLabel_03 = labels[i];
                    break;

                case "GradeLabel_04":
                    GradeLabel_04 = labels[i];
                    break;

                case "WeaponNameLabel_04":
                    WeaponNameLabel_04 = labels[i];
                    break;

                case "GradeLabel_05":
                    GradeLabel_05 = labels[i];
                    break;

                case "WeaponNameLabel_05":
                    WeaponNameLabel_05 = labels[i];
                    break;

                case "GradeLabel_06":
                    GradeLabel_06 = labels[i];
                    break;

                case "WeaponNameLabel_06":
                    WeaponNameLabel_06 = labels[i];
                    break;

                case "GradeDescLabel":
                    GradeDescLabel = labels[i];
                    break;

                case "PriceLabel":
                    PriceLabel = labels[i];
                    break;

                case "NormalAttackno1":
                    NormalAttackno1 = labels[i];
                    break;

                case "NormalAttackno2":
                    NormalAttackno2 = labels[i];
                    break;


                case "Powerbackno1":
                    Powerbackno1 = labels[i];
                    break;


                case "Powerbackno2":
                    Powerbackno2 = labels[i];
                    break;


                case "Baojilvno1":
                    Baojilvno1 = labels[i];
                    break;


                case "Baojilvno2":
                    Baojilvno2 = labels[i];
                    break;


                case "Fightno1":
                    Fightno1 = labels[i];
                    break;

                case "Fightno2":
                    Fightno2 = labels[i];
                    break;

            }
        }

        // Sprites are found the same way. The six material slot sprites and their background
        // sprites are cached, although nothing else in this class reads them.
        UISprite[] sprites = GetComponentsInChildren<UISprite>(true);

        for (int i = 0; i < sprites.Length; i++)
        {
            switch (sprites[i].name)
            {
                case "EnchantWeaponItemSprite":
                    EnchantWeaponItemSprite = sprites[i];
                    break;

                case "StandardBGSprite":
                    StandardBGSprite = sprites[i];
                    break;


                case "StuffItemSprite_01":
                    StuffItemSprite_01 = sprites[i];
                    break;

                case "StuffItemBGSprite_01":
                    StuffItemBGSprite_01 = sprites[i];
                    break;

                case "StuffItemSprite_02":
                    StuffItemSprite_02 = sprites[i];
                    break;

                case "StuffItemBGSprite_02":
                    StuffItemBGSprite_02 = sprites[i];
                    break;

                case "StuffItemSprite_03":
                    StuffItemSprite_03 = sprites[i];
                    break;

                case "StuffItemBGSprite_03":
                    StuffItemBGSprite_03 = sprites[i];
                    break;

                case "StuffItemSprite_04":
                    StuffItemSprite_04 = sprites[i];
                    break;

                case "StuffItemBGSprite_04":
                    StuffItemBGSprite_04 = sprites[i];
                    break;

                case "StuffItemSprite_05":
                    StuffItemSprite_05 = sprites[i];
                    break;

                case "StuffItemBGSprite_05":
                    StuffItemBGSprite_05 = sprites[i];
                    break;

                case "StuffItemSprite_06":
                    StuffItemSprite_06 = sprites[i];
                    break;

                case "StuffItemBGSprite_06":
                    StuffItemBGSprite_06 = sprites[i];
                    break;

            }
        }

        // GradeProgressBar is the only slider cached, and the others are ignored through the
        // default case.
        UISlider[] Sliders = GetComponentsInChildren<UISlider>(true);

        for (int i = 0; i < Sliders.Length; i++)
        {
            switch (Sliders[i].name)
            {
                case "GradeProgressBar":
                    GradeProgressBar = Sliders[i];
                    break;

                default :
                    break;
            }
        }

        // Buttons are cached so that SetTutorialButtonCheck can turn each one on or off for the
        // tutorial state.
        UIButton[] buttons = GetComponentsInChildren<UIButton>(true);

        for (int i = 0; i < buttons.Length; i++)
        {
            switch (buttons[i].name)
            {
                case "CloseButton":
                    CloseButton = buttons[i];
                    break;

                case "EnchantButton":
                    EnchantButton = buttons[i];
                    break;

                case "StuffSymbol_01":
                    StuffSymbol_01 = buttons[i];
                    break;

                case "StuffSymbol_02":
                    StuffSymbol_02 = buttons[i];
                    break;

                case "StuffSymbol_03":
                    StuffSymbol_03 = buttons[i];
                    break;

                case "StuffSymbol_04":
                    StuffSymbol_04 = buttons[i];
                    break;

                case "StuffSymbol_05":
                    StuffSymbol_05 = buttons[i];
                    break;

                case "StuffSymbol_06":
                    StuffSymbol_06 = buttons[i];
                    break;
            }
        }

        // The first display refresh and tutorial gating run only after every reference is cached,
        // because both read those fields.
        Setinfo();
        SetTutorialButtonCheck();
    }

    /// <summary>
    /// Recomputes the displayed state from SelectEnchantWeapon and StuffWeapn. It is called on
    /// enable, on init and after every change to the target or materials.
    /// </summary>
    void Setinfo()
    {
        // enchartPrice uses the same Powerup_Power plus Point sum that OnEnchantWeapion charges.
        // It only feeds PriceLabel and does not feed the grade projection below.
        int enchartPrice = 0;
        int overEnchant = 0;
        for (int i = 0; i < StuffWeapn.Count; i++)
        {
            if (StuffWeapn[i] != null && StuffWeapn[i].ServerWeaponDetail != null)
            {
                enchartPrice += StuffWeapn[i].AttributeWeapon.Powerup_Power;
                enchartPrice += StuffWeapn[i].ServerWeaponDetail.Point;
            }
        }
        DBC_Attribute_Weapon attrWeapon = null;
        // Current stats go in the ...no1 labels. The ...no2 preview labels are hidden here and
        // shown again below only if at least one grade-up is projected.
        if (SelectEnchantWeapon != null)
        {
            Global.UISetSprite(EnchantWeaponItemSprite, SelectEnchantWeapon.AttributeWeapon.Icon_Name);
            Global.UISetSprite(StandardBGSprite, SelectEnchantWeapon.AttributeWeapon.IconBG_Name);

            DBC_Type_Weapon weaponType = DBC_Type_Weapon.GetById(SelectEnchantWeapon.AttributeWeapon.WeaponSort);
            if (weaponType != null)
                Global.UISetLabelText(WeaponEnchantWeaponTitleLabel, weaponType.Name);

            Global.UISetLabelText(NormalAttackno1, SelectEnchantWeapon.AttributeWeapon.Basic_Damage.ToString());
            Global.UISetLabelText(Powerbackno1, SelectEnchantWeapon.AttributeWeapon.Reload_Time.ToString());
            // HeadShot_Bonus is divided by 100 for display, so 1250 is shown as "12.5%".
            Global.UISetLabelText(Baojilvno1, ((float)SelectEnchantWeapon.AttributeWeapon.HeadShot_Bonus / 100f).ToString() + "%");
            Global.UISetLabelText(Fightno1, SelectEnchantWeapon.AttributeWeapon.Fighting.ToString());
            NGUITools.SetActive(NormalAttackno2.gameObject, false);
            NGUITools.SetActive(Powerbackno2.gameObject, false);
            NGUITools.SetActive(Baojilvno2.gameObject, false);
            NGUITools.SetActive(Fightno2.gameObject, false);

            attrWeapon = SelectEnchantWeapon.AttributeWeapon;
            // Only the target's own server Point seeds the projection, and the materials' points
            // are not added to it. This line reads ServerWeaponDetail without a null check, unlike
            // the material loop above.
            overEnchant += SelectEnchantWeapon.ServerWeaponDetail.Point;
        }
        else
        {
            Global.UISetSprite(EnchantWeaponItemSprite, string.Empty);
            Global.UISetSprite(StandardBGSprite, string.Empty);
        }

        // Reached only when a target is set. With no target, the grade, progress, score and price
        // labels keep their previous values.
        if (attrWeapon != null)
        {
            int destGrade = attrWeapon.Grade;
            // Moves up one grade at a time while the leftover points are strictly greater than the
            // current row's Powerup_Exp, up to a cap of grade 10. Example: Point 250 at grade 3
            // with Powerup_Exp 100 at each grade gives grade 4 with 150 left, then grade 5 with 50
            // left, where 50 > 100 fails and the loop stops.
            while (true)
            {
                if (overEnchant > attrWeapon.Powerup_Exp && attrWeapon.Grade < 10)
                {
                    destGrade += 1;
                    overEnchant -= attrWeapon.Powerup_Exp;
                    // The next row is the one with the new grade and the same WeaponSort. Its
                    // stats overwrite the preview labels on each step, so the last grade reached
                    // is what is shown.
                    attrWeapon = DBC_Attribute_Weapon.First(d => d.Grade == destGrade && d.WeaponSort == attrWeapon.WeaponSort);
                    NGUITools.SetActive(NormalAttackno2.gameObject, true);
                    NGUITools.SetActive(Powerbackno2.gameObject, true);
                    NGUITools.SetActive(Baojilvno2.gameObject, true);
                    NGUITools.SetActive(Fightno2.gameObject, true);
                    Global.UISetLabelText(NormalAttackno2, attrWeapon.Basic_Damage.ToString());
                    Global.UISetLabelText(Powerbackno2, attrWeapon.Reload_Time.ToString());
                    Global.UISetLabelText(Baojilvno2, ((float)(attrWeapon.HeadShot_Bonus / 100f)).ToString() + "%");
                    Global.UISetLabelText(Fightno2, attrWeapon.Fighting.ToString());
                }
                else
                    break;
            }

            // The grade name and progress come from the final projected row, not from the weapon's
            // stored grade.
            DBC_Type_WeaponGrade weaponGrade = DBC_Type_WeaponGrade.GetById(attrWeapon.Grade);


            if (weaponGrade != null)
            {

                // Fraction of the way to the next grade from the leftover points. In the example
                // above this is 50 / 100 = 0.5. Because equality does not trigger a grade-up,
                // exactly 100 gives 1.0.
                float fProgressBar = (float)overEnchant / attrWeapon.Powerup_Exp;
                string GradeDesc = string.Empty;



                Global.UISetLabelText(GradeDescLabel, weaponGrade.Name);

                // The clamp keeps the bar in range when the grade-10 cap stops the loop with more
                // than one grade's worth of points left.
                if (fProgressBar > 1.0f)
                {
                    fProgressBar = 1.0f;
                }
                Global.UISetProgress(GradeProgressBar, fProgressBar);
            }
            else
            {
                Global.UISetLabelText(GradeDescLabel, string.Empty);
                Global.UISetProgress(GradeProgressBar, 0f);
            }

            //OopsScoreProgressBarDescLabel
            string OopsScoredesc = string.Format("{0}/{1}", overEnchant, attrWeapon.Powerup_Exp);
            // Shows the same leftover-over-required pair as text, such as "50/100".
            Global.UISetLabelText(OopsScoreProgressBarDescLabel, OopsScoredesc);

            //Price
            Global.UISetLabelText(PriceLabel, enchartPrice.ToString());
        }
    }

    /// <summary>
    /// Hides this dialog and the selection panel, refreshes the lobby weapon panels and clears the
    /// selection. It also ends the weapon tutorial if one is running, so closing the dialog
    /// abandons it.
    /// </summary>
    public void OnClose()
    {
        NGUITools.SetActive(gameObject, false);
        NGUITools.SetActive(WeaponEnchantSelectListPanel, false);
        SceneLobby lobby = Global.GetLobbyScene();
        if (lobby != null)
            if (lobby.CharacterListPanelScript != null)
                if (lobby.CharacterListPanelScript.WeaponScript != null)
                {
                    lobby.CharacterListPanelScript.WeaponScript.Reset();

                    if (lobby.CharacterListPanelScript.WeaponScript.WeaponEquipScript != null)
                        lobby.CharacterListPanelScript.WeaponScript.WeaponEquipScript.Reset();

                    if (lobby.CharacterListPanelScript.WeaponScript.WeaponInvenScript != null)
                        lobby.CharacterListPanelScript.WeaponScript.WeaponInvenScript.Reset();
                }
        Reset();

        if (GameWeaponTutorial.Get.IsTutorial() == true)
        {
            GameWeaponTutorial.Get.EndTutorial();
        }
    }

    /// <summary>
    /// Only the target and the materials are cleared. The next Setinfo call clears the icon sprites
    /// but leaves the number labels as they were.
    /// </summary>
    public void Reset()
    {
        SelectEnchantWeapon = null;
        StuffWeapn.Clear();

    }

    /// <summary>
    /// Entry point for choosing the weapon to enchant. It refreshes the display and opens the
    /// material list at once.
    /// </summary>
    public void SetEnchantWeapon(ClientWeaponData weapon)
    {
        SelectEnchantWeapon = weapon;
        Setinfo();
        SelectedSlot();
    }

    /// <summary>
    /// Puts a material into StuffWeapn. When isSelect is true, the position is the numeric value of
    /// the tapped slot minus one; otherwise it is the caller's index. The index must already exist
    /// in the list, because the indexer does not add entries.
    /// </summary>
    public void SetStuffWeapon(ClientWeaponData weapon, bool isSelect, int index)
    {
        if (SelectedWeapoinEnchant != eWeaponEnchantSlot.WEAPONENCHANTSLOT_NONE)
            StuffWeapn[isSelect == true ? ((int)SelectedWeapoinEnchant - 1) : index] = weapon;

        // weapon and SelectEnchantWeapon are read without null checks, so the caller must pass a
        // material and a target must already be set.
        enchantPoint += weapon.AttributeWeapon.EnchantPoint;

        if (enchantPoint >= SelectEnchantWeapon.AttributeWeapon.EnchantSuccessPoint)
        {
        }        

        // Refreshing here keeps the price and the preview in step with each material change.
        Setinfo();
    }

    /// <summary>
    /// Enables or disables the close button, the enchant button and the six slot buttons for the
    /// current tutorial state, and shows at most one of the two overlays. Null buttons are skipped.
    /// </summary>
    public void SetTutorialButtonCheck()
    {
        // With no tutorial running, everything is enabled and both overlays are hidden. The final
        // else below does the same for other tutorial states.
        if (GameWeaponTutorial.Get.IsTutorial() == false)
        {
            if (CloseButton != null)
                CloseButton.enabled = true;

            if (EnchantButton != null)
                EnchantButton.enabled = true;

            if (StuffSymbol_01 != null)
                StuffSymbol_01.enabled = true;

            if (StuffSymbol_02 != null)
                StuffSymbol_02.enabled = true;

            if (StuffSymbol_03 != null)
                StuffSymbol_03.enabled = true;

            if (StuffSymbol_04 != null)
                StuffSymbol_04.enabled = true;

            if (StuffSymbol_05 != null)
                StuffSymbol_05.enabled = true;

            if (StuffSymbol_06 != null)
                StuffSymbol_06.enabled = true;

            NGUITools.SetActive(Tutorial, false);
            NGUITools.SetActive(SlotTutorial, false);
        }
        else if (GameWeaponTutorial.Get.TutorialState == eWeaponTutorialState.WEAPON_ENCHANT_SELECT)
        {
            // WEAPON_ENCHANT_SELECT: only the enchant button stays active, so the player cannot
            // close the dialog or change materials.
            if (CloseButton != null)
                CloseButton.enabled = false;

            if (EnchantButton != null)
                EnchantButton.enabled = true;			

            if (StuffSymbol_01 != null)
                StuffSymbol_01.enabled = false;

            if (StuffSymbol_02 != null)
                StuffSymbol_02.enabled = false;

            if (StuffSymbol_03 != null)
                StuffSymbol_03.enabled = false;

            if (StuffSymbol_04 != null)
                StuffSymbol_04.enabled = false;

            if (StuffSymbol_05 != null)
                StuffSymbol_05.enabled = false;

            if (StuffSymbol_06 != null)
                StuffSymbol_06.enabled = false;

            NGUITools.SetActive(Tutorial, true);
            NGUITools.SetActive(SlotTutorial, false);
        }
        else if (GameWeaponTutorial.Get.TutorialState == eWeaponTutorialState.WEAPON_STUFF_SLOT_SELECT)
        {
            // WEAPON_STUFF_SLOT_SELECT: only slot one is active, which matches OnStuffSlot_01
            // being the handler that advances the tutorial.
            if (CloseButton != null)
                CloseButton.enabled = false;

            if (EnchantButton != null)
                EnchantButton.enabled = false;
			
            if (StuffSymbol_01 != null)
                StuffSymbol_01.enabled = true;

            if (StuffSymbol_02 != null)
                StuffSymbol_02.enabled = false;

            if (StuffSymbol_03 != null)
                StuffSymbol_03.enabled = false;

            if (StuffSymbol_04 != null)
                StuffSymbol_04.enabled = false;

            if (StuffSymbol_05 != null)
                StuffSymbol_05.enabled = false;

            if (StuffSymbol_06 != null)
                StuffSymbol_06.enabled = false;

            NGUITools.SetActive(Tutorial, false);
            NGUITools.SetActive(SlotTutorial, true);
        }
        else
        {
            // Any other tutorial state gets the same unrestricted setup as when no tutorial is
            // running.
            if (CloseButton != null)
                CloseButton.enabled = true;

            if (EnchantButton != null)
                EnchantButton.enabled = true;

            if (StuffSymbol_01 != null)
                StuffSymbol_01.enabled = true;

            if (StuffSymbol_02 != null)
                StuffSymbol_02.enabled = true;

            if (StuffSymbol_03 != null)
                StuffSymbol_03.enabled = true;

            if (StuffSymbol_04 != null)
                StuffSymbol_04.enabled = true;

            if (StuffSymbol_05 != null)
                StuffSymbol_05.enabled = true;

            if (StuffSymbol_06 != null)
                StuffSymbol_06.enabled = true;

            NGUITools.SetActive(Tutorial, false);
            NGUITools.SetActive(SlotTutorial, false);
        }
    }
}
