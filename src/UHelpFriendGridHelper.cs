/*
 * Turns a horizontal NGUI grid into a virtual list. Only the cells whose indices fall inside the
 * panel's clip region hold pooled GameObjects, plus one spare cell on each side. Init caches the
 * panel, grid and centering components and works out how many cells fit across the clip width.
 * UpdateGridPosition maps the clip region's x to an index window, frees objects that left it, and
 * reuses or allocates an object for each index inside it before passing it to the caller's
 * UpdateItemFunc. ChangePosition jumps the view to an index and raises a flag so the next Update
 * reruns that pass, while DrawObj holds the shared index-to-object map that RefreshAll walks and
 * GetDrawContainer exposes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class UHelpFriendGridHelper
{
    /// <summary>
    /// Fills itemObj for the data at index. Returning false makes the helper free the object and
    /// drop the index, which is how the caller says no data exists there. forceUpdate is false from
    /// window passes and true from RefreshAll.
    /// </summary>
    public delegate bool UpdateItemFunc(int index, GameObject itemObj, bool forceUpdate);
    UpdateItemFunc FuncUpdateItem = null;

    GameObject PanelObject = null;
    GameObject GridObject = null;
    GameObject ItemObject = null;

    UIGrid GridScript = null;
    UIPanel PanelScript = null;
    UICenterOnChild CenterOnChildScript = null;

    /// <summary>
    /// Whole cells that fit in the initial clip width, truncated: a 600-wide clip with 200-wide
    /// cells gives 3, and so does a 650-wide clip.
    /// </summary>
    int DrawCount = 0;
    float ItemWidth = 0.0f;

    Vector3 PanelFirstPos;	//패널 최초 위치

    UObjectPool PoolItemObj = new UObjectPool();	//Clip Range 영역에 그려지는 오브젝트풀
    /// <summary>
    /// Index to object for each cell currently drawn. An entry is added only after the callback
    /// accepts the object, and removed when its index leaves the window or the callback rejects it.
    /// </summary>
    Dictionary<int, GameObject> DrawObj = new Dictionary<int, GameObject>();

    /// <summary>
    /// The first pass has no previous window, so it only adds and never looks for indices to free.
    /// </summary>
    bool IsFirstDraw = true;


    Vector2 baseClipOffset = Vector2.zero;
    Vector4 baseClip = Vector4.zero;

    /// <summary>
    /// Starts true so the first Update draws the window without waiting for a scroll;
    /// ChangePosition sets it again after a jump.
    /// </summary>
    bool RepositionNow = true;

    /// <summary>
    /// Window bounds of the last pass; the next pass compares against them to find indices that
    /// dropped out.
    /// </summary>
    int LastDrawMinX = -1;
    int LastDrawMaxX = -1;

    /// <summary>
    /// Must run before the other methods, because every component lookup and the pool setup happen
    /// here.
    /// </summary>
    public void Init(GameObject objPanel, GameObject objRootGrid, GameObject objItem, UpdateItemFunc funcUpdateItem)
	{
        FuncUpdateItem = funcUpdateItem;

		PanelObject = objPanel;
		GridObject = objRootGrid;
		ItemObject = objItem;

		//UI Grid Script 가져오기.
        GridScript = GridObject.GetComponent<UIGrid>();

		PanelScript = PanelObject.GetComponent<UIPanel>();

        CenterOnChildScript = GridObject.GetComponent<UICenterOnChild>();
		//그리드 사이즈, 너비 가져오기
        ItemWidth = GridScript.cellWidth;

		//최초 시야영역 가져오기
        baseClip = PanelScript.finalClipRegion;
		//최초 시야영역 그릴수 있는 개수
        DrawCount = (int)(baseClip.z / ItemWidth);

		// 패널 최초 위치 저장
        PanelFirstPos = PanelObject.transform.localPosition;
		//그리드 아이템 오브젝트풀 생성.
        PoolItemObj.Init(GridObject, ItemObject, 1);

        // Saved so ChangePosition can put the clip offset back to its starting value after each
        // jump.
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

	/// <summary>
	/// Example with ItemWidth 200 and DrawCount 3: clip x 450 gives start index 2 and window 1..6.
	/// A later pass at x 850 gives window 3..8, so indices 1 and 2 are freed and 3..8 are
	/// refreshed.
	/// </summary>
	public void UpdateGridPosition()
	{
        if (PanelObject == null)
        {
            return;
        }

		//시야 영역의 시작위치
        float currentViewStartPos = PanelScript.finalClipRegion.x;

		//현재 시야영역이 시작하는 인덱스
        int currentIndexMinX = (int)(currentViewStartPos / ItemWidth);

		//현재 시점 인덱스에서 위 아래로 몇개 더 생성할건지 개수 ( Min Max 영역 재배치시 눈으로 확인 되지 않는 적용이 느린부분을 보이지 않도록하기위한 여백 )
        int preDrawCount = 1;

        int MinX = currentIndexMinX - preDrawCount;
        int MaxX = currentIndexMinX + DrawCount + preDrawCount;

        // A negative clip x can push MinX below zero, so it is clamped. MaxX has no upper cap, so
        // indices past the end of the data depend on the callback returning false.
        if (MinX < 0)
        {
            MinX = 0;
        }

        List<int> removeData = new List<int>();
        List<int> addData = new List<int>();

        if (IsFirstDraw)
        {
            IsFirstDraw = false;

            for (int i = MinX; i <= MaxX; i++)
            {
                addData.Add(i);
            }
        }
        else
        {
            // UI 영역을 벗어난 리스트 해당 아이템을 찾아서 비활성화
            for (int i = MinX; i <= MaxX; i++)
            {
                addData.Add(i);
            }

            // Every index in the new window is refreshed even if already drawn; only old indices
            // outside the new window are freed.
            for (int i = LastDrawMinX; i <= LastDrawMaxX; i++)
            {
                if (i < MinX || i > MaxX)
                {
                    removeData.Add(i);
                }
            }
        }

        // Remove 지워줄 데이터 지우기.
        for (int i = 0; i < removeData.Count; i++)
        {
            int index = removeData[i];

            if (!DrawObj.ContainsKey(index))
            {
                continue;
            }

            PoolItemObj.FreeItem(DrawObj[index]);
            DrawObj.Remove(index);
        }

        // Add 갱신해줄 데이터 추가하기.
        for (int i = 0; i < addData.Count; i++)
        {
            int index = addData[i];

            // 해당 인덱스에 할당되어 있는 오브젝트가 있는지 찾는다.
            GameObject item = null;

            // An index already drawn keeps its object; only a new index takes one from the pool.
            if (!DrawObj.TryGetValue(index, out item))
            {
                item = PoolItemObj.AllocItem();
            }

            // If the pool yields nothing, the index stays undrawn until a later pass reaches it
            // again.
            if (item == null)
            {
                Debug.Log("Find PoolItemObj.AllocItem()");
                continue;
            }

            // 별도의 갱신 함수가 있다면 시도한다.
            if (FuncUpdateItem != null)
            {
                // A rejected object goes back to the pool, and its index is dropped in case it was
                // a reused entry.
                if (!FuncUpdateItem(index, item, false))
                {
                    PoolItemObj.FreeItem(item);

                    if (DrawObj.ContainsKey(index))
                    {
                        DrawObj.Remove(index);
                    }

                    continue;
                }

                // 이전 프레임에 Grid 오브젝트에서 제외되었다면.. Count 보정 실행.
                if (NGUITools.GetActive(item) == false)
                {
                    PoolItemObj.ReallocItem(item);
                }
            }

            // Cells are placed at ItemWidth times index along local x, so index 3 with width 200
            // sits at x 600.
            item.transform.localPosition = new Vector3(ItemWidth * index, 0.0f, 0.0f);

            if (!DrawObj.ContainsKey(index))
            {
                DrawObj.Add(index, item);
            }

       }

		//갱신된 Max,Min x좌표 저장
        LastDrawMinX = MinX;
        LastDrawMaxX = MaxX;

        // Recentering only when nothing is centered keeps a page that is already centered from
        // being pulled on every pass.
        if (CenterOnChildScript.centeredObject == null)
        {
            CenterOnChildScript.Recenter();
        }
	}

    public Dictionary<int, GameObject> GetDrawContainer()
    {
        return DrawObj;
    }

    /// <summary>
    /// Reruns the callback with forceUpdate true on every drawn object without moving anything. The
    /// keys are copied first because rejected entries are removed from DrawObj inside the loop.
    /// </summary>
    public void RefreshAll()
    {
        var keys = DrawObj.Keys.ToList();

        foreach (var key in keys)
        {
            if (FuncUpdateItem != null)
            {
                if (!FuncUpdateItem(key, DrawObj[key], true))
                {
                    PoolItemObj.FreeItem(DrawObj[key]);

                    if (DrawObj.ContainsKey(key))
                    {
                        DrawObj.Remove(key);
                    }

                    continue;
                }
            }
        }
    }

    /// <summary>
    /// Clip x is set to the target cell's offset while the panel moves left by the same amount from
    /// its first position. With index 2 and width 200, clip x becomes 400 and the panel's x becomes
    /// its first x minus 400.
    /// </summary>
    public void ChangePosition(int index, int maxItemCount)
	{
		if(PanelScript == null)
		{
			return;
		}

        int currentdata = index;

        // 최대 아이템 수량
        int MaxItem = maxItemCount;

        if (currentdata > MaxItem)
        {
            MaxItem = currentdata;
        }

        // MaxItem is raised to at least index and index is also the lower bound, so indexcount
        // always equals index.
        int indexcount = Mathf.Clamp(index, currentdata, MaxItem);

        float ItemOffset = ItemWidth * indexcount;

		Vector4 TempPanelPos = PanelScript.finalClipRegion;
        
        TempPanelPos.x = ItemOffset;
		TempPanelPos.y = 0;

		PanelScript.baseClipRegion = TempPanelPos;

        PanelScript.clipOffset = new Vector2(baseClipOffset.x, baseClipOffset.y);

        Vector3 temp = PanelObject.transform.localPosition;

		temp.x = PanelFirstPos.x - ItemOffset;
		temp.y = PanelFirstPos.y;

        PanelObject.transform.localPosition = temp;

        CenterOnChildScript.Recenter();
        // The window is redrawn on the next Update through the flag rather than immediately here.
        RepositionNow = true;
	}

}
