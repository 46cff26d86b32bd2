/*
 * Recycles page objects for a horizontal NGUI scroll list so that only cells near the visible clip
 * region exist. Init reads the cell width and clip region to work out how many cells fit.
 * UpdateGridPosition turns the clip region's x into a range of cell indexes, returns objects that
 * left the range to the pool, and has the callback fill the ones inside it, keyed by index in
 * DrawObj. ChangePosition jumps the panel to a cell and sets RepositionNow, so the next Update
 * redraws. RefreshAll reruns the callback on drawn cells and moves back to the last page when the
 * centered page's index is past the page count.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

//특정 리스트에 대해서만 대응해야 할 때 사용할 class의 예제입니다.
// - 이 class는 리스트의 각 Item객체 Update에는 대응하지만, 해당 Item객체에서 사용하는 클래스나 배열등이 다를 때는 대응할 수 없음...
public class UMailListGridHelper
{
	/// <summary>
	/// Returning false means the index has no data. The helper then frees the object and forgets
	/// that index.
	/// </summary>
	public delegate bool UpdateItemFunc( int index, GameObject itemObj );
	private UpdateItemFunc FuncUpdateItem = null;

	private GameObject PanelObject = null;
	private GameObject GridObject = null;
	private GameObject ItemObject = null;

	private UIGrid GridScript = null;
	private UIPanel PanelScript = null;
	private UICenterOnChild CenterOnChildScript = null;
	private int DrawCount = 0;
	private float ItemWidth;
	private Vector3 PanelFirstPos = Vector3.zero;
	
	private bool IsFirstDraw = true;

	private UObjectPool PoolItemObj = new UObjectPool();
	/// <summary>
	/// Maps each drawn cell index to its pooled object. GetDrawContainer exposes this same
	/// dictionary.
	/// </summary>
	private Dictionary<int, GameObject> DrawObj = new Dictionary<int, GameObject>();

	/// <summary>
	/// Starts true so the first Update draws before any scrolling happens.
	/// </summary>
	private bool RepositionNow = true;

	/// <summary>
	/// These are -1 before the first draw. The first pass does not read them because IsFirstDraw
	/// takes the other branch.
	/// </summary>
	private int LastDrawMinX = -1;
	private int LastDrawMaxX = -1;

	private Vector2 baseClipOffset;
	private Vector4 baseClip;

	public void Init( GameObject objPanel, GameObject objRootGrid, GameObject objItem, UpdateItemFunc funcUpdateItem )
	{
		FuncUpdateItem = funcUpdateItem;
		
		PanelObject = objPanel;
		GridObject = objRootGrid;
		ItemObject = objItem;
		
		GridScript = GridObject.GetComponent<UIGrid>();
		PanelScript = PanelObject.GetComponent<UIPanel>();
		CenterOnChildScript = GridObject.GetComponent<UICenterOnChild>();
		
		ItemWidth = GridScript.cellWidth;
		
		baseClip = PanelScript.finalClipRegion;

		//PanelScript.baseClipRegion.z 를 넘기지 않도록 개수 체크
		DrawCount = (int)(baseClip.z / ItemWidth);

		PanelFirstPos = PanelObject.transform.localPosition;
		
		PoolItemObj.Init( GridObject, ItemObject, 1 );

		// Kept so that ChangePosition can restore this offset after it moves the clip region.
		baseClipOffset = PanelScript.clipOffset;
	}
	
	public void Clear()
	{
		if (PoolItemObj != null)
		{
			PoolItemObj.DeactiveAll();
		}
	}
	
	public void Update()
	{
		if ( RepositionNow )
		{
			UpdateGridPosition();
			RepositionNow = false;
		}
	}
	
	public void UpdateGridPosition()
	{
		if ( PanelObject == null )
			return;
		
		float xMin = PanelScript.finalClipRegion.x;
		
		// For example, with ItemWidth 100, DrawCount 5 and clip x 250, nMinX is 2 and the range
		// with the one-cell margin is 1 to 8.
		int nMinX = (int)( xMin / ItemWidth );
		int nDrawMargin = 1;
		
		int nDrawMinX = nMinX - nDrawMargin;
		int nDrawMaxX = nMinX + DrawCount + nDrawMargin;
		
		if ( nDrawMinX < 0 )
			nDrawMinX = 0;
		
		List<int> ListNotDrawData = new List<int>();
		List<int> CreateItemList = new List<int>();
		
		if ( IsFirstDraw )
		{
			IsFirstDraw = false;
			
			//각 list별 열린페이지 수가 다를 수 있으므로 마지막 수로 처리하지 않고 nDrawMaxX수까지 생성 처리.
			CreateItemList.Clear();
			for ( int n = nDrawMinX; n <= nDrawMaxX; ++n )
				CreateItemList.Add( n );
		}
		else
		{
			//positive는 각 list별 마지막 item위치로 처리하되
			//negative는 모든 list가 공통으로 사용하므로 nDrawMinX아래 스크롤은 허용 안 하는 방식 사용
			
			CreateItemList.Clear();
			for (int n = nDrawMinX; n <= nDrawMaxX; ++n)
			{
				CreateItemList.Add(n);
			}
			
			// Indexes drawn last time but outside the new range are released. Indexes in both
			// ranges stay in DrawObj and are reused below.
			for ( int n = LastDrawMinX; n <= LastDrawMaxX; ++n )
			{
				if ( n >= nDrawMinX && n <= nDrawMaxX )
					continue;
				
				ListNotDrawData.Add( n );
			}
		}
		
		for ( int i = 0; i < ListNotDrawData.Count; ++i )
		{
			int index = ListNotDrawData[i];
			
			if ( !DrawObj.ContainsKey( index ) )
				continue;
			
			PoolItemObj.FreeItem( DrawObj[index] );
			DrawObj.Remove( index );
		}
		
		for ( int i = 0; i < CreateItemList.Count; ++i )
		{
			int index = CreateItemList[ i ];

			GameObject itemObj = null;
			// An index already drawn keeps its object; only new indexes take one from the pool.
			if ( !DrawObj.TryGetValue( index, out itemObj ) )
			{
				itemObj = PoolItemObj.AllocItem();
			}
 
			if ( itemObj == null )
				continue;

			if ( FuncUpdateItem != null )
			{
				if ( !FuncUpdateItem( index, itemObj ) )
				{
					PoolItemObj.FreeItem( itemObj );

					if ( DrawObj.ContainsKey( index ) )
						DrawObj.Remove( index );

					continue;
				}
				else
				{
					// A reused object that is inactive is reactivated through the pool.
					if ( NGUITools.GetActive( itemObj ) == false )
						PoolItemObj.ReallocItem( itemObj );
				}
			}

			// Each cell sits at its index times the cell width; index 3 lands at x = 300 for
			// 100-wide cells.
			itemObj.transform.localPosition = new Vector3( ItemWidth  * (int)index, 0.0f, 0.0f );
			
			if ( !DrawObj.ContainsKey( index ) )
				DrawObj.Add( index, itemObj );
		}
		
		LastDrawMinX = nDrawMinX;
		LastDrawMaxX = nDrawMaxX;

		// Recentering happens only when nothing is centered yet.
		if (CenterOnChildScript.centeredObject == null ) 
			CenterOnChildScript.Recenter();
	}
	
	public Dictionary<int, GameObject> GetDrawContainer()
	{
		return DrawObj;
	}

	public void RefreshAll()
	{
		// The keys are copied to a list because entries are removed inside the loop.
		foreach ( int index in DrawObj.Keys.ToList<int>() )
		{
			if ( FuncUpdateItem != null )
			{
				if ( !FuncUpdateItem( index, DrawObj[ index ] ) )
				{
					PoolItemObj.FreeItem( DrawObj[ index ] );

					if ( DrawObj.ContainsKey( index ) )
						DrawObj.Remove( index );

					continue;
				}
			}
		}

		if ( CenterOnChildScript.centeredObject != null )
		{
			UMailListPageItem item = CenterOnChildScript.centeredObject.GetComponent<UMailListPageItem>();
	if ( item != null && Global.PlayerInfo.GetMailPageCount() > 0 )
			{
	// If the centered page's index is beyond the last valid page, the view jumps to the last page.
	// With 4 pages and index 5 it moves to index 3.
	if ( item.CurrentPageData.PageIndex >= 0 && item.CurrentPageData.PageIndex > Global.PlayerInfo.GetMailPageCount () - 1 )
				ChangePosition( Global.PlayerInfo.GetMailPageCount() - 1, Global.PlayerInfo.GetMailPageCount() );
			}
		}
	}

	public void ChangePosition( int index, int maxItemCount )
	{
		if ( PanelScript == null )
			return;

		int nMin = index;
		int nMax = maxItemCount;
		
		// nMin equals index and nMax is raised to at least index, so the clamp below yields index
		// itself.
		if ( nMin > nMax )
		{
			nMax = nMin;
		}
		
		int nPageIndex = Mathf.Clamp( index, nMin, nMax );
		
		float offset = ItemWidth * nPageIndex;
		
		Vector4 region = PanelScript.finalClipRegion;
		region.x = offset;
		region.y = 0.0f;
		PanelScript.baseClipRegion = region;
		
		//ScrollView wrapsImages은 PanelScript.clipOffset.x로 scroll이 되므로
		//baseClipRegion 변경과 함께 clipOffset도 바꿔줌
		//(clipOffset 안바꾸면 CenterOnChild에서 목표 위치 설정 후 propertyChanged에서 clipOffset으로 오버라이딩 돼서 복원됨)
		PanelScript.clipOffset = new Vector2( baseClipOffset.x, baseClipOffset.y );
		
		//PanelScript.clipRegion에 따라 Panel의 Center 위치가 고정되므로
		//스크롤시 Center가 좌측으로 붙어 보이는 것 보정
		
		Vector3 vPos = PanelObject.transform.localPosition;
		// The panel moves left by the same offset the clip region moved right. With an offset of
		// 200 and a starting x of 0, the panel ends at x = -200.
		vPos.x = PanelFirstPos.x - offset;
		vPos.y = PanelFirstPos.y;
		
		PanelObject.transform.localPosition = vPos;
		CenterOnChildScript.Recenter();

		// The redraw is deferred to the next Update.
		RepositionNow = true;
	}
}
