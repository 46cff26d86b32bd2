/*
 * Wraps a USymbolInvenGridHelper for a scrolling inventory list and keeps the visible grid in step
 * with the scroll panel. Init hands the panel, grid and item template to the helper and records
 * the panel's start position. Update polls that position each frame.
 */
using UnityEngine;
using System;

[System.Serializable]
public class USymbolInvenListBox : UListBoxInfoBase
{
	public GameObject ListBoxItem;
	public GameObject ScrollRangePanel;
	public GameObject ScrollGrid;	
	
	private USymbolInvenGridHelper HelperGrid = new USymbolInvenGridHelper();
	
	private Vector3 OldPosition; 

	public void Init(USymbolInvenGridHelper.UpdateItemFunc funcUpdateItem)
	{
		HelperGrid.Init(ScrollRangePanel , ScrollGrid , ListBoxItem , funcUpdateItem);	
		// This baseline is what Update measures movement against. Until Init runs it stays at the
		// zero vector.
		OldPosition = ScrollRangePanel.transform.localPosition;
	}
	
	// 当 移动 ， 显示超出范围的节点
	public override void Update()
	{
		if (ScrollRangePanel == null)
			return;
		
		HelperGrid.Update();
		// Squared distance above 1 means the panel moved more than one unit. For example, a move
		// of (0.8, 0.8) gives 1.28 and triggers a relayout, while (0.5, 0.5) gives 0.5 and does
		// not.
		if( Vector3.SqrMagnitude(ScrollRangePanel.transform.localPosition - OldPosition) > 1.0f )
		{
			OldPosition = ScrollRangePanel.transform.localPosition;
			HelperGrid.UpdateGridPosition();
		}
	}
	
	public override void ChangeItemPosition(int nIndex , int nCount)
	{
		HelperGrid.ChangePosition(nIndex , nCount);	
		// Resetting the baseline keeps the move made by ChangePosition from triggering
		// UpdateGridPosition again on the next Update.
		OldPosition = ScrollRangePanel.transform.localPosition;
	}
	
	public USymbolInvenGridHelper GetGridHelper()
	{
		return this.HelperGrid;	
	}
}
