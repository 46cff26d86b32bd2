/*
 * Wraps a URubyGiftStoreListGridHelper for the store panel in the same way as the friend list box.
 * Init hands it the panel, grid and item prefab, and Update re-lays out cells only when the panel
 * has moved far enough.
 */
using UnityEngine;

[System.Serializable]
public class URubyGiftStoreListBox : UListBoxInfoBase
{
	public GameObject ListBoxItem;
	public GameObject ScrollRangePanel;
	public GameObject ScrollGrid;

	private Vector3 OldPosition;

	private URubyGiftStoreListGridHelper HelperGrid = new URubyGiftStoreListGridHelper();

	public void Init(URubyGiftStoreListGridHelper.UpdateItemFunc funcUpdateItem)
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

		// 스크롤 이동 Position값 변경시
		Vector3 NewPosition = ScrollRangePanel.transform.localPosition;
		// Squared distance above 5, a move of about 2.24 units, triggers a new layout; smaller
		// moves keep the current cells.
		if ((NewPosition - OldPosition).sqrMagnitude > 5.0f)
		{
			OldPosition = NewPosition;
			HelperGrid.UpdateGridPosition();
		}
	}

	public override void ChangeItemPosition(int nIndex, int nCount)
	{
		HelperGrid.ChangePosition(nIndex, nCount);
		// Recording the position after a jump keeps the next Update from treating that jump as a
		// scroll and laying out again.
		OldPosition = ScrollRangePanel.transform.localPosition;
	}

	public URubyGiftStoreListGridHelper	GetGridHelper()	{ return HelperGrid; }
}
