/*
 * Keeps a virtual scrolling list in which only the rows near the visible clip region have
 * GameObjects. Those objects come from a pool of the row prefab, are stored in DrawObj by row
 * index, and are placed at y = -ItemHeight × index. Init has to run first, because it caches the
 * panel, the grid metrics and the pool. The caller's callback fills each row and can reject it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class URankDungeonListGridHelper
{
	public delegate bool UpdateItemFunc( int index, GameObject itemObj, bool forceUpdate );

	protected UpdateItemFunc FuncUpdateItem;
	
	protected GameObject PanelObject;
	protected GameObject GridObject;
	protected GameObject ItemObject;
	
	protected UIGrid GridScript;
	protected UIPanel PanelScript;
	
	protected bool IsFirstDraw = true; 
	protected int LastDrawMinY = -1;
	protected int LastDrawMaxY = -1;
	
	protected int DrawCount;
	protected float ItemHeight;

	protected Vector3 PanelFirstPos;
	protected Vector2 BaseClipOffset;
	protected Vector4 BaseClip;

	protected bool RepositionNow = true;
	
	protected UObjectPool PoolItemObj = new UObjectPool();

	protected Dictionary<int, GameObject> DrawObj = new Dictionary<int, GameObject>();
	
	public void Init(GameObject objPanel, GameObject objRootGrid, GameObject objItem, URankDungeonListGridHelper.UpdateItemFunc funcUpdateItem)
	{
		FuncUpdateItem = funcUpdateItem;
		
		PanelObject = objPanel;
		GridObject = objRootGrid;
		ItemObject = objItem;
		
		GridScript = GridObject.GetComponent<UIGrid>();
		PanelScript = PanelObject.GetComponent<UIPanel>();

		ItemHeight = GridScript.cellHeight;
		BaseClip = PanelScript.finalClipRegion;
		// DrawCount is the number of rows visible at once. For example, a clip height of 500 with
		// a cell height of 100 gives 5.
		DrawCount = (int)(BaseClip.w / ItemHeight);
		
		PanelFirstPos = PanelObject.transform.localPosition;

		PoolItemObj.Init(GridObject, ItemObject, 4);

		BaseClipOffset = PanelScript.clipOffset;
	}
	
	public void Clear()
	{
		if( PoolItemObj != null )
		{
			PoolItemObj.DeactiveAll();
		}
	}
	
	public void Update()
	{
		if (RepositionNow)
		{
			UpdateGridPosition();
			RepositionNow = false;
		}
	}
	
	public void UpdateGridPosition()
	{
		if(PanelObject == null)
			return;
		
		float panelClipOffsetY = PanelScript.finalClipRegion.y; 
		// The row at the top of the view comes from the clip y. For example, a y of -350 with a
		// height of 100 gives row 3, so rows 0 to 11 are drawn (3−3 to 3+5+3). drawMaxY is not
		// limited to the data count; the callback rejects rows that have no data.
		int currentMinY = (int)((-panelClipOffsetY)/ItemHeight);
		// 조금더 넉넉하게 뿌려준다.
		const int nExtraItem = 3;
		int drawMinY = currentMinY - nExtraItem;
		int drawMaxY = currentMinY + DrawCount + nExtraItem;
		
		if( drawMinY < 0 )
		{
			drawMinY = 0;
		}
		
		List<int> deactiveList = new List<int>();
		List<int> activeList = new List<int>();
		
		if (IsFirstDraw)// 이전 뿌려진 정보가 없다, 다 뿌려줘야 함.
		{
			IsFirstDraw = false;
			for (int y = drawMinY; y <= drawMaxY; y++)
			{
				activeList.Add(y);
			}
		}
		else{ 
			for (int y = drawMinY; y <= drawMaxY; y++)
			{
				activeList.Add(y);
			}

			// Rows from the previous window that fall outside the new window are freed back to the
			// pool.
			for (int y = LastDrawMinY; y <= LastDrawMaxY; y++)
			{
				if (y < drawMinY || y > drawMaxY)
				{
					deactiveList.Add(y);
				}
			}
		}
		
		// 필요없는 아이템 없애주기	
		for (int i = 0; i < deactiveList.Count; i++)
		{
			int key = deactiveList[i]; 
			
			if (DrawObj.ContainsKey(key) == false)
				continue;
			
			PoolItemObj.FreeItem(DrawObj[key]);
			DrawObj.Remove(key);
		}
		
		// 뿌려줄 아이템 만들기 
		for (int i = 0; i < activeList.Count; i++)
		{
			int curPos = activeList[i];
			GameObject goItem = null;
			bool bRet = DrawObj.TryGetValue (curPos, out goItem);
			if (false == bRet) {
				goItem = PoolItemObj.AllocItem();
			} 

			if (null == goItem) {
				continue;
			}

			if (FuncUpdateItem != null) {
				// A false return frees the row's object and drops its index from DrawObj.
				bool bUpdateRet = FuncUpdateItem (curPos, goItem, false );
				if( false==bUpdateRet )
				{
					PoolItemObj.FreeItem( goItem );
					if (DrawObj.ContainsKey (curPos)) {
						DrawObj.Remove (curPos);
					}
					continue;
				}
				// An object the callback accepted but that is still inactive is handed back to the
				// pool's ReallocItem.
				if( NGUITools.GetActive(goItem) == false ){
					PoolItemObj.ReallocItem(goItem);
				}
			}
			goItem.transform.localPosition = new Vector3(0, -ItemHeight * curPos, 0);
			if (!DrawObj.ContainsKey (curPos)) {
				DrawObj.Add (curPos, goItem);
			}		
		}
		
		LastDrawMinY = drawMinY;
		LastDrawMaxY = drawMaxY;
	}

	public Dictionary<int, GameObject> GetDrawContainer()
	{
		return DrawObj;
	}

	public void RefreshAll()
	{
		List<int>  keys = DrawObj.Keys.ToList();
		foreach(int i in keys){
			// forceUpdate is true here. When no callback is set, every row counts as kept.
			bool bRet = (FuncUpdateItem == null) || FuncUpdateItem (i, DrawObj[i], true );
			if (!bRet)
			{
				PoolItemObj.FreeItem( DrawObj[i] );
				if (DrawObj.ContainsKey (i)) {
					DrawObj.Remove (i);
				}
			}
		}	
	}

	public void ChangePosition(int index, int maxItemCount)
	{
		if( PanelScript == null ) return;

		int minItemCount = index;
		int itemCount = maxItemCount;
		if( minItemCount > itemCount )
		{
			itemCount = minItemCount;
		}

		// minItemCount equals index and itemCount is never below index, so the clamp always
		// returns index. For example, index 5 with 3 items gives 5.
		int dataIndex = Mathf.Clamp(index, minItemCount, itemCount);
	
		float posY = ItemHeight * dataIndex;
		
		Vector4 vecClip = PanelScript.finalClipRegion;
		vecClip.x = 0;
		// The clip region and the panel position move by the same posY in opposite directions,
		// which puts row index at the top of the view. RepositionNow makes the next Update redraw
		// the rows.
		vecClip.y = -posY;
		PanelScript.baseClipRegion = vecClip;
		PanelScript.clipOffset = new Vector2( BaseClipOffset.x, BaseClipOffset.y );
		
		Vector3 vecPos = PanelObject.transform.localPosition;
		vecPos.x = PanelFirstPos.x;
		vecPos.y = PanelFirstPos.y + posY;
		PanelObject.transform.localPosition = vecPos;

		RepositionNow = true;
	}
}
