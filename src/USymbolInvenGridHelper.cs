/*
 * Virtualizes a horizontal NGUI grid: only the item indexes inside the panel's clip region, plus
 * one extra on each side, hold pooled objects, and index i is placed at x = ItemWidth * i. Init
 * reads the cell width and clip width to get the number of visible items. Update redraws only when
 * RepositionNow is set, which is true at start and after ChangePosition. UpdateGridPosition
 * compares the new index range with the last one, frees objects that left it and asks the
 * UpdateItemFunc callback to fill the rest. When the callback returns false for an index, that
 * object goes back to the pool.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class USymbolInvenGridHelper
{
	//--------------------------------------------------------------------
	//..리스트 갱신용 델리게이트
	//..int 인덱스, GameObject 생성된 Grid의 GameObject, bool 강제 갱신 여부.
	//..return bool - 데이터를 갱신하면 true, 실패하면 false.
	public delegate bool UpdateItemFunc(int index, GameObject itemObj, bool forceUpdate);
	
	private UpdateItemFunc FuncUpdateItem;
	
	//..NGUI UI Object
	private GameObject PanelObject;
	private GameObject GridObject;      //..GameObject that has "UIGrid" attached.
	private GameObject ItemObject;      //..Item prefab
	
	//..NGUI UI Component
	private UIGrid GridScript;
	private UIPanel PanelScript;
	private UICenterOnChild CenterOnChildScript;
	private UIScrollView ScrollViewScript;
	
	//..인스턴트 아이템 갯수
	private int DrawCount;
	
	private float ItemWidth;
	private Vector3 PanelFirstPos;
	//--------------------------------------------------------------------

	private UObjectPool PoolItemObj = new UObjectPool();

	//..Grid Position Update Variables
	private bool IsFirstDraw = true;
	private bool RepositionNow = true;
	private int LastDrawMinX = -1;
	private int LastDrawMaxX = -1;
	/// <summary>
	/// Maps each item index to the pooled object currently showing it.
	/// </summary>
	private Dictionary<int, GameObject> DrawObj = new Dictionary<int, GameObject>();

	public void Init( GameObject objPanel, GameObject objRootGrid, GameObject objItem, UpdateItemFunc funcUpdateItem )
	{
		FuncUpdateItem		= funcUpdateItem;
		PanelObject			= objPanel;
		GridObject			= objRootGrid;
		ItemObject			= objItem;
		
		GridScript          = GridObject.GetComponent<UIGrid>();
		PanelScript         = PanelObject.GetComponent<UIPanel>();
		ScrollViewScript    = PanelObject.GetComponent<UIScrollView>();
		CenterOnChildScript = GridObject.GetComponent<UICenterOnChild>();
		
		ItemWidth           = GridScript.cellWidth;
		baseClip            = PanelScript.finalClipRegion;
		// Visible item count, rounded down; for example, a clip width of 600 and a cell width of
		// 200 give 3.
		DrawCount           = (int)(baseClip.z / ItemWidth);
		PanelFirstPos       = PanelObject.transform.localPosition;

		PoolItemObj.Init( GridObject, ItemObject, 1 );
		
		// Kept so ChangePosition can restore the original clip offset after moving the clip
		// region.
		baseClipOffset = PanelScript.clipOffset;
	}

	public void Clear()
	{
		if( PoolItemObj != null )
		{
			PoolItemObj.DeactiveAll();
		}
	}

	private Vector2 baseClipOffset;
	private Vector4 baseClip;
	// Update is called once per frame
	public void Update()
	{
		// Scrolling does not set this flag, so the drawn range is recomputed only on the first
		// Update and after ChangePosition.
		if( RepositionNow )
		{
			UpdateGridPosition();
			RepositionNow = false;
		}
	}

	public void UpdateGridPosition()
	{
		if( PanelObject == null )
		{
			return;
		}
		
		float clipX = PanelScript.finalClipRegion.x;
		// For example, clipX 450 and ItemWidth 200 give drawMinX 2; with DrawCount 3 the range
		// becomes 1 to 6. There is no upper bound from the data, so the callback's false return is
		// what drops indexes past the last item.
		int drawMinX = (int)(clipX / ItemWidth);
		
		//..오버랩 그리기 아이템 갯수?
		int overlapDrawCount = 1;
		
		int drawMaxX = drawMinX + DrawCount + overlapDrawCount;
		drawMinX -= overlapDrawCount;
		
		if (drawMinX  < 0  ) drawMinX = 0;

		List<int> listRemove = new List<int>();
		List<int> listDrawIndex = new List<int>();
		
		//..삭제할 처리와 그릴리스트
		if( IsFirstDraw )
		{
			IsFirstDraw = false;
			for (int i = drawMinX; i <= drawMaxX; i++)
			{
				listDrawIndex.Add(i);
			}
		}
		else
		{
			for (int i = drawMinX; i <= drawMaxX; i++)
			{
				listDrawIndex.Add(i);
			}

			// On the first draw LastDrawMinX and LastDrawMaxX are still -1, which is why removal
			// is skipped there.
			for (int i = LastDrawMinX; i <= LastDrawMaxX; i++)
			{
				if (i < drawMinX || i > drawMaxX)
				{
					listRemove.Add(i);
				}
			}
		}
		
		//..이전 아이템 삭제
		for (int i = 0; i < listRemove.Count; i++)
		{
			int remIndex = listRemove[i];
			if( DrawObj.ContainsKey(remIndex) == true )
			{
				PoolItemObj.FreeItem(DrawObj[remIndex]);
				DrawObj.Remove(remIndex);
			}
		}
		
		//..그릴 리스트 그리기
		for (int i = 0; i < listDrawIndex.Count; i++)
		{
			int index = listDrawIndex[i];
			
			GameObject drawObject = null;
			
			// Indexes already drawn reuse their object; only new ones take one from the pool.
			if (DrawObj.TryGetValue(index, out drawObject) == false)
			{
				drawObject = PoolItemObj.AllocItem();
			}
			
			if( drawObject == null )
			{
				continue;
			}

			if( FuncUpdateItem != null )
			{
				// A false result means the index has no data, so the object is freed and
				// forgotten.
				if (FuncUpdateItem(index, drawObject, false) == false)
				{
					PoolItemObj.FreeItem(drawObject);

					if( DrawObj.ContainsKey(index) == true ) { 
						DrawObj.Remove(index);
					}

					continue;
				}
				else
				{
					// An object that was filled but is inactive is reactivated through the pool.
					if( NGUITools.GetActive(drawObject) == false )
					{
						PoolItemObj.ReallocItem(drawObject);
					}
				}
			}
			
			drawObject.transform.localPosition = new Vector3(ItemWidth * index, 0f, 0f);
			// Tells NGUI the hierarchy changed so the moved item is redrawn.
			NGUITools.MarkParentAsChanged(drawObject);
			
			if (DrawObj.ContainsKey(index) == false)
			{
				DrawObj.Add(index, drawObject);
			}
		}
		
		LastDrawMinX = drawMinX;
		LastDrawMaxX = drawMaxX;
		
		// If nothing is centered yet, recentering picks a child so the centering state is filled.
		if( CenterOnChildScript.centeredObject == null )
		{
			CenterOnChildScript.Recenter();
			
		}
	}

	public Dictionary<int, GameObject> GetDrawContainer()
	{
		return DrawObj;
	}

	//..모든 리스트를 강제 갱신(RefreshAll)함.

	public void RefreshAll()
	{
		// The keys are copied first because entries can be removed inside the loop.
		var keys = DrawObj.Keys.ToList();
		foreach (var index in keys)
		{
			if (FuncUpdateItem != null && FuncUpdateItem(index, DrawObj[index], true) == false)
			{
				PoolItemObj.FreeItem(DrawObj[index]);

				if( DrawObj.ContainsKey(index) == true ) { 
					DrawObj.Remove(index);
				}

			}
		}
	}

	public void ChangePosition( int index, int maxItemCount )
	{
		if( PanelScript == null )
		{
			return;
		}
		int minMoveIndex = index;							//..최소 움직임 인덱스
		int maxMoveIndex = maxItemCount;					//..최대 움직임 인덱스
		if( minMoveIndex > maxMoveIndex ) maxMoveIndex = minMoveIndex;
		
		// Because the lower bound is index itself and the upper bound is raised to at least index,
		// moveIndex always equals index.
		int moveIndex = Mathf.Clamp(index, minMoveIndex, maxMoveIndex);
		
		float tonPosX = ItemWidth * moveIndex;
		
		Vector4 clipReg = PanelScript.finalClipRegion;
		// The clip moves right by tonPosX and the panel moves left by the same amount, so the view
		// shifts without the content moving on screen. For example, index 2 with width 200 gives a
		// clip x of 400 and a panel x of PanelFirstPos.x - 400.
		clipReg.x = tonPosX;
		clipReg.y = 0;
		PanelScript.baseClipRegion = clipReg;
		PanelScript.clipOffset = new Vector2(baseClipOffset.x, baseClipOffset.y);
		
		var localPos = PanelObject.transform.localPosition;
		localPos.x = PanelFirstPos.x - tonPosX;
		localPos.y = PanelFirstPos.y ;
		PanelObject.transform.localPosition = localPos;
		
		CenterOnChildScript.Recenter();
		
		// The next Update then redraws the items for the new clip position.
		RepositionNow = true;
	}
}
