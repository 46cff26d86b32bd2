/*
 * Shows the reveal screen after buying a character or pet. OnEnable clears the last result and
 * hides the name and attribute panels. SetInfoChar and SetInfoPet play a sound, replay the colour
 * tween, fill labels and icons from table rows, and call a reveal method 1.5 seconds later.
 * OnTweenEnd shows the name and spawns the effect. Update keeps a sprite spinning. OnCloseFrame
 * hides the screen, asks the lobby to upgrade a bought character, destroys the spawned effect and
 * passes any rewards on to the popup manager.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Protocol;
using UnityEngine;

public class UCharacterBuyResult : MonoBehaviour
{
    public GameObject Effect = null;
    public GameObject CharNameObject = null;
    public GameObject AttributeChar = null;
    public GameObject AttributePet = null;

    public GameObject LoopSpriteObject = null;
    public List<RewardItem> RewardItems = new List<RewardItem>();

    private UILabel CharNameLabel = null;
    private UILabel CharHPLabel = null;
    private UILabel CharAttackLabel01 = null;
    private UILabel CharAttackLabel02 = null;
    private UILabel PetAttack = null;
    private UILabel PetOption = null;
    private UISprite CharSprite = null;
    private UISprite WeaponSprite02 = null;
    private UISprite WeaponSprite03 = null;
    private DBC_Attribute_Char AttrChar = null;
    private DBC_Attribute_Pet AttrPet = null;
    /// <summary>
    /// In degrees per second, scaled by deltaTime, so one full turn takes 5 seconds whatever the
    /// frame rate.
    /// </summary>
    private float RotateSpeed = 72.0f;
    private TweenColor CharSpriteTween;

    public GameObject ShowEffectObject;
    void Awake()
    {
        Init();
    }

    void OnEnable()
    {
        // Cleared so OnCloseFrame only upgrades a character when SetInfoChar ran since this
        // enable.
        AttrChar = null;
        AttrPet = null;
        NGUITools.SetActive(CharNameObject, false);
        NGUITools.SetActive(AttributeChar, false);
        NGUITools.SetActive(AttributePet, false);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        EffectUpdate();
    }

    private void EffectUpdate()
    {
        if (null == LoopSpriteObject)
        {
            return;
        }

        LoopSpriteObject.transform.Rotate(0.0f, 0.0f, -RotateSpeed * Time.deltaTime);
    }

    private void Init()
    {
        UILabel[] labelAll = GetComponentsInChildren<UILabel>(true);
        for (Int32 i = 0; i < labelAll.Length; ++i)
        {
            switch (labelAll[i].name)
            {
                case "CharNameLabel":
                    CharNameLabel = labelAll[i];
                    break;
                case "OkLabel":
                    labelAll[i].text = Global.GetUITableString(Type_UIText.CHAR_BUY_BUTTON_01);
                    break;
                case "CharHPLabel":
                    CharHPLabel = labelAll[i];
                    break;
                case "CharAttackLabel01":
                    CharAttackLabel01 = labelAll[i];
                    break;
                case "CharAttackLabel02":
                    CharAttackLabel02 = labelAll[i];
                    break;
                case "PetAttack":
                    PetAttack = labelAll[i];
                    break;
                case "PetOption":
                    PetOption = labelAll[i];
                    break;
            }
        }

        // Unlike the labels, sprites are found among active children only.
        UISprite[] spriteAll = GetComponentsInChildren<UISprite>();
        for (Int32 i = 0; i < spriteAll.Length; ++i)
        {
            switch (spriteAll[i].name)
            {
                case "CharSprite":
                    CharSprite = spriteAll[i];
                    break;
                case "OptionSprite02":
                    WeaponSprite02 = spriteAll[i];
                    break;
                case "OptionSprite03":
                    WeaponSprite03 = spriteAll[i];
                    break;
                default:
                    break;
            }
        }

        // Takes the first TweenColor found in this object or its children.
        CharSpriteTween = this.gameObject.GetComponentInChildren<TweenColor>();

        NGUITools.SetActive(CharNameObject, false);
        NGUITools.SetActive(AttributeChar, false);
        NGUITools.SetActive(AttributePet, false);
    }

    public void SetInfoChar(int charID)
    {
        NGUITools.SetActive(CharNameObject, false);

        if (null != CharSpriteTween)
        {
            // Resetting before Toggle makes the tween replay from its start each time.
            CharSpriteTween.ResetToBeginning();
            CharSpriteTween.Toggle();
        }

        GameSoundManager.Get.Play("UI_CharBuy", false);

        AttrChar = DBC_Attribute_Char.GetById(charID);

        if (null != AttrChar)
        {
            Global.UISetLabelText(CharHPLabel, string.Format("HP {0}", AttrChar.MaxHP));
            Global.UISetLabelText(CharAttackLabel01, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_03), AttrChar.Damage));
            Global.UISetLabelText(CharAttackLabel02, AttrChar.Weapon_Script);


            Global.UISetLabelText(CharNameLabel, AttrChar.Name);

            Global.UISetSprite(CharSprite, AttrChar.Icon_Name);

            // The same weapon icon goes to both option sprites.
            DBC_Item weapon = DBC_Item.GetById(AttrChar.Client_BasicWeapon);

            if (null != weapon)
            {
                Global.UISetSprite(WeaponSprite02, weapon.Icon);
                Global.UISetSprite(WeaponSprite03, weapon.Icon);
            }

        }

        // Invoke finds the method by its name string after 1.5 seconds.
        base.Invoke("ShowAttributeChar", 1.5f);
    }

    public void SetInfoPet(int petID, List<RewardItem> rewardItems)
    {
        // The caller's list is kept as it is and read by OnCloseFrame.
        RewardItems = rewardItems;
        GameSoundManager.Get.Play("UI_CharBuy", false);
        if (null != CharSpriteTween)
        {
            CharSpriteTween.ResetToBeginning();
            CharSpriteTween.Toggle();
        }

        NGUITools.SetActive(CharNameObject, false);

        AttrPet = DBC_Attribute_Pet.GetById(petID);

        if (null != AttrPet)
        {
            Global.UISetLabelText(CharNameLabel, AttrPet.Name);
            Global.UISetSprite(CharSprite, AttrPet.Icon);

            Global.UISetLabelText(PetAttack, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_03), AttrPet.Dmg));
            Global.UISetLabelText(PetOption, AttrPet.Script_Shot);

        }

        base.Invoke("ShowAttributePet", 1.5f);
    }

    public void OnTweenEnd()
    {
        NGUITools.SetActive(CharNameObject, true);

        // Kept so OnCloseFrame can destroy the spawned effect.
        ShowEffectObject = NGUITools.AddChild(this.gameObject, Effect);
    }

    public void OnCloseFrame()
    {
        NGUITools.SetActive(this.gameObject, false);

        if (null != AttrChar)
        {
            SceneLobby lobbyScene = Global.GetLobbyScene();
            if (null != lobbyScene)
            {
                lobbyScene.ServerUpgradeChar(AttrChar.ID, null);
            }
        }


        if (null != ShowEffectObject)
        {
            UnityEngine.Object.Destroy(ShowEffectObject);
        }

        // The rewards are stored in Global.FinishRewards before the popup manager is asked to show
        // its popup.
        if (null != RewardItems && RewardItems.Count > 0)
        {
            Global.FinishRewards = RewardItems;
            PopupManager.Get.ShowPopup();
        }
    }

    private void ShowAttributeChar()
    {

    }

    private void ShowAttributePet()
    {
        NGUITools.SetActive(AttributePet, true);
    }
}
