/*
 * Draws a horizontal list lazily: only cells near the panel's clip region get pooled objects,
 * placed at ItemWidth times their index. ChangePosition moves the clip and the panel and sets
 * RepositionNow. The next Update then runs UpdateGridPosition, which frees cells that left the
 * range and fills new ones through the callback. DrawObj maps each drawn index to its object and
 * is shared by these methods. Init must be called first.
 */
using UnityEngine;
using System.Collections.Generic;

public class UPetListSelectGridHelper
{
	/// <summary>
	/// Fills itemObj for index; a false return makes the caller free the object, which is how
	/// indexes past the data are dropped.
	/// </summary>
	public delegate bool UpdateItemFunc(int index, GameObject itemObj, bool forceUpdate);

	private UpdateItemFunc FuncUpdateItem = null;

	private GameObject PanelObject = null;
	private GameObject GridObject = null;
	private GameObject ItemObject = null;
	private UIGrid GridScript = null;
	private UIPanel PanelScript = null;
	private int DrawCount = 0;
	private float ItemWidth = 0.0f;
	private Vector3 PanelFirstPos = Vector3.zero;
	private Vector2 baseClipOffset;
	private Vector4 baseClip;
	private bool IsFirstDraw = true;
	/// <summary>
	/// Starts true so that the first Update draws the grid.
	/// </summary>
	private bool RepositionNow = true;
	/// <summary>
	/// Range drawn last time; it stays -1 until the first draw.
	/// </summary>
	private int LastDrawMinX = -1;
	private int LastDrawMaxX = -1;

	private UObjectPool PoolItemObj = new UObjectPool();
	private Dictionary<int, GameObject> DrawObj = new Dictionary<int, GameObject>();

	public void Init(GameObject objPanel, GameObject objRootGrid, GameObject objItem, UpdateItemFunc funcUpdateItem)
	{
		FuncUpdateItem = funcUpdateItem;

		PanelObject = objPanel;
		GridObject = objRootGrid;
		ItemObject = objItem;
		GridScript = GridObject.GetComponent<UIGrid>();
		PanelScript = PanelObject.GetComponent<UIPanel>();

		ItemWidth = GridScript.cellWidth;

		baseClip = PanelScript.finalClipRegion;
		// Number of whole cells that fit in the clip width; for example, width 450 and cell 100
		// give 4.
		DrawCount = (int)(baseClip.z / ItemWidth);

		PanelFirstPos = PanelObject.transform.localPosition;

		// Three objects are created ahead of time; more are created on demand.
		PoolItemObj.Init(GridObject, ItemObject, 3);
		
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
		if (RepositionNow)
		{
			UpdateGridPosition();
			RepositionNow = false;
		}
	}

