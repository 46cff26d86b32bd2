/*
 * Wraps a URankDungeonListGridHelper around the scroll panel, grid and row prefab assigned in the
 * inspector. It forwards per-frame updates and jump-to-row requests to the helper.
 */
using UnityEngine;

[System.Serializable]
public class URankDungeonListBox : UListBoxInfoBase 
{
	public GameObject ListBoxItem;
	public GameObject ScrollRangePanel;
	public GameObject ScrollGrid;

	private Vector3 OldPosition;
	private URankDungeonListGridHelper HelperGrid = new URankDungeonListGridHelper();

	public void Init( URankDungeonListGridHelper.UpdateItemFunc funcUpdateItem )
	{ 
		HelperGrid.Init( ScrollRangePanel, ScrollGrid, ListBoxItem, funcUpdateItem );
		OldPosition = ScrollRangePanel.transform.localPosition;
	}

	public override void Update()
	{
		if(ScrollRangePanel == null)
			return;

		
		// The helper's Update only redraws after a reposition request. UpdateGridPosition then
		// runs every frame so that scrolling recycles rows.
		HelperGrid.Update();
		OldPosition = ScrollRangePanel.transform.localPosition;

		HelperGrid.UpdateGridPosition();
	}

	public override void ChangeItemPosition(int nIndex, int nCount)
	{
		HelperGrid.ChangePosition(nIndex, nCount);
		OldPosition = ScrollRangePanel.transform.localPosition;
	}

	public URankDungeonListGridHelper GetGridHelper()
	{
		return HelperGrid;
	}
}
