/*
 * Adapts the grid helper to the UListBoxInfoBase contract using the serialized panel, grid and
 * item references. Update lets the helper handle a pending jump, then reruns the window pass only
 * when the panel has moved far enough since the last pass.
 */
using UnityEngine;
using System;

[Serializable]
public class UHelpFriendListListBox : UListBoxInfoBase
{
    public GameObject ListBoxItem;

    public GameObject ScrollRangePanel;
    public GameObject ScrollGrid;

    UHelpFriendGridHelper HelperGrid = new UHelpFriendGridHelper();

	Vector3 OldPosition;

    public void Init(UHelpFriendGridHelper.UpdateItemFunc funcUpdateItem)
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

        // The helper runs first so a pending jump redraws before the movement check. The check
        // reruns the window pass only after a squared move above 5, roughly 2.24 units.
        HelperGrid.Update();

		//현재 시야 영역이 다른 위치로 이동시
        if (Vector3.SqrMagnitude(ScrollRangePanel.transform.localPosition - OldPosition) > 5.0f)
		{
            OldPosition = ScrollRangePanel.transform.localPosition;

			//시야영역 갱신
            HelperGrid.UpdateGridPosition();
		}

	}

    public override void ChangeItemPosition(int nIndex, int nCount)
    {
        HelperGrid.ChangePosition(nIndex, nCount);

        // Resetting OldPosition keeps Update from treating the jump itself as a scroll, since the
        // helper's flag already handles that redraw.
        OldPosition = ScrollRangePanel.transform.localPosition;
    }

    public UHelpFriendGridHelper GetGridHelper()
    {
        return HelperGrid;
    }
}
