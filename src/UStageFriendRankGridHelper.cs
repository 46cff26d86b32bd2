/*
 * Shows a horizontally scrolling list while keeping only the items near the visible area alive,
 * taking item objects from a pool and returning them to it. Init reads the panel's clip width and
 * the grid's cell width to work out how many cells fit in view. UpdateGridPosition turns the
 * panel's clip position into a range of indices, frees items that have left that range, and fills
 * or refreshes every index inside it through the caller's UpdateItemFunc. ChangePosition moves the
 * panel to an index and sets RepositionNow, so the next Update call does the redraw.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class UStageFriendRankGridHelper
{
	/// <summary>
	/// Fills itemObj for data index; returning false means there is nothing to show there, and the
	/// helper frees the item.
	/// </summary>
	public delegate bool UpdateItemFunc(int index, GameObject itemObj);

	UpdateItemFunc FuncUpdateItem = null;

	GameObject PanelObject = null;		// 스크롤 시각자료를 생성하지 않는 폐색형 패널
	GameObject GridObject = null;		// UIGrid Cell Pivot이 Left, center가 변경될때 자꾸 Reposition되서 결국 직접구현으로 바꿈
	GameObject ItemObject = null;		// 그리드에서 가질 객체

	UIGrid GridScript = null;			// Grid Script
	UIPanel PanelScript = null;			// Panel Script

	UObjectPool PoolItemObj = new UObjectPool();
	bool IsFirstDraw = true;
	bool RepositionNow = true;
	/// <summary>
	/// Maps each data index that is currently drawn to the pooled object showing it.
	/// </summary>
	Dictionary<int, GameObject> DrawObj = new Dictionary<int, GameObject>();
	/// <summary>
	/// Number of whole cells that fit in the clip width, e.g. a 650 wide clip with 100 wide cells
	/// gives 6.
	/// </summary>
	int DrawCount = 0;
	float ItemWidth = 0;
	/// <summary>
	/// Index range drawn by the previous UpdateGridPosition call, used to find items that have
	/// scrolled out of range.
	/// </summary>
	int LastDrawMinX = -1;
	int LastDrawMaxX = -1;

	Vector3 PanelFirstPos;
	Vector4 baseClip = new Vector4();
	Vector2 baseClipOffset;
	
	// 초기화
	public void Init( GameObject objPanel, GameObject objRootGrid, GameObject objItem, UpdateItemFunc funcUpdateItem )
	{
		FuncUpdateItem = funcUpdateItem;
		
		PanelObject = objPanel;
		GridObject = objRootGrid;
		ItemObject = objItem;

		GridScript = GridObject.GetComponent<UIGrid>();
		PanelScript = PanelObject.GetComponent<UIPanel>();
		// Init must run before any other call, because these cached widths and the clip values
		// below drive every later calculation.
		ItemWidth = GridScript.cellWidth;

		baseClip = PanelScript.finalClipRegion;  
		DrawCount = (int)(baseClip.z / ItemWidth);
		
		PanelFirstPos = PanelObject.transform.localPosition;
		PoolItemObj.Init( GridObject, ItemObject, 5 );
		
		baseClipOffset = PanelScript.clipOffset;
	}
	
	// 싹지움
	public void Clear()
	{
		if( PoolItemObj != null )
			PoolItemObj.DeactiveAll();
	}

	public void Update()
	{
		if( RepositionNow == true )
		{
			UpdateGridPosition();
			RepositionNow = false;
		}
	}


	public void UpdateGridPosition()
	{
		if( PanelObject == null ) return;

		// 현재 보여지는 영역 체크
		float fMinX = PanelScript.finalClipRegion.x;		// 0.0 ~ 650.0
		// Example: with cells 100 wide, a clip x of 250 gives index 2.
		int nMinIndex = (int)(fMinX / ItemWidth);			// 216.666  >> 0
		
		int extendCount  = 2;
		// Keeps two spare cells on each side. Continuing the example, the range is 0..10 (2-2,
		// then 2+6+2). There is no upper cap here, so indices past the end of the data are dropped
		// only when the callback returns false.
		int nMark_minX	 = nMinIndex - extendCount;
		int nMark_MaxX	 = nMinIndex + DrawCount + extendCount;
		
		if(nMark_minX < 0)
			nMark_minX = 0;
		
		List<int> need_remove_index = new List<int>();
		List<int> need_add_index = new List<int>();
		
		if( IsFirstDraw )
		{
			IsFirstDraw = false;

			for( int i=nMark_minX; i<=nMark_MaxX; ++i)
				need_add_index.Add( i );
		}
		else
		{
			// Every index in range is queued again, not only new ones, so items that are already
			// drawn are also passed back through the callback and refreshed.
			for( int i=nMark_minX; i<=nMark_MaxX; ++i)
				need_add_index.Add(i);

			for( int i=LastDrawMinX; i<=LastDrawMaxX; ++i)
			{
				if( i < nMark_minX || i > nMark_MaxX )
					need_remove_index.Add( i );
			}
		}
		
		for( int i=0; i<need_remove_index.Count; ++i)
		{
			int index = need_remove_index[i];
			
			if(DrawObj.ContainsKey(index) == false) continue;	// 마지막 추가된 아이템은 null이기도함
			
			PoolItemObj.FreeItem(DrawObj[index]);
			DrawObj.Remove(index);
		}
		
		for( int i=0; i<need_add_index.Count; ++i)
		{
			int index = need_add_index[i];

			GameObject itemObj = null;
			
			if(DrawObj.TryGetValue(index, out itemObj) == false)
			{
				// 포인터가 생성할 좌표 참조하여 아이템 힙에서 가져오거나 새로 생성
				itemObj = PoolItemObj.AllocItem();
			}

			if(itemObj == null) continue;

			if(FuncUpdateItem != null)
			{
				// A rejected index gives its object back and loses its dictionary entry. When
				// FuncUpdateItem is null, no index is ever rejected.
				if(FuncUpdateItem( index, itemObj ) == false)
				{
					PoolItemObj.FreeItem(itemObj);
					if(DrawObj.ContainsKey(index))
						DrawObj.Remove(index);
					continue;
				}
				if(NGUITools.GetActive(itemObj) == false)
					PoolItemObj.ReallocItem(itemObj);
			}

			// Items sit in a row at ItemWidth * index with no gap, so the cell width alone sets
			// the spacing.
			itemObj.transform.localPosition = new Vector3(ItemWidth * index, 0, 0);

			if(DrawObj.ContainsKey(index) == false)
				DrawObj.Add(index, itemObj);
		}

		// Stored after the loops so the next call can compare against this range.
		LastDrawMinX = nMark_minX;
		LastDrawMaxX = nMark_MaxX;
	}
	public Dictionary<int, GameObject> GetDrawContainer()
	{
		return DrawObj;
	}
	public void RefreshAll()
	{
		// Rejected entries are freed and removed, which is the same handling UpdateGridPosition
		// uses.
		foreach( int index in DrawObj.Keys.ToList() )				// FuncUpdateItem 내부에서 컨테이너 변경 일어나므로 포인트 복사
		{
			if(FuncUpdateItem != null && FuncUpdateItem( index, DrawObj[index] ) == false)
			{
				PoolItemObj.FreeItem(DrawObj[index]);
				if(DrawObj.ContainsKey(index))
					DrawObj.Remove(index);
			}
		}
	}
	
	// 해당 위치로 이동
	public void ChangePosition( int index, int maxItemCount )
	{
		if(PanelScript == null) return;
		
		// 최솟값 보정
		int nMin = index;
		
		// 최고값 보정
		int nMax = maxItemCount;
		
		if(nMin > nMax)
			nMax = nMin;
		
		// The lower bound is index itself and nMax is at least index, so nResult comes out as
		// index.
		int nResult = Mathf.Clamp(index, nMin, nMax );
		
		// 좌표 재배치
		float fWidth = ItemWidth * nResult;

		Vector4 rect = PanelScript.finalClipRegion;
		rect.x = fWidth;
		rect.y = 0;

		// The clip region moves right by fWidth while the panel moves left by the same amount, so
		// the content stays under the clip. With index 3 and cells 100 wide, the clip x becomes
		// 300 and the panel x becomes its start x minus 300.
		PanelScript.baseClipRegion = rect;
		PanelScript.clipOffset = new Vector2(baseClipOffset.x, baseClipOffset.y);
		
		Vector3 pos = PanelObject.transform.localPosition;
		pos.x = PanelFirstPos.x-fWidth;
		pos.y = PanelFirstPos.y;
		PanelObject.transform.localPosition = pos;
		
		// The redraw is deferred to the next Update rather than done here.
		RepositionNow = true;
	}
}
