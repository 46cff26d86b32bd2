/*
 * Shows a short popup when a world changes the character. SetInfo fills a UI table format with the
 * world's name and its base class name, shows the icon of that class's level-1 character, and
 * closes the popup after two seconds. Init caches the description label and sprite.
 */
using System;
using System.Linq;
using UnityEngine;

public class UCharChangePopup : MonoBehaviour
{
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
    public void SetInfo(DBC_Attribute_World world)
    {
        if (world != null)
        {
            DBC_Type_Class type = DBC_Type_Class.GetById(world.BaseClass);
            if (type != null)
            {

                string textStr = string.Empty;
                // {0} is the world's NameKOR and {1} is the class name.
                textStr = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_162), world.NameKOR, type.Name);
                Global.UISetLabelText(CharChangePopupDescLabel, textStr);
            }


            DBC_Attribute_Char attrChar = DBC_Attribute_Char.First(d => d.Class == world.BaseClass && d.Level == 1);
            if (null != attrChar)
            {
                Global.UISetSprite(CharSprite, attrChar.Icon_Name);
            }
        }
        // Scheduled even when world is null; Invoke finds ClosePopup by its name string, so
        // renaming the method stops the auto-close.
        base.Invoke("ClosePopup", 2f);
    }

    public void Init()
    {
        UILabel[] labelAll = GetComponentsInChildren<UILabel>(true);
        for (Int32 i = 0; i < labelAll.Length; ++i)
        {
            switch (labelAll[i].name)
            {
                case "CharChangePopupDescLabel":
                    CharChangePopupDescLabel = labelAll[i];
                    break;
                case "CharChangePopupTitleLabel":
                    labelAll[i].text = Global.GetUITableString(Type_UIText.LOBBY_11);
                    break;
                default:
                    break;
            }
        }

        UISprite[] spriteAll = GetComponentsInChildren<UISprite>(true);
        for (Int32 i = 0; i < spriteAll.Length; ++i)
        {
            switch (spriteAll[i].name)
            {
                case "CharSprite":
                    CharSprite = spriteAll[i];
                    break;
            }
        }
    }

    void ClosePopup()
    {
        NGUITools.SetActive(gameObject, false);
    }
    private UILabel CharChangePopupDescLabel = null;
    private UISprite CharSprite = null;
}
