/*
 * Serializable holder for the invite list's inspector references; it forwards work to a
 * UFriendInviteGridHelper. Init passes the panel, grid, item template and fill callback along and
 * records the panel position. Update lets the helper run, then calls UpdateGridPosition once the
 * panel has moved with a squared distance above 5, about 2.24 units.
 */
using UnityEngine;
using System;

[Serializable]
public class UFriendInviteListBox : UListBoxInfoBase
{
    public GameObject									ListBoxItem;
    public GameObject									ScrollRangePanel;
    public GameObject									ScrollGrid;
    private UFriendInviteGridHelper						HelperGrid = new UFriendInviteGridHelper();
		
    private Vector3										OldPosition;

    public void Init(UFriendInviteGridHelper.UpdateItemFunc funcUpdateItem)
    {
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
        if (Vector3.SqrMagnitude(ScrollRangePanel.transform.localPosition - OldPosition) > 5)
        {
            OldPosition = ScrollRangePanel.transform.localPosition;
            HelperGrid.UpdateGridPosition();
        }
    }
    public override void ChangeItemPosition(int nIndex, int nCount)
    {
        HelperGrid.ChangePosition(nIndex, nCount);
        // Recording the position right after ChangePosition means Update reacts only to movement
        // made after this call.
        OldPosition = ScrollRangePanel.transform.localPosition;
    }
    public UFriendInviteGridHelper GetGridHelper()
    {
        return HelperGrid;
    }
}