	public void UpdateGridPosition()
	{
		if (PanelObject == null)
			return;

        // 적정 X값을 얻어와 본다... 
		float moveX = PanelScript.finalClipRegion.x;
		int newMinX = (int)(moveX / ItemWidth);//최소값 +1 하고 최대값 +1 해야 한다.
		int temp = 1;
		// Example: clip x 250, cell 100 and DrawCount 4 give newMinX 2 and the range 1 to 7. One
		// extra cell is drawn on each side. The top end is not capped by the item count, so the
		// callback's false result removes cells beyond the data.
		int minX = newMinX - temp;
		int maxX = newMinX + DrawCount + temp; //개수 증감될수 있으므로 1조정

		if (minX < 0)
			minX = 0;

		List<int> releasedIndex = new List<int>();
		List<int> availableIndex = new List<int>();

		// On the first draw nothing is on screen yet, so only the available list is filled.
		if (IsFirstDraw)
		{
            IsFirstDraw = false;

            for (int index = minX; index <= maxX; index++)
			{
				availableIndex.Add(index);
			}
		}
		else
		{
            //// 지금 그려져야 되는 정보를 Available을 채움
			for (int index = minX; index <= maxX; index++)
			{
				availableIndex.Add(index);
			}
            
            //// 현재 그려져있는 정보중에, 새롭게 갱신되는 번호 안에 없는 놈들은 Realease에 저장함
			for (int index = LastDrawMinX; index <= LastDrawMaxX; index++)
			{
				if (index < minX || index > maxX)
				{
					releasedIndex.Add(index);
				}
			}
		}

        // 현재 그려져 있는 정보중에, 새롭게 갱신되는 위치 정보로 보았을때, 해당 보여지지 않게 되는 놈들은 Release
		for (int i = 0; i < releasedIndex.Count; i++)
		{
			int rIndex = releasedIndex[i];
			
			if (!DrawObj.ContainsKey(rIndex))
				continue;
			
			PoolItemObj.FreeItem(DrawObj[rIndex]);
			DrawObj.Remove(rIndex);
		}
			
        // 새롭게 출력을 해줄 놈들을 출력함
		for (int i = 0; i < availableIndex.Count; i++)
		{
			int index = availableIndex[i];

			GameObject itemObject = null;

			// Indexes that are already drawn reuse their object; only new indexes take one from
			// the pool.
			if (false == DrawObj.TryGetValue(index, out itemObject))
			{
				itemObject = PoolItemObj.AllocItem();
			}
			
			if (itemObject == null)
				continue;
			
			if (FuncUpdateItem != null)
			{
				if (false == FuncUpdateItem(index, itemObject, false))
				{
					PoolItemObj.FreeItem(itemObject);
					if (DrawObj.ContainsKey(index))
					{
						DrawObj.Remove(index);
					}
					continue;
				}
				else if (false == NGUITools.GetActive(itemObject))
				{
					PoolItemObj.ReallocItem(itemObject);
				}
			}
			
			// Cells are positioned by index here, not by UIGrid.
			itemObject.transform.localPosition = new Vector3(ItemWidth * index, 0, 0);

			if (false == DrawObj.ContainsKey(index))
			{
				DrawObj.Add(index, itemObject);
			}
		}
		
		LastDrawMinX = minX;
		LastDrawMaxX = maxX;
	}

	public Dictionary<int, GameObject> GetDrawContainer()
	{
		return DrawObj;
	}

	public void RefreshAll()
	{
		// The keys are copied first because entries are removed while iterating.
		List<int> availableIndex = new List<int>(DrawObj.Keys);

		foreach( int index in availableIndex )
		{
			if (FuncUpdateItem != null)
			{
				// Passes true for forceUpdate, unlike UpdateGridPosition.
				if (false == FuncUpdateItem(index, DrawObj[index], true) )
				{
					PoolItemObj.FreeItem(DrawObj[index]);
					if (DrawObj.ContainsKey(index))
					{
						DrawObj.Remove(index);
					}
					continue;
				}
			}
		}
	}

	/// <summary>
	/// Scrolls so that cell index sits at the clip's x position: clip x becomes ItemWidth*index,
	/// and the panel moves left by the same amount from its starting position. Example: index 3 and
	/// cell 100 set clip x to 300 and panel x to PanelFirstPos.x - 300.
	/// </summary>
	public void ChangePosition(int index, int maxItemCount)
	{
		if (PanelScript == null)
			return;

		int minIndex = index;
		int maxIndex = maxItemCount;
		
		if (minIndex > maxIndex)
		{
			maxIndex = minIndex;
		}
		
		index = Mathf.Clamp(index, minIndex, maxIndex);
		
		float moveX = ItemWidth * index;

		Vector4 adjustedClip = PanelScript.finalClipRegion;
		adjustedClip.x = moveX;
		adjustedClip.y = 0.0f;
		PanelScript.baseClipRegion = adjustedClip;
		
		// clipOffset goes back to the value saved in Init, so the moved clip region is not shifted
		// by an earlier offset.
		PanelScript.clipOffset = new Vector2(baseClipOffset.x, baseClipOffset.y);
		
		Vector3 localPos = PanelObject.transform.localPosition;
		localPos.x = PanelFirstPos.x - moveX;
		localPos.y = PanelFirstPos.y;
		PanelObject.transform.localPosition = localPos;
		// Drawing is deferred to the next Update.
		RepositionNow = true;
	}
}
