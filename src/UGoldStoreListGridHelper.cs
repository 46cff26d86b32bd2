/*
 * Virtualises a horizontal NGUI grid: only items around the panel's clip window are backed by
 * pooled objects, kept in DrawObj by data index and placed at index times the cell width. Init
 * must run first; it reads the cell width, clip width and starting panel position.
 * UpdateGridPosition frees objects whose indices left the window, then allocates and fills objects
 * for indices inside it through the UpdateItemFunc callback. ChangePosition jumps the panel to an
 * index and sets RepositionNow, so the next Update redraws.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UGoldStoreListGridHelper
{
    /// <summary>
    /// The callback fills itemObj for a data index and returns true, or returns false so the object
    /// goes back to the pool. forceUpdate is false for scroll redraws and true from RefreshAll.
    /// </summary>
    public delegate bool UpdateItemFunc(int index, GameObject itemObj, bool forceUpdate);
    private UpdateItemFunc      FuncUpdateItem;

    private GameObject          PanelObject;
    private GameObject          GridObject;
    private GameObject          ItemObject;

    private UIGrid              GridScript;
    private UIPanel             PanelScript;

    /// <summary>
    /// Number of whole cells that fit the clip width, set in Init: a 960-wide clip with 200-wide
    /// cells gives 4.
    /// </summary>
    private int					DrawCount;
    private float				ItemWidth;
    private Vector3				PanelFirstPos;
    private bool				IsFirstDraw = true;
    /// <summary>
    /// Inclusive index range drawn by the previous UpdateGridPosition, used to find indices that
    /// have scrolled out.
    /// </summary>
    private int					LastDrawMinX = -1;

    private int					LastDrawMaxX = -1;
    private Vector2				BaseClipOffset;
    private Vector4				BaseClip;

    /// <summary>
    /// Starts true so that the first Update draws the initial window.
    /// </summary>
    private bool				RepositionNow = true;

    UObjectPool             PoolItemObj = new UObjectPool();
    Dictionary<int, GameObject> DrawObj = new Dictionary<int, GameObject>();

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
        DrawCount = (int)(BaseClip.z / ItemWidth);

        PanelFirstPos = PanelObject.transform.localPosition;
        PoolItemObj.Init(GridObject, ItemObject, 3);
        BaseClipOffset = PanelScript.clipOffset;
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
        {
            return;
        }

        float fClipX = PanelScript.finalClipRegion.x;		
        // Truncating clip x by the cell width gives the first index. With cells 200 wide, clip x
        // 450 and DrawCount 4, nMinItem is 2, and the window becomes 1 to 7 after one spare cell
        // on each side.
        int nMinItem = (int)(fClipX / ItemWidth);
        const int nAdditional = 1;

        int nMinDraw = nMinItem - nAdditional;
        int nMaxDraw = nMinItem + DrawCount + nAdditional;
        
        // Only the lower end is clamped; indices past the data are dropped when the callback
        // returns false.
        if (nMinDraw < 0)
        {
            nMinDraw = 0;
        }

        List<int> vecFreeIndex = new List<int>();
        List<int> vecAllocIndex = new List<int>();

        // The first draw has no previous range to free. Later draws free each previous index
        // outside the new window: moving from 0..6 to 1..7 frees index 0.
        if (IsFirstDraw)
        {
			IsFirstDraw = false;
			for(int i = nMinDraw; i <= nMaxDraw; ++i)
			{
				vecAllocIndex.Add(i);
			}
        }
        else
        {
            for (int x = nMinDraw; x <= nMaxDraw; ++x)
            {
                vecAllocIndex.Add(x);
            }
            for (int x = LastDrawMinX; x <= LastDrawMaxX; ++x)
            {
                if (x < nMinDraw || x > nMaxDraw)
                {
                    vecFreeIndex.Add(x);
                }
            }
        }
    
        for (int i = 0; i < vecFreeIndex.Count; ++i)
        {
            int nFreeIndex = vecFreeIndex[i];

            if(DrawObj.ContainsKey(nFreeIndex))
            {
                PoolItemObj.FreeItem(DrawObj[nFreeIndex]);
                DrawObj.Remove(nFreeIndex);
            }
        }
        for (int i = 0; i < vecAllocIndex.Count; ++i)
        {
            int nAllocIndex = vecAllocIndex[i];
            
            GameObject objItem = null;
            // Indices already drawn reuse their object; only new indices take one from the pool.
            if (!DrawObj.TryGetValue(nAllocIndex, out objItem))
            {
                objItem = PoolItemObj.AllocItem();
            }

            // A null object from the pool skips this index for the current pass.
            if (objItem == null)
            {
                continue;
            }
            if (FuncUpdateItem != null)
            {
                // A rejected index returns its object to the pool and leaves DrawObj.
                if (!FuncUpdateItem(nAllocIndex, objItem, false))
                {
                    PoolItemObj.FreeItem(objItem);
                    if (DrawObj.ContainsKey(nAllocIndex))
					    DrawObj.Remove(nAllocIndex);
                    continue;
                }
                else
                {
                    if (!NGUITools.GetActive(objItem))
                    {
                        PoolItemObj.ReallocItem(objItem);
                    }
                }
            }

			// Positions are absolute, so an item's x depends only on its index, not on how far the
			// panel has scrolled.
			objItem.transform.localPosition = new Vector3(ItemWidth * nAllocIndex, 0, 0);
            if (!DrawObj.ContainsKey(nAllocIndex))
			    DrawObj.Add(nAllocIndex, objItem);
        }   

        LastDrawMinX = nMinDraw;
        LastDrawMaxX = nMaxDraw;
    }

    /// <summary>
    /// Callers receive the same dictionary the helper keeps updating, not a snapshot.
    /// </summary>
    public Dictionary<int, GameObject> GetDrawContainer()
    {
        return DrawObj;
    }

    public void RefreshAll()
    {
        // Keys are copied first because entries that fail their forced refill are removed from
        // DrawObj inside the loop.
        List<int> keys = DrawObj.Keys.ToList<int>();
        for (int i = 0; i < keys.Count; ++i )
        {
            if (FuncUpdateItem != null)
            {
                if (!FuncUpdateItem(keys[i], DrawObj[keys[i]], true))
                {
                    PoolItemObj.FreeItem(DrawObj[keys[i]]);
                    if (DrawObj.ContainsKey(keys[i]))
                        DrawObj.Remove(keys[i]);
                    continue;
                }
            }
        }
    }
    public void ChangePosition(int index, int maxItemCount)
    {
        if (PanelScript == null)
            return;

        int start = index;
        int end = maxItemCount;
        
        if (start > end)
        {
            end = start;
        }

        int finalIndex = Mathf.Clamp(index, start, end);

        // The clip and the panel move by the same amount in opposite directions. With cells 200
        // wide and index 3, clip x becomes 600 and panel x becomes its initial x minus 600, which
        // aligns the clip with item 3's local x of 600.
        float refreshPosX = ItemWidth * finalIndex;

        Vector4 finalClipRegion = PanelScript.finalClipRegion;
        finalClipRegion.x = refreshPosX;
        finalClipRegion.y = 0;
        
        PanelScript.baseClipRegion = finalClipRegion;
        // clipOffset goes back to its Init value, so only the new base clip region and panel
        // position decide the view.
        PanelScript.clipOffset = new Vector2(BaseClipOffset.x, BaseClipOffset.y);
        Vector3 panelPos = PanelObject.transform.localPosition;
        panelPos.x = PanelFirstPos.x - refreshPosX;
        panelPos.y = PanelFirstPos.y;
        
        PanelObject.transform.localPosition = panelPos;

        // The drawn window is not recomputed here; the next Update does it.
        RepositionNow = true;
    }
}
