/*
 * One entry of the character picker. SetInfo stores the character, asks the special manager
 * whether its class has already been used, binds the label and icon, and draws the unselected
 * state. RefreshInfo, called by the parent with its current choice, shows the entry as used
 * (button collider off), selected (marker shown) or selectable. Clicks reach the parent through
 * ParentUI only for unused classes.
 */
using UnityEngine;

public class UCharacterSelectItem : MonoBehaviour 
{
    public GameObject CurrentCharacterObject;
    public GameObject SelectButtonObject;
    public ClientCharacterData CurrentCharacterData;

    /// <summary>
    /// Computed once per SetInfo and not rechecked by RefreshInfo.
    /// </summary>
    private bool Already_Use;
    private UISprite CharSprite;
    private UILabel SelectButtonLabel;
    public UCharacterSelect ParentUI { get; set; }
	
	// Use this for initialization
	void Awake () 
	{
	    
	}
	
	// Use this for initialization
	void Start () 
	{
	    
	}
	
	// Update is called once per frame
	void Update () 
	{
	    
	}

    public void SetInfo(ClientCharacterData charData)
    {
        // A repeat call with the same object returns early, so neither the used flag nor the icon
        // is recomputed.
        if (charData == null || CurrentCharacterData == charData)
        {
            return;
        }

        CurrentCharacterData = charData;
        Already_Use = GameStageManager.Get.SpecialMng.IsUseCharacter((Type_Class)CurrentCharacterData.AttributeChar.Class);
        Init();
        RefreshInfo(null);
    }

    private void Init()
    {
        UILabel[] rTextLabel = GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < rTextLabel.Length; i++)
        {
            switch (rTextLabel[i].name)
            {
                case "CurrentButtonLabel":
                        rTextLabel[i].text = Global.GetUITableString(Type_UIText.CHAR_SELECT_TEXT_01);
                        break;

                case "SelectButtonLabel":
                        SelectButtonLabel = rTextLabel[i];
                        break;

                default:
                        break;
            }
        }

        UISprite[] rUISprite = GetComponentsInChildren<UISprite>(true);

        for (int i = 0; i < rUISprite.Length; i++)
        {
            switch (rUISprite[i].name)
            {
                case "CharSprite":
                    CharSprite = rUISprite[i];
                    // The sprite name is the table Icon with "1" appended, and a used class is
                    // tinted gray.
                    CharSprite.spriteName = CurrentCharacterData.AttributeChar.Icon+ "1";

                    if (Already_Use)
                    {
                        CharSprite.color = Color.gray;
                    }
                    else
                    {
                        CharSprite.color = Color.white;
                    }

                    break;

                default:
                    break;
            }
        }
    }

    public void RefreshInfo(ClientCharacterData selected)
    {
        if (Already_Use)
        {
            // Only the first UIButton found among the children loses its collider, which stops
            // clicks on it.
            UIButton btn = GetComponentInChildren<UIButton>();

            if (null != btn)
            {
                btn.collider.enabled = false;
            }

            Global.UISetLabelText(SelectButtonLabel, Global.GetUITableString(Type_UIText.UI_TEXT_201));
            NGUITools.SetActive(CurrentCharacterObject, false);
            NGUITools.SetActive(SelectButtonObject, true);
        }
        else if (CurrentCharacterData == selected)
        {
            // Compared by reference, so the initial RefreshInfo(null) never shows an entry as
            // selected.
            NGUITools.SetActive(CurrentCharacterObject, true);
            NGUITools.SetActive(SelectButtonObject, false);
        }
        else
        {
            // The button text is the CHAR_SELECT_TEXT_02 format filled with the character name.
            Global.UISetLabelText(SelectButtonLabel, string.Format(Global.GetUITableString(Type_UIText.CHAR_SELECT_TEXT_02), CurrentCharacterData.AttributeChar.Name));
            NGUITools.SetActive(CurrentCharacterObject, false);
            NGUITools.SetActive(SelectButtonObject, true);
        }
    }

    public void OnSelectClick()
    {
        // Used classes ignore clicks even if a collider is still enabled.
        if (Already_Use)
        {
            return;
        }

        if (null != ParentUI)
        {
            ParentUI.OnSelectCharacter(this);
        }
    }
}
