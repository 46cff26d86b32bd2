/*
 * Keeps a horizontal scrolling list virtual: only the items in and just around the panel's clip
 * region exist, taken from an object pool. Init reads the cell width and clip width and fills the
 * pool. ChangePosition moves the panel to an item index and flags a redraw. Update then runs
 * UpdateGridPosition, which frees items that left the range and fills the new indices. The
 * caller's callback fills each item's content and can reject an index.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UFriendInviteGridHelper
{
	/// <summary>
	/// Fills itemObj for index. Returning false means the index should not be shown, and the helper
	/// then frees the item.
	/// </summary>
	public delegate bool UpdateItemFunc(int index, GameObject itemObj, bool forceUpdate);

	// callback function
	private UpdateItemFunc FuncUpdateItem 	= null;
	
	private GameObject PanelObject			= null;
	private GameObject GridObject			= null;
	private GameObject ItemObject			= null;
	
	private UIGrid GridScript				= null;
	private UIPanel PanelScript				= null;
	
	private UICenterOnChild CenterOnChildScript	= null;
	
	private int DrawCount					= 0;
	private float ItemWidth					= 0;
	
	private Vector3 PanelFirstPos			= Vector3.zero;
	
	private Vector2 baseClipOffset			= Vector2.zero;
	private Vector4 baseClip				= Vector4.zero;
	
	private bool IsFirstDraw				= true;
	
	/// <summary>
	/// The index range drawn last time, -1 before the first draw. It is used to find items that
	/// leave view.
	/// </summary>
	private int LastDrawMinX				= -1;
	private int LastDrawMaxX				= -1;
	
	/// <summary>
	/// Starts true so the first Update draws. Only ChangePosition sets it again.
	/// </summary>
	private bool RepositionNow				= true;
	
	// Init GridHelper
	public void Init(GameObject objPanel, GameObject objRootGrid, GameObject objItem, UpdateItemFunc funcUpdateItem)
	{
		FuncUpdateItem 						= funcUpdateItem;
		
		PanelObject							= objPanel;
		GridObject							= objRootGrid;
		ItemObject							= objItem;
		
		GridScript							= GridObject.GetComponent<UIGrid>();
		PanelScript							= PanelObject.GetComponent<UIPanel>();
		
		CenterOnChildScript					= GridObject.GetComponent<UICenterOnChild>();
		
		ItemWidth							= GridScript.cellWidth;
		
		baseClip							= PanelScript.finalClipRegion;
		
		// Visible item count. For example, a clip width of 600 with 120-wide cells gives 5.
		DrawCount	 						= (int)(baseClip.z / ItemWidth);
		
		PanelFirstPos						= PanelObject.transform.localPosition;
		
		PoolItemObj.Init(GridObject, ItemObject, 3);
		
		baseClipOffset						= PanelScript.clipOffset;
	}
	
	public void Clear()
	{
		if(PoolItemObj != null)
		{
			PoolItemObj.DeactiveAll();
		}
	}
	
	// 화면 Update
	public void Update()
	{
		// The redraw runs only when flagged, so scrolling on its own does not trigger it here.
		if(RepositionNow == true)
		{
			UpdateGridPosition();
			RepositionNow = false;
		}
	}
	
	private UObjectPool PoolItemObj			= new UObjectPool();
	
	private Dictionary<int, GameObject> DrawObj	= new Dictionary<int, GameObject>();
	public void UpdateGridPosition()
	{
		if(PanelObject == null)
		{
			return;
		}
		
		float PanelXPos = PanelScript.finalClipRegion.x;
		// For example, clip x 360 with 120-wide cells gives center 3, and with DrawCount 5 the
		// range is 2 to 9. Only the lower end is clamped, at 0.
		int CenterIndex = (int)(PanelXPos / ItemWidth);
		
		int DrawGap	= 1;
		
		int MinIndex 							= CenterIndex - DrawGap;
		int MaxIndex 							= CenterIndex + DrawCount + DrawGap;
		
		if(MinIndex < 0)
		{
			MinIndex = 0;
		}
		
		List<int> RemoveIndex 					= new List<int>();
		List<int> DrawIndex						= new List<int>();

		if(IsFirstDraw == true)
		{
			IsFirstDraw = false;
			
			for(int i = MinIndex; i <= MaxIndex; ++i)
			{
				DrawIndex.Add(i);
			}
		}
		else
		{
			for(int i = MinIndex; i <= MaxIndex; ++i)
			{
				DrawIndex.Add(i);
			}
			
			// 삭제될 목록
			for(int i = LastDrawMinX; i <= LastDrawMaxX; ++i)
			{
				// Indices from the last range that fall outside the new one go back to the pool.
				if(i < MinIndex || i > MaxIndex)
				{	
					RemoveIndex.Add(i);							
				}
			}
		}
		
		// 삭제
		for(int i = 0; i < RemoveIndex.Count; ++i)
		{
			int removeIndex = RemoveIndex[i];
			
			if(DrawObj.ContainsKey(removeIndex) == false)
			{
				continue;	
			}
			
			PoolItemObj.FreeItem(DrawObj[removeIndex]);
			DrawObj.Remove(removeIndex);
		}
		
		// 보여줘야할 내용을 Update
		for(int j = 0; j < DrawIndex.Count; ++j)
		{
			int drawIndex 						= DrawIndex[j];

			GameObject ItemObj 						= null;
			if(DrawObj.TryGetValue(drawIndex, out ItemObj) == false)
			{
				ItemObj = PoolItemObj.AllocItem();
			}
			
			if(ItemObj == null)
			{
				continue;
			}
			
			if(FuncUpdateItem != null)
			{
				// The callback rejects indices beyond the data, which is how the unclamped upper
				// end is trimmed.
				if(FuncUpdateItem(drawIndex, ItemObj, false) == false)
				{
					PoolItemObj.FreeItem(ItemObj);
					if(DrawObj.ContainsKey(drawIndex) == true)
					{
						DrawObj.Remove(drawIndex);
					}
					
					continue;
				}
				
				// The callback can leave a pooled item inactive, so it is reactivated before it is
				// placed.
				if(NGUITools.GetActive(ItemObj) == false)
				{
					PoolItemObj.ReallocItem(ItemObj);
				}
			}
			
			ItemObj.transform.localPosition = new Vector3(ItemWidth * drawIndex, 0, 0);

			if(DrawObj.ContainsKey(drawIndex) == false)
			{
				DrawObj.Add(drawIndex, ItemObj);
			}
		}
		
		LastDrawMinX = MinIndex;
		LastDrawMaxX = MaxIndex;
		
		// 선택 된 오브젝트가 없으면 첫번째 오브젝트를 선택 시킨다.
		if(CenterOnChildScript.centeredObject == null)
		{
			CenterOnChildScript.Recenter();
		}
	}

	public Dictionary<int, GameObject> GetDrawContainer()
	{
		return DrawObj;
	}

	public void RefreshAll()
	{
		// Iterates over a copy of the keys because entries can be removed inside the loop.
		// forceUpdate is true here.
		foreach(int key in DrawObj.Keys.ToList())
		{
			if(FuncUpdateItem != null)
			{
				if(FuncUpdateItem(key, DrawObj[key], true) == false)
				{
					PoolItemObj.FreeItem(DrawObj[key]);
					if(DrawObj.ContainsKey(key) == true)
					{
						DrawObj.Remove(key);
					}
				}
			}			
		}
	}

	public void ChangePosition(int index, int maxItemCount)
	{
		if(PanelScript == null)
		{
			return;
		}
		
		int MinIndex = index;
		int MaxIndex = maxItemCount;
		
		if(MinIndex > MaxIndex)
		{
			MaxIndex = MinIndex;
		}
		
		// For example, index 4 with 120-wide cells moves the clip region x to 480 and the panel
		// 480 left of its first position, bringing item 4 into view.
		int ResultIndex = Mathf.Clamp(index, MinIndex, MaxIndex);
		
		float ItemWidthSum = ItemWidth * ResultIndex;
		
		// Clip 위치를 이동시켜 Grid가 보이도록 한다.
		Vector4 _Region = PanelScript.finalClipRegion;
		_Region.x = ItemWidthSum;
		_Region.y = 0;
		
		PanelScript.baseClipRegion	= _Region;
		PanelScript.clipOffset = new Vector2(baseClipOffset.x, baseClipOffset.y);
		
		Vector3 PanelPos 			= PanelObject.transform.localPosition;
		PanelPos.x					= PanelFirstPos.x - ItemWidthSum;
		PanelPos.y					= PanelFirstPos.y;
		
		PanelObject.transform.localPosition = PanelPos;
		
		// The redraw is deferred to the next Update.
		RepositionNow				= true;
	}
}
