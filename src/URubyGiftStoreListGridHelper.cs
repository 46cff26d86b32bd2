/*
 * Shows a horizontal row of pooled item objects, but only for the cells near the panel's visible
 * clip area. UpdateGridPosition turns the clip region's x into a range of cell indices. It frees
 * objects that left the previous range and reuses or allocates objects for the new range. The
 * callback fills or rejects each object, and accepted ones are placed at index times cell width.
 * DrawObj and the last range carry state between calls, and Init must run before anything else.
 * ChangePosition only flags a redraw, which the next Update performs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class URubyGiftStoreListGridHelper
{
    public delegate bool UpdateItemFunc(int  index, GameObject itemObj, bool forceUpdate);
    /// <summary>
    /// Fills one item object for a cell index. Returning false makes the helper free that object
    /// and forget the index.
    /// </summary>
    UpdateItemFunc FuncUpdateItem;

    GameObject PanelObject;//ScrollView없는 상태의 Panel을 사용해야 한다
    GameObject GridObject;
    GameObject ItemObject;
    UIGrid GridScript;
    UIPanel PanelScript;
    private int DrawCount;
    private float ItemWidth;
    Vector3 PanelFirstPos;
    bool IsFirstDraw = true;
    int LastDrawMinX = -1;
    int LastDrawMaxX = -1;
    bool RepositionNow = true;
    Vector2 BaseClipOffset;
    Vector4 BaseClip;
    UObjectPool PoolItemObj = new UObjectPool();
    /// <summary>
    /// Maps each drawn cell index to the pooled object showing it.
    /// </summary>
    Dictionary<int, GameObject> DrawObj = new Dictionary<int, GameObject>();

    public void Init(GameObject objPanel, GameObject objRootGrid, GameObject objItem
                    , UpdateItemFunc funcUpdateItem)
    {
        FuncUpdateItem = funcUpdateItem;
        PanelObject = objPanel;
        GridObject = objRootGrid;
        ItemObject = objItem;

        GridScript = GridObject.GetComponent<UIGrid>();
        PanelScript = PanelObject.GetComponent<UIPanel>();
        ItemWidth = GridScript.cellWidth;
        BaseClip = PanelScript.finalClipRegion;
        // Counts the whole cells that fit across the clip width, truncated: a 850-wide clip with
        // 200-wide cells gives 4.
        DrawCount = (int)(BaseClip.z / ItemWidth);
        PanelFirstPos = PanelObject.transform.localPosition;
        PoolItemObj.Init(GridObject, ItemObject, 3);
        BaseClipOffset = PanelScript.clipOffset;
    }
    public void Clear()
    {
        if (PoolItemObj != null)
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
    /// <summary>
    /// Grid 안에 표시되는 오브젝트를 갱신한다
    /// </summary>
    public void UpdateGridPosition()
    {
        if (PanelObject == null)
            return;

        float PanelX = PanelScript.finalClipRegion.x;
        // The cast truncates toward zero. With clip x 450, 200-wide cells and 4 cells per view,
        // DrawMinX is 2 and the drawn range is 1..7 inclusive, one spare cell on each side.
        int DrawMinX = (int)(PanelX / ItemWidth);
        int DrawResolve = 1; //-를 방지하기 위해
        int DrawMinXByGap = DrawMinX - DrawResolve;
        int DrawMaxXByGap = DrawMinX + DrawCount + DrawResolve;

        // Only the lower end is clamped, so no negative index reaches the callback. Indices past
        // the end are left for the callback to reject.
        if (DrawMinXByGap < 0)
            DrawMinXByGap = 0;

        List<int> Remove_ItemIndex = new List<int>();
        List<int> Add_ItemIndex = new List<int>();

        if (IsFirstDraw)
        {
            IsFirstDraw = false;
            for (int i = DrawMinXByGap; i <= DrawMaxXByGap; ++i)
                Add_ItemIndex.Add(i);
        }
        else
        {
            // The whole new range is revisited, so objects that are already drawn are refilled
            // with forceUpdate false on every pass.
            for (int i = DrawMinXByGap; i <= DrawMaxXByGap; ++i)
                Add_ItemIndex.Add(i);

            for (int i = LastDrawMinX; i <= LastDrawMaxX; ++i)
                if (i < DrawMinXByGap || i > DrawMaxXByGap)
                    Remove_ItemIndex.Add(i);
        }

        //제거
        for (int i = 0; i < Remove_ItemIndex.Count; ++i)
        {
            int DeleteIndex = Remove_ItemIndex[i];
            if (false == DrawObj.ContainsKey(DeleteIndex))
                continue;
            PoolItemObj.FreeItem(DrawObj[DeleteIndex]);
            DrawObj.Remove(DeleteIndex);
        }
        //추가
        for (int i = 0; i < Add_ItemIndex.Count; ++i)
        {
            int AddIndex = Add_ItemIndex[i];
            GameObject AddObj = null;
            if (false == DrawObj.TryGetValue(AddIndex, out AddObj))
            {
                AddObj = PoolItemObj.AllocItem();
            }

            if (AddObj == null)
                continue;

            // On rejection the object returns to the pool and its index leaves DrawObj. This is
            // how cells with no data stop being shown.
            if (FuncUpdateItem != null)
			{
				//Item 갱신
				if (false == FuncUpdateItem(AddIndex, AddObj, false))
				{
					PoolItemObj.FreeItem(AddObj);
					if (DrawObj.ContainsKey(AddIndex))
						DrawObj.Remove(AddIndex);
					continue;
				}

				if (NGUITools.GetActive(AddObj) == false)
				{
					PoolItemObj.ReallocItem(AddObj);
				}
			}

            //위치 적용
            AddObj.transform.localPosition = new Vector3(ItemWidth * AddIndex, 0, 0); 

            if (!DrawObj.ContainsKey(AddIndex))
                DrawObj.Add(AddIndex, AddObj);
        }

        LastDrawMinX = DrawMinXByGap;
        LastDrawMaxX = DrawMaxXByGap;
    }

    public Dictionary<int, GameObject> GetDrawContainer()
    {
        // Returns the live map rather than a copy, so changes made by a caller alter what the
        // helper treats as drawn.
        return DrawObj;
    }

    public void RefreshAll()
    { 
        // Loops over a copied key list because rejected entries are removed inside the loop, and
        // removing them while enumerating the live Keys collection would throw. Here forceUpdate
        // is true.
        foreach(int Key in DrawObj.Keys.ToList())
        {
            if(FuncUpdateItem != null)
            {
                if(false == FuncUpdateItem(Key, DrawObj[Key], true))
                {
                    PoolItemObj.FreeItem(DrawObj[Key]);
                    if (DrawObj.ContainsKey(Key))
                        DrawObj.Remove(Key);
                    continue;
                }
            }
        }
    }

    public void ChangePosition(int index, int maxItemCount)
    {
        if (PanelScript == null)
            return;

        int minIndex = index;
        int maxIndex = maxItemCount;
        if (minIndex > maxIndex)
            maxIndex = minIndex;
        int adjustIndex = Mathf.Clamp(index, minIndex, maxIndex);

        // Clip x and panel x change by the same amount in opposite directions: index 3 with
        // 200-wide cells sets clip x to 600 and panel x to its Init value minus 600.
        float moveDistance = ItemWidth * adjustIndex;
        Vector4 ClipRegion = PanelScript.finalClipRegion;
        ClipRegion.x = moveDistance;
        ClipRegion.y = 0;
        PanelScript.baseClipRegion = ClipRegion;
        PanelScript.clipOffset = new Vector2(BaseClipOffset.x, BaseClipOffset.y);

        Vector3 vPos = PanelObject.transform.localPosition;
        vPos.x = PanelFirstPos.x - moveDistance;
        vPos.y = PanelFirstPos.y;
        PanelObject.transform.localPosition = vPos;

        // The redraw itself runs on the next Update call, not here.
        RepositionNow = true;
    }

}
