/*
 * Serializable list-box settings holding the scroll panel, the grid and the row prefab, wrapped
 * around a UBroadcastMessageListGridHelper. Init passes these with the row callback to the helper.
 * Update ticks the helper and asks it to reposition the grid only when the panel has moved a small
 * distance since the last check.
 */
using UnityEngine;
using Protocol;

[System.Serializable]
public class UBroadcastMessageListBox : UListBoxInfoBase
{
    public GameObject ListBoxItem;
    public GameObject ScrollRangePanel;
    public GameObject ScrollGrid;
    UBroadcastMessageListGridHelper HelperGrid = new UBroadcastMessageListGridHelper();

    Vector3 OldPosition;
    public void Init(UBroadcastMessageListGridHelper.UpdateItemFunc funcUpdateItem)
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

        // Comparing the squared distance with 5 means a move of about 2.24 units, for example an
        // offset of (2,1) gives 5 and does not trigger, while (2,2) gives 8 and does.
        if ((ScrollRangePanel.transform.localPosition - OldPosition).sqrMagnitude > 5f)
        {
            OldPosition = ScrollRangePanel.transform.localPosition;
            HelperGrid.UpdateGridPosition();
        }
    }
    public override void ChangeItemPosition(int nIndex, int nCount)
    {
        HelperGrid.ChangePosition(nIndex, nCount);

        // The baseline is reset so that the jump made by ChangePosition itself is not treated as a
        // scroll on the next Update.
        OldPosition = ScrollRangePanel.transform.localPosition;
    }
    public UBroadcastMessageListGridHelper GetGridHelper()
    {
        return HelperGrid;
    }
}
