/*
 * Wraps a UMailListGridHelper for the mail list. Init passes it the panel, grid and item prefab,
 * and Update redraws the grid whenever the scroll panel has moved.
 */
using UnityEngine;
using Protocol;

[System.Serializable]
public class UMailListListBox : UListBoxInfoBase
{
	public GameObject ListBoxItem;
	public GameObject ScrollRangePanel;
	public GameObject ScrollGrid;

	UMailListGridHelper HelperGrid = new UMailListGridHelper();

	Vector3 OldPosition;
	
	public void Init( UMailListGridHelper.UpdateItemFunc funcUpdateItem )
	{
		HelperGrid.Init( ScrollRangePanel, ScrollGrid, ListBoxItem, funcUpdateItem );

		OldPosition = ScrollRangePanel.transform.localPosition;
	}

	public override void Update()
	{
		if ( ScrollRangePanel == null )
			return;

		HelperGrid.Update();
		// A squared distance above 5 means a move of more than about 2.24 units triggers a redraw.
		if ( Vector3.SqrMagnitude( ScrollRangePanel.transform.localPosition - OldPosition ) > 5.0f )
		{
			OldPosition = ScrollRangePanel.transform.localPosition;
			HelperGrid.UpdateGridPosition();
		}
	}

	public override void ChangeItemPosition( int nIndex, int nCount )
	{
		HelperGrid.ChangePosition( nIndex, nCount );
		// The position is synced after the jump, so Update does not redraw again for the same
		// move.
		OldPosition = ScrollRangePanel.transform.localPosition;
	}

	public UMailListGridHelper GetGridHelper()
	{
		return HelperGrid;
	}
}
