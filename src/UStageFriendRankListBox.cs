/*
 * Connects a friend ranking list box to UStageFriendRankGridHelper. It passes the panel, grid and
 * item template on to the helper and redraws the grid when the panel has scrolled.
 */
using UnityEngine;

[System.Serializable]
public class UStageFriendRankListBox : UListBoxInfoBase
{
	public GameObject ListBoxItem;
	public GameObject ScrollRangePanel;
	public GameObject ScrollGrid;

	/// <summary>
	/// Panel position at the last redraw, used to detect scrolling.
	/// </summary>
	Vector3 OldPosition;
	
	UStageFriendRankGridHelper		HelperGrid = new UStageFriendRankGridHelper();
	
	// 초기화
	public void Init(UStageFriendRankGridHelper.UpdateItemFunc funcUpdateItem)
	{
		HelperGrid.Init( ScrollRangePanel, ScrollGrid, ListBoxItem, funcUpdateItem );
		OldPosition = ScrollRangePanel.transform.localPosition;
	}
	
	// 갱신
	public override void Update()
	{
		if( ScrollRangePanel == null )
			return;
		
		HelperGrid.Update();
		
		// Comparing the squared distance against 5 means the panel must move more than about 2.24
		// units before a redraw.
		if( (ScrollRangePanel.transform.localPosition - OldPosition).sqrMagnitude > 5.0f )
		{
			OldPosition = ScrollRangePanel.transform.localPosition;
			HelperGrid.UpdateGridPosition();
		}
	}
	
	// 아이템 위치 변경
	public override void ChangeItemPosition( int nIndex, int nCount )
	{		
		HelperGrid.ChangePosition( nIndex, nCount );
		// The position is taken after the move, so the jump is not detected as a scroll next
		// frame; the helper already has a redraw flagged.
		OldPosition = ScrollRangePanel.transform.localPosition;
	}
	
	public UStageFriendRankGridHelper GetGridHelper()
	{
		return HelperGrid;
	}
}
