/*
 * Drives a scrolling pet list for the list-box base class. Item layout is handed to a
 * UPetListSelectGridHelper, and the grid is laid out again whenever the scroll panel moves.
 */
using System;
using UnityEngine;

[Serializable]
public class UPetListSelectListBox : UListBoxInfoBase 
{
    public GameObject ListBoxItem;                      // 宠物和符石ItemUI
    public GameObject ScrollRangePanel;                 // ScrollView Panel
    public GameObject ScrollGrid;                       // Grid
    private Vector3 OldPosition;
    private UPetListSelectGridHelper HelperGrid = new UPetListSelectGridHelper();
    
    public void Init(UPetListSelectGridHelper.UpdateItemFunc funcUpdateItem)
    {
        // Must run before Update, because it records the panel's starting position as the movement
        // baseline.
        HelperGrid.Init(ScrollRangePanel, ScrollGrid, ListBoxItem, funcUpdateItem);
        OldPosition = ScrollRangePanel.transform.localPosition;
    }
    
    public override void Update()
    {
        if (ScrollRangePanel == null)
        {
            return;
        }
        HelperGrid.Update();
        // A squared move above 5, which is more than about 2.24 units, repositions the grid and
        // sets a new baseline.
        if (Vector3.SqrMagnitude(ScrollRangePanel.transform.localPosition - OldPosition) > 5.0f)
        {
            OldPosition = ScrollRangePanel.transform.localPosition;
            HelperGrid.UpdateGridPosition();
        }
    }
    public override void ChangeItemPosition(int nIndex, int nCount)
    {
        HelperGrid.ChangePosition(nIndex, nCount);
        // Resetting the baseline keeps the helper's own repositioning from being treated as a
        // scroll in the next Update.
        OldPosition = ScrollRangePanel.transform.localPosition;
    }
    /// <summary>
    /// 获取Grid帮助物件
    /// </summary>
    /// <returns></returns>
    public UPetListSelectGridHelper GetGridHelper()
    {
        return HelperGrid;
    }
}
