/*
 * Asks the player to confirm an upgrade of a character, a pet or a weapon, then opens the matching
 * lobby screen on confirmation. One of the three SetInfo methods fills the labels and records
 * which kind of item is pending, clearing the other two records. OnOkButton branches on whichever
 * record is non-null. The labels the SetInfo methods write to are cached by name in Awake.
 */
using UnityEngine;

public class UConditionUpgrade : MonoBehaviour
{
    /// <summary>
    /// At most one of these three is non-null at a time, and that one picks the branch in
    /// OnOkButton.
    /// </summary>
    private ClientCharacterData CurrentCharData = null;
    private ClientPetData CurrentPetData = null;
    private ClientWeaponData CurrentWeaponData = null;

    private UILabel OKLabel = null;
    private UILabel DescLabel = null;
    private UILabel RuneSummonTitleLabel = null;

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
    /// Caches the three labels the SetInfo methods write to and localizes the close caption;
    /// inactive children are searched too.
    /// </summary>
    private void Init()
    {
        UILabel[] labelList = GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < labelList.Length; i++)
        {
            switch (labelList[i].name)
            {
                case "CloseLabel":
                    labelList[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_15);
                    break;
                case "OKLabel":
                    OKLabel = labelList[i];
                    break;
                case "DescLabel":
                    DescLabel = labelList[i];
                    break;
                case "RuneSummonTitleLabel":
                    RuneSummonTitleLabel = labelList[i];
                    break;
            }
        }
    }

    /// <summary>
    /// A null argument clears all three records and leaves the labels showing what they held
    /// before.
    /// </summary>
    public void SetInfoChar(ClientCharacterData charData)
    {
        CurrentCharData = charData;
        CurrentPetData = null;
        CurrentWeaponData = null;

        if (CurrentCharData != null)
        {
            Global.UISetLabelText(OKLabel, Global.GetUITableString(Type_UIText.UI_TEXT_58));

            string descString = string.Empty;
            // The description shows the level the character would reach: a Level of 4 is shown as
            // 5.
            descString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_59), charData.AttributeChar.Name, (charData.AttributeChar.Level + 1));
            Global.UISetLabelText(DescLabel, descString);

            Global.UISetLabelText(RuneSummonTitleLabel, Global.GetUITableString(Type_UIText.UI_TEXT_60));
        }
    }

    public void SetInfoPet(ClientPetData petData)
    {
        CurrentCharData = null;
        CurrentPetData = petData;
        CurrentWeaponData = null;

        if(CurrentPetData != null)
        {
            Global.UISetLabelText(OKLabel, Global.GetUITableString(Type_UIText.UI_TEXT_58));

            string descString = string.Empty;
            descString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_59), petData.AttributePet.Name, (petData.AttributePet.Level + 1));
            Global.UISetLabelText(DescLabel, descString);

            // Same OK caption and description format as the character case; only the title string
            // differs.
            Global.UISetLabelText(RuneSummonTitleLabel, Global.GetUITableString(Type_UIText.UI_TEXT_61));
        }
    }

    public void SetInfoWeapon(ClientWeaponData weaponData)
    {
        CurrentCharData = null;
        CurrentPetData = null;
        CurrentWeaponData = weaponData;

        // 마스터 관련
        if(CurrentWeaponData != null)
        {
            // The weapon uses its own OK caption and shows its Grade + 1 next to the name of its
            // weapon type.
            Global.UISetLabelText(OKLabel, Global.GetUITableString(Type_UIText.UI_TEXT_62));

            DBC_Type_Weapon dbcTypeWeapon = DBC_Type_Weapon.GetById(weaponData.AttributeWeapon.WeaponSort);
            // When no weapon type row matches WeaponSort, the description keeps its previous text.
            if(dbcTypeWeapon != null)
            {
                string descString = string.Empty;
                descString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_63), dbcTypeWeapon.Name, (weaponData.AttributeWeapon.Grade + 1));
                Global.UISetLabelText(DescLabel, descString);
            }

            Global.UISetLabelText(RuneSummonTitleLabel, Global.GetUITableString(Type_UIText.UI_TEXT_64));
        }
    }

    public void OnCloseButton()
    {
        // Closing resets the per-user saved "GameConditionUpgradeCount" value to 0; confirming
        // does not.
        GameDataSerializeManager.SetIntUserID("GameConditionUpgradeCount", 0);
        NGUITools.SetActive(gameObject, false);
    }

    public void OnOkButton()
    {
        // The dialog hides first, even when no lobby scene is found and nothing else happens.
        NGUITools.SetActive(gameObject, false);

        SceneLobby sceneScript = Global.GetLobbyScene();
        if (sceneScript == null)
            return;

        if(CurrentCharData != null)
        {
            // 캐릭터 승급
            sceneScript.OpenCharacterUpgrade(CurrentCharData);
            return;
        } else if(CurrentPetData != null)
        {
            // 펫 승급
            sceneScript.OpenPetUpgrade(CurrentPetData);
            return;
        }else if(CurrentWeaponData != null)
        {
            // 마스터 승급
            NGUITools.SetActive(sceneScript.WeaponEnchantDlg, true);
            if (sceneScript.WeaponEnchantDlgScript != null)
            {
                // Points the player's equip selection at the character for the weapon's UsageClass
                // before the weapon is handed to the enchant dialog. If the player has no such
                // character, the selection stays as it was.
                ClientCharacterData charData = Global.PlayerInfo.GetCharacterClass(CurrentWeaponData.AttributeWeapon.UsageClass);
                if (charData != null)
                {
                    Global.PlayerInfo.EquipSelectCharacterDataID = charData.AttributeChar.ID;
                    Global.PlayerInfo.SetEquipSelectClass(charData.AttributeChar.Class);
                }

                sceneScript.WeaponEnchantDlgScript.SetEnchantWeapon(CurrentWeaponData);
            }
        }
    }
}
