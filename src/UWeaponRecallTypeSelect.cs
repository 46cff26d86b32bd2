/*
 * Picker that lists the player's characters by weapon type for an advanced recall. Init fills the
 * fixed title and description labels from the UI text table and caches the grid component. SetInfo
 * rebuilds one grid cell per character from the item template. Each cell's
 * UWeaponRecallTypeSelectItem handles the choice and closes this picker through OnClose.
 */
using UnityEngine;
using System.Collections.Generic;

public class UWeaponRecallTypeSelect : MonoBehaviour
{
    public GameObject WeaponRecallTypeSelectGrid = null;
    public GameObject WeaponRecallTypeSelectItem = null;
    public GameObject WeaponRecallTypeSelectRangePanel = null;

    private UIGrid WeaponRecallTypeSelectGridScript = null;
    private UIPanel PanelScript = null;

	List<UWeaponRecallTypeSelectItem> WeaponRecallTypeSelectList = new List<UWeaponRecallTypeSelectItem>();

    void Awake()
    {
        Init();
    }

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Destroys the cells made by earlier SetInfo calls, so reopening does not stack duplicate
    /// cells.
    /// </summary>
    void Clear()
    {
        foreach (UWeaponRecallTypeSelectItem item in WeaponRecallTypeSelectList)
        {
            NGUITools.Destroy(item.gameObject);
        }

        WeaponRecallTypeSelectList.Clear();
    }


    void Init()
    {
        UILabel[] labelList = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labelList.Length; i++)
        {
            switch (labelList[i].name)
            {
                case "WeaponRecallTypeSelectDescLabel":
                    labelList[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_90);
                    break;

                case "WeaponSelectDescLabel":
                    labelList[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_91);
                    break;

                case "WeaponRecallTypeSelectTitleLabel":
                    labelList[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_93);
                    break;
            }
        }

        if (WeaponRecallTypeSelectGrid != null)
        {
            WeaponRecallTypeSelectGridScript = WeaponRecallTypeSelectGrid.GetComponent<UIGrid>();
        }

        if (WeaponRecallTypeSelectRangePanel != null)
        {
            PanelScript = WeaponRecallTypeSelectRangePanel.GetComponent<UIPanel>();
        }
    }

    public void SetInfo()
    {
        Clear();

        // A null character gets no cell. A cell without the item script stays in the grid but is
        // not tracked, so Clear does not remove it.
        for (int i = 0; i < Global.PlayerInfo.ClientCharacterList.Count; i++ )
        {
            ClientCharacterData item = Global.PlayerInfo.ClientCharacterList[i];
            if( item != null )
            {
                GameObject itemCell = NGUITools.AddChild(WeaponRecallTypeSelectGrid, WeaponRecallTypeSelectItem);
                if (itemCell != null)
                {
                    NGUITools.SetActive(itemCell, true);
					UWeaponRecallTypeSelectItem itemScript = itemCell.GetComponent<UWeaponRecallTypeSelectItem>();
                    if( itemScript != null)
                    {
						WeaponRecallTypeSelectList.Add(itemScript);
						itemScript.SetInfo(item, this);
                    }
                }
            }
        }

        // Layout runs once, after all cells have been added.
        if (WeaponRecallTypeSelectGridScript != null)
        {
            WeaponRecallTypeSelectGridScript.Reposition();
        }
    }

    public void OnClose()
    {
        NGUITools.SetActive(gameObject, false);
    }

}
