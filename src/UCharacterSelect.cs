/*
 * Builds and runs a character picker panel. SetInfo destroys the old entries, then adds one
 * UCharacterSelectItem per player character that has client data, linking each back to this panel.
 * A click reaches OnSelectCharacter, which stores the choice and has every entry redraw against
 * it. OnClickRelay applies the stored choice to the global attributes, marks its class as used,
 * instantiates the character, starts the special relay and closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class UCharacterSelect : MonoBehaviour 
{
	//UI组件
	public GameObject CharacterSelectGrid;
    public GameObject CharacterSelectItem;
    public GameObject CharacterSelectRangePanel;
	
	//相关数据
	private UIGrid CharacterSelectGridScript;
    /// <summary>
    /// Null until an entry is clicked, and cleared by Clear and after a relay, so OnClickRelay does
    /// nothing without a fresh choice.
    /// </summary>
    private ClientCharacterData SelectedCharacter = null;
    private List<GameObject> CharacterList = new List<GameObject>();
	
	// Use this for initialization
	void Awake () 
	{
        Init();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	    
	}
	
	//清除相关数据
	private void Clear()
	{
        SelectedCharacter = null;
        foreach( GameObject obj in CharacterList )
        {
            NGUITools.Destroy(obj);
        }
        // Entries are destroyed before the list is emptied, so no grid child is left without a
        // reference.
        CharacterList.Clear();
	}
	
	//设置角色选择界面信息
	public void SetInfo()
	{
        Clear();

        // IDs with no client data are skipped, so the grid can hold fewer entries than
        // CharDataList.
        foreach (KeyValuePair<int, Protocol.CharacterData> data in Global.PlayerInfo.CharInfoData.CharDataList)
        {
            ClientCharacterData charData = Global.PlayerInfo.GetClientCharacterDataID(data.Key);
            if (charData != null)
            {
                GameObject itemObj = NGUITools.AddChild(CharacterSelectGrid, CharacterSelectItem);
                CharacterList.Add(itemObj);
                NGUITools.SetActive(itemObj, true);

                UCharacterSelectItem item = itemObj.GetComponent<UCharacterSelectItem>();
                if (item != null)
                {
                    item.ParentUI = this;
                    item.SetInfo(charData);
                }
            }
        }


		// Repositions after all children are added, so the grid lays them out in one pass.
		if( CharacterSelectGridScript != null )
		{
			CharacterSelectGridScript.Reposition();
		}
	}
	
	//初始化
	private void Init()
	{
        UILabel[] rTextLabel = GetComponentsInChildren<UILabel>(true);
		
		for( int i = 0; i < rTextLabel.Length; i++ )
		{
			switch( rTextLabel[i].name )
			{
            case "CharacterSelectDescLabel":
                    rTextLabel[i].text = Global.GetUITableString(Type_UIText.CHAR_CHANGE_TEXT_01);
                    break;

                case "CharacterSelectTitleLabel":
                    rTextLabel[i].text = Global.GetUITableString(Type_UIText.CHAR_CHANGE_TEXT_02);
                    break;

                case "RelayBtnLabel":
                    rTextLabel[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_306);
                    break;
			}
		}
		
		if( CharacterSelectGrid != null )
		{
			CharacterSelectGridScript = CharacterSelectGrid.GetComponent<UIGrid>();
		}
	}
	

    public void RefreshInfo()
    {
        foreach (GameObject obj in CharacterList)
        {
            UCharacterSelectItem item = obj.GetComponent<UCharacterSelectItem>();
            if (item != null)
            {
                item.RefreshInfo(SelectedCharacter);
            }
        }
    }
	
	public void OnClose()
	{
		NGUITools.SetActive(this.gameObject,false);
	}

    //选择了某个角色
    public void OnSelectCharacter(UCharacterSelectItem obj)
    {
        // A null item still refreshes every entry against the previous choice.
        if (null != obj)
        {
            SelectedCharacter = obj.CurrentCharacterData;
        }
        RefreshInfo();
    }

    //返回
    public void OnClickRelay()
    {
        if (SelectedCharacter == null)
        {
            return;
        }


        // The weapon is resolved from the server-side equipped weapon detail before the character
        // attributes are set.
        Global.AttributeInfo.Player_Weapon = Global.PlayerInfo.GetClientWeaponData(SelectedCharacter.ServerCharData.EquipWeaponDetail).AttributeWeapon;
        
        Global.AttributeInfo.Selected_Character_Attribute = SelectedCharacter.AttributeChar;
        GameStageManager.Get.SpecialMng.AddUseCharacter((Type_Class)SelectedCharacter.AttributeChar.Class);
        Global.AttributeInfo.InstanceCharacter(true);
        // Cleared before the relay and close, so a repeated click returns at the null check.
        SelectedCharacter = null;
        GameClearManager.Get.SpecialRelay();

        OnClose();
    }
}
