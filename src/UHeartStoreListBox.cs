/*
 * Wraps UHeartStoreListGridHelper for the store list. Init hands the helper the panel, grid, item
 * template and binding callback. Update forwards to it each frame and asks for a re-layout once
 * the scroll panel has moved.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UHeartStoreListBox : UListBoxInfoBase
{
    public GameObject ListBoxItem;
    public GameObject ScrollRangePanel;
    public GameObject ScrollGrid;
    private Vector3 OldPosition;

    private UHeartStoreListGridHelper HelperGrid = new UHeartStoreListGridHelper();

    //=========================================================================================
    public void Init(UHeartStoreListGridHelper.UpdateItemFunc funcUpdateItem)
    {
        HelperGrid.Init(ScrollRangePanel, ScrollGrid, ListBoxItem, funcUpdateItem);
        OldPosition = ScrollRangePanel.transform.localPosition;
    }

    //=========================================================================================
    public override void Update()
    {
        if (ScrollRangePanel == null)
            return;

        HelperGrid.Update();

        // With a squared distance over 5 (about 2.24 units), the helper recomputes which item
        // indices fall inside the clip region and frees the objects that have left it.
        if (Vector3.SqrMagnitude(ScrollRangePanel.transform.localPosition - OldPosition) > 5f)
        {
            OldPosition = ScrollRangePanel.transform.localPosition;
            HelperGrid.UpdateGridPosition();
        }
    }

    //=========================================================================================
    public override void ChangeItemPosition(int nIndex, int nCount)
    {
        HelperGrid.ChangePosition(nIndex, nCount);
        // ChangePosition sets RepositionNow, so the helper lays out again on its next Update;
        // refreshing OldPosition keeps the distance check from also firing for this jump.
        OldPosition = ScrollRangePanel.transform.localPosition;
    }

    //=========================================================================================
    public UHeartStoreListGridHelper GetGridHelper()
    {
        return HelperGrid;
    }
}
