/*
 * List box that drives a UWeaponInvenGridHelper over a scrolling panel. Init hands the helper the
 * panel, grid, item template and update callback, and records the panel position. Update
 * repositions the grid once the panel has moved far enough.
 */
using UnityEngine;
using Protocol;

[System.Serializable]
public class UWeaponInvenListBox : UListBoxInfoBase
{
    public GameObject ListBoxItem = null;
	public GameObject ScrollRangePanel = null;
	public GameObject ScrollGrid = null;

	private Vector3 OldPosition;
	private UWeaponInvenGridHelper HelperGrid = new UWeaponInvenGridHelper();

    public void Init(UWeaponInvenGridHelper.UpdateItemFunc funcUpdateItem)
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

		// The check uses squared distance, so 5.0 means about 2.24 units of panel movement before
		// the grid is repositioned.
		if (Vector3.SqrMagnitude(ScrollRangePanel.transform.localPosition - OldPosition) > 5.0f)
		{
			OldPosition = ScrollRangePanel.transform.localPosition;
			HelperGrid.UpdateGridPosition();
		}
	}

	public override void ChangeItemPosition(int nIndex, int nCount)
	{
		HelperGrid.ChangePosition(nIndex, nCount);
		// Records the position after an explicit move, so the next Update does not treat that jump
		// as a scroll.
		OldPosition = ScrollRangePanel.transform.localPosition;
	}

	public UWeaponInvenGridHelper GetGridHelper()
	{
		return HelperGrid;
	}	
}
