/*
 * Virtualizes a horizontal NGUI grid, drawing pooled item objects only for the columns inside the
 * panel's clip region plus one spare on each side. Init measures the cell width and how many cells
 * fit in the clip. UpdateGridPosition frees items that left that range and asks the caller's
 * UpdateItemFunc to fill each column in view, dropping any index the callback rejects.
 * ChangePosition jumps the panel to an index and redraws.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UCharacterListSelectGridHelper 
{
	/// <summary>
	/// Fills itemObj for a data index; returning false marks the index as empty, and its item goes
	/// back to the pool.
	/// </summary>
	public delegate bool UpdateItemFunc(int index, GameObject itemObj, bool forceUpdate);

	private UpdateItemFunc				FuncUpdateItem;

	private GameObject					PanelObject;
	private GameObject					GridObject;
	private GameObject					ItemObject;
	
	private UIGrid						GridScript;
	private UIPanel						PanelScript;

	private int							DrawCount;
	private	float						ItemWidth;

	bool								IsFirstDraw = true;
	private Vector3						PanelFirstPos;

	private Vector2						BaseClipOffset;
	private Vector4						BaseClip;

	UObjectPool							PoolItemObj = new UObjectPool();
	private Dictionary<int, GameObject>	DrawObj = new Dictionary<int, GameObject>();

	/// <summary>
	/// Index range drawn in the last pass; the first pass skips comparing against it.
	/// </summary>
	private int							LastDrawMinX = -1;
	private int							LastDrawMaxX = -1;

	bool								RepositionNow = true;

	public void Init(GameObject objPanel, GameObject objRootGrid, GameObject objItem, UpdateItemFunc funcUpdateItem)
	{
		FuncUpdateItem = funcUpdateItem;

		PanelObject = objPanel;
		GridObject = objRootGrid;
		ItemObject = objItem;

		GridScript = GridObject.GetComponent<UIGrid>();
		PanelScript = PanelObject.GetComponent<UIPanel>();

		ItemWidth = GridScript.cellWidth;

		BaseClip = PanelScript.finalClipRegion;
		// Cells that fit across the clip width, truncated: a 600-wide clip with 120-wide cells
		// gives 5.
		DrawCount = (int)(BaseClip.z / ItemWidth);

		PanelFirstPos = PanelObject.transform.localPosition;

		PoolItemObj.Init(GridObject, ItemObject, 3);

		BaseClipOffset = PanelScript.clipOffset;
	}

	public void Clear()
	{
		if (null != PoolItemObj)
			PoolItemObj.DeactiveAll();
	}

	public void Update()
	{
		if (RepositionNow == true)
		{
			UpdateGridPosition();
			RepositionNow = false;
		}
	}

	public void UpdateGridPosition()
	{
		if (null == PanelObject)
		{
			return;
		}
		
		// Example: clip x 250 and cell width 120 give first column 2, and with DrawCount 5 the
		// range is 1 to 8. A first column of 0 is clamped so the range starts at 0. The upper end
		// is not capped here; the callback rejects indices past the data.
		float baseX = PanelScript.finalClipRegion.x;

		// 최초 기준 위치.
		int currentDrawMinX = (int)(baseX / ItemWidth);

		// 대기 매수.
		int anticipateCount = 1;

		int anticipateDrawMin = currentDrawMinX - anticipateCount;
		int anticipateDrawMax = currentDrawMinX + DrawCount + anticipateCount;

		if (anticipateDrawMin < 0)
			anticipateDrawMin = 0;
		
        List<int> noneVisibleIndex = new List<int>();
		List<int> visibleIndex = new List<int>();

		if (true == IsFirstDraw)
		{
			IsFirstDraw = false;

			for (int i = anticipateDrawMin; i <= anticipateDrawMax; i++)
			{
				// 무조건 추가.
				visibleIndex.Add(i);
			}	
		}
		else
		{
			// 일단 이번 정보는 무조건 추가.
			for (int i = anticipateDrawMin; i <= anticipateDrawMax; i++)
			{
				// 무조건 추가.
				visibleIndex.Add(i);
			}

			// 지난 화면과 비교.
            for (int i = LastDrawMinX; i <= LastDrawMaxX ; i++)
			{
				// 최근 draw 범위보다 작거나 최대보다 큰 목록은 비활성화.
				if (i < anticipateDrawMin || i > anticipateDrawMax)
				{
					// 비활성 대상.
                    noneVisibleIndex.Add(i);
				}
			}
		}

        // Items outside the new range go back to the pool before any new item is allocated below.
        for (int i = 0; i < noneVisibleIndex.Count; i++)
		{
            int index = noneVisibleIndex[i];

			if (DrawObj.ContainsKey(index) == false)
				continue;

			PoolItemObj.FreeItem(DrawObj[index]);
			DrawObj.Remove(index);
		}

		// 추가.
		for (int i = 0; i < visibleIndex.Count ; i++)
		{
			int index = visibleIndex[i];

			GameObject addItem = null;
			if (DrawObj.TryGetValue(index, out addItem) == false)
			{
				// 새로 만들어라.
				addItem = PoolItemObj.AllocItem();
			}

			if (null == addItem)
				continue;

			if (FuncUpdateItem != null)
			{
				// A rejected index frees its item, whether reused or newly allocated, and drops it
				// from DrawObj.
				if (FuncUpdateItem(index, addItem, false) == false)
				{
					PoolItemObj.FreeItem(addItem);

					if (DrawObj.ContainsKey(index))
						DrawObj.Remove(index);

					continue;
				}
				else 
				{
					if( NGUITools.GetActive(addItem) == false )
					{
						PoolItemObj.ReallocItem(addItem);
					}
				}
			}

			// Columns sit at cell width × index along x, so index 3 with width 120 sits at 360.
			addItem.transform.localPosition = new Vector3(ItemWidth * index, 0, 0);

			if (DrawObj.ContainsKey(index) == false)
			{
				DrawObj.Add(index, addItem);
			}
		}

		LastDrawMinX = anticipateDrawMin;
		LastDrawMaxX = anticipateDrawMax;
	}

	public Dictionary<int, GameObject> GetDrawContainer()
	{
		return DrawObj;
	}

	public void RefreshAll()
	{
		// ToList copies the keys because entries are removed inside the loop, which would break
		// enumeration of the live key collection.
		foreach (int key in DrawObj.Keys.ToList())
		{
			// 데이터 갱신.
			if (FuncUpdateItem != null)
			{
				if (FuncUpdateItem(key, DrawObj[key], true) == false)
				{
					PoolItemObj.FreeItem(DrawObj[key]);
					
					if (DrawObj.ContainsKey(key))
						DrawObj.Remove(key);
				}
			}

			
		}
	}
	
	/// <summary>
	/// 특정 position 기준으로 그리게 한다.
	/// </summary>
	public void ChangePosition(int index , int maxItemCount )
	{
		// 특정 Position 보다 앞으로 당길 수 있는 최대 갯수는 몇개인가.
		if( PanelScript == null )
		{
			return;
		}

		int posIndex = index;
		int maxIndex = maxItemCount;

		if( index > maxIndex )
		{
			maxIndex = index;
		}

		// posIndex equals index and maxIndex is at least index, so setIndex always equals index.
		int setIndex = Mathf.Clamp( index , posIndex , maxIndex );

		float posX = (float)(ItemWidth) * (float)(setIndex);

		// 1. 유아이의 drawRegion 영역 설정.
		Vector4 clip = PanelScript.finalClipRegion;
		// The clip moves right by posX while the panel moves left by the same amount, so the cell
		// at setIndex appears where the first cell was; index 3 with width 120 shifts both by 360.
		clip.x = posX;
		clip.y = 0;

		PanelScript.baseClipRegion = clip;
		PanelScript.clipOffset = new Vector2( BaseClipOffset.x , BaseClipOffset.y );

		// 2. 유아이의 position 값 조정.
		Vector3 pos = PanelObject.transform.localPosition;
		pos.x = PanelFirstPos.x - posX;
		pos.y = PanelFirstPos.y;
		
		PanelObject.transform.localPosition = pos;

		UpdateGridPosition();

		// Draws now, and the flag makes Update draw once more on the next frame.
		RepositionNow = true;
	}
}
