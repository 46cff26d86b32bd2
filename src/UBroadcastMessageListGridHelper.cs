/*
 * Keeps a vertical NGUI list cheap by giving pooled GameObjects only to the rows near the panel's
 * clip region and placing each one at -ItemHeight times its row index. Init must run first: it
 * caches the panel and grid, derives row height and visible row count, and sets up the pool.
 * UpdateGridPosition works out a window of row indices from the clip region's y, frees rows that
 * left the previous window, and fills rows in the new window through the caller's callback, which
 * may reject a row. ChangePosition scrolls the panel to a row and sets a flag, so the redraw
 * happens on the next Update call; RefreshAll re-runs the callback with force on every drawn row.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UBroadcastMessageListGridHelper
{
    /// <summary>
    /// Called with the row index, the object drawn for it and a force flag; returning false makes
    /// the helper give the object back to the pool and forget that row, for example for an index
    /// past the end of the data.
    /// </summary>
    public delegate bool UpdateItemFunc(int index, GameObject itemObj, bool forceUpdate);
    private UpdateItemFunc FuncUpdateItem = null;
    private GameObject PanelObject = null;
    private GameObject GridObject = null;
    private GameObject ItemObject = null;
    private UIGrid GridScript = null;
    private UIPanel PanelScript = null;
    /// <summary>
    /// Count of whole rows that fit in the clip height, truncated; a 500-high clip with 100-high
    /// cells gives 5.
    /// </summary>
    private int DrawCount = 0;
    private float ItemHeight = 0;
    private bool IsFirstDraw = true;
    /// <summary>
    /// Inclusive window of rows drawn last time, -1 until the first draw; used to find rows that
    /// must be freed.
    /// </summary>
    private int LastDrawMinY = -1;
    private int LastDrawMaxY = -1;
    private Vector3 PanelFirstPos = Vector3.zero;
    private Vector2 BaseClipOffset = Vector2.zero;
    private Vector4 BaseClip = Vector4.zero;
    /// <summary>
    /// Starts true so the first Update after Init draws the list.
    /// </summary>
    private bool RepositionNow = true;

    public UBroadcastMessageListGridHelper()
    {
    }

    /// <summary>
    /// Until this runs, UpdateGridPosition and ChangePosition return early because their panel
    /// references are still null.
    /// </summary>
    public void Init(GameObject objPanel, GameObject objRootGrid, GameObject objItem, UpdateItemFunc funcUpdateItem)
    {
        FuncUpdateItem = funcUpdateItem;
        PanelObject = objPanel;
        GridObject = objRootGrid;
        ItemObject = objItem;

        GridScript = GridObject.GetComponent<UIGrid>();
        PanelScript = PanelObject.GetComponent<UIPanel>();
        ItemHeight = GridScript.cellHeight;
        BaseClip = PanelScript.finalClipRegion;
        DrawCount = (int)(BaseClip.w / ItemHeight);

        PanelFirstPos = PanelObject.transform.localPosition;

        PoolItemObj.Init(GridObject, ItemObject, 4);

        // Captured so ChangePosition can restore the panel's original clip offset after scrolling.
        BaseClipOffset = PanelScript.clipOffset;
    }

    public void Clear()
    {
        if(null != PoolItemObj)
        {
            PoolItemObj.DeactiveAll();
        }
    }

    public void Update()
    {
        if(RepositionNow)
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

        // Scrolling down makes the clip y negative, so the top row is -y / height, truncated. With
        // y = -350, height 100 and DrawCount 5: MinY 3, preDraw 0, postDraw 11, so rows 0 to 11
        // are kept drawn.
        float offset_y = PanelScript.finalClipRegion.y;

        int MinY = (int)((-offset_y) / ItemHeight);
        int meta = 3;
        int preDraw = MinY - meta;
        int postDraw = MinY + DrawCount + meta;
        // Only the lower bound is clamped; rows past the end of the data are dropped when the
        // callback returns false.
        if (preDraw < 0)
            preDraw = 0;
        List<int> freeY = new List<int>();
        List<int> allocY = new List<int>();
        if (IsFirstDraw)
        {
            IsFirstDraw = false;
            for (int i = preDraw; i <= postDraw; ++i)
            {
                allocY.Add(i);
            }
        }
        else
        {
            for (int i = preDraw; i <= postDraw; ++i)
            {
                allocY.Add(i);
            }
            // Rows from the old window that are still inside the new one are not freed; they stay
            // in allocY and keep their objects.
            for (int i = LastDrawMinY; i <= LastDrawMaxY; ++i)
            {
                if (i < preDraw || i > postDraw)
                {
                    freeY.Add(i);
                }
            }
        }

        //Free

        for (int i = 0; i < freeY.Count; ++i)
        {
            int y = freeY[i];
            // A row may have no entry if the callback rejected it earlier.
            if (!DrawObj.ContainsKey(y))
            {
                continue;
            }
            PoolItemObj.FreeItem(DrawObj[y]);
            DrawObj.Remove(y);
        }

        for (int i = 0; i < allocY.Count; ++i)
        {
            int y = allocY[i];
            GameObject go = null;
            // An already drawn row reuses its object; only new rows take one from the pool.
            if (!DrawObj.TryGetValue(y, out go))
            {
                go = PoolItemObj.AllocItem();
            }

            if (null == go)
            {
                continue;
            }

            if (null != FuncUpdateItem)
            {
                if (false == FuncUpdateItem(y, go, false))
                {
                    PoolItemObj.FreeItem(go);
                    if (DrawObj.ContainsKey(y))
                    {
                        DrawObj.Remove(y);
                    }
                    continue;
                }

                // An object that is inactive after the callback is handed back to the pool's
                // ReallocItem.
                if (false == NGUITools.GetActive(go))
                {
                    PoolItemObj.ReallocItem(go);
                }
            }

            // Row 3 with 100-high cells sits at local y -300.
            go.transform.localPosition = new Vector3(0, (-ItemHeight * y), 0f);
            if (false == DrawObj.ContainsKey(y))
            {
                DrawObj.Add(y, go);
            }
        }


        LastDrawMinY = preDraw;
        LastDrawMaxY = postDraw;
    }

    /// <summary>
    /// Returns the live dictionary field, so changes the caller makes affect what the helper frees
    /// and reuses.
    /// </summary>
    public Dictionary<int, GameObject> GetDrawContainer()
    {
        return DrawObj;
    }

    public void RefreshAll()
    {
        // The keys are copied first because rejected rows are removed from DrawObj inside the
        // loop.
        List<int> drawingIndex = DrawObj.Keys.ToList<int>();
        for (int i = 0; i < drawingIndex.Count; ++i)
        {
            int index = drawingIndex[i];
            // The second if is the body of this one, so a null callback skips every row.
            if (null != FuncUpdateItem)
            if (false == FuncUpdateItem(index, DrawObj[index], true))
            {
                PoolItemObj.FreeItem(DrawObj[index]);
                if (DrawObj.ContainsKey(index))
                {
                    DrawObj.Remove(index);
                }
            }
        }
    }

    public void ChangePosition(int index, int maxItemCount)
    {
        if (null == PanelScript)
        {
            return;
        }

        int minIndex = index;
        int maxIndex = maxItemCount;
        if (minIndex > maxIndex)
        {
            maxIndex = minIndex;
        }

        int clampIndex = Mathf.Clamp(index, minIndex, maxIndex);

        // With index 4 and height 100, newY is 400: the clip centre moves to y -400 and the panel
        // moves up by 400 from where it started, keeping the view aligned on row 4.
        float newY = ItemHeight * clampIndex;

        Vector4 newRegion = PanelScript.finalClipRegion;
        newRegion.x = 0;
        newRegion.y = -newY;

        PanelScript.baseClipRegion = newRegion;
        PanelScript.clipOffset = new Vector2(BaseClipOffset.x, BaseClipOffset.y);

        Vector3 panelPos = PanelObject.transform.localPosition;
        panelPos.x = PanelFirstPos.x;
        panelPos.y = PanelFirstPos.y + newY;
        PanelObject.transform.localPosition = panelPos;

        // Makes the panel recompute now, so finalClipRegion already holds the new y when
        // UpdateGridPosition next reads it.
        PanelScript.Update();

        // The redraw is left to the next Update rather than done here.
        RepositionNow = true;
    }

    private UObjectPool PoolItemObj = new UObjectPool();
    /// <summary>
    /// Maps each drawn row index to the one pooled object showing it.
    /// </summary>
    private Dictionary<int, GameObject> DrawObj = new Dictionary<int, GameObject>();
}
