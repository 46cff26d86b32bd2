using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

//
// GridLayout의 정보를 통해서 UI를 동적으로 할당, 해제 처리를 지원 하는 Helper 클래스 입니다.
//
//  Pooling을 통해서 UI 할당, 해제 처리 가 이루어집니다.
//
public class UHeartStoreListGridHelper
{
    /// <summary>
    /// 아이템을 갱신 시키는 함수에 대한 Delegete 입니다.
    /// </summary>
    /// <param name="index">갱신이 필요한 GridItem의 Index입니다.</param>
    /// <param name="itemObj">갱신이 필요한 GridItem GameObject입니다.</param>
    /// <param name="forceUpdate">강제 업데이트 처리 입니다.</param>
    /// <returns>아이템이 화면상에 정상적으로 표시될 수 있으면 true, 아니면 false</returns>
    public delegate bool UpdateItemFunc(int index, GameObject itemObj, bool forceUpdate);
    #region MEMBER_VARIABLE
    /// <summary>
    /// Returns false for indexes with no data. Those cells go back to the pool instead of being
    /// drawn.
    /// </summary>
    private UpdateItemFunc FuncUpdateItem;

    private GameObject PanelObject;
    private GameObject GridObject;
    private GameObject ItemObject;

    private UIGrid GridScript;
    private UIPanel PanelScript;

    private int DrawCount;                  // 현재 그려줘야 할 오브젝트 개수
    private float ItemWidth;                // 그리드 아이템 가로 길이
    private Vector3 PanelFirstPos;
    private Vector2 BaseClipOffset;
    private Vector4 BaseClip;

    private bool IsFirstDraw = true;        // 최초 그리기가 수행되었는지
    private int LastDrawMinX = -1;          // 현재 화면에 그려지고 있는 최소 X 값
    private int LastDrawMaxX = -1;          // 현재 화면에 그려지고 있는 최대 X 값
    private bool RepositionNow = true;

    private UObjectPool PoolItemObj = new UObjectPool();
    private Dictionary<int, GameObject> DrawObj = new Dictionary<int, GameObject>();
    #endregion MEMBER_VARIABLE

    //=========================================================================================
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
        // Number of whole cells that fit in the clip width. A width of 600 with cellWidth 200
        // gives 3.
        DrawCount = (int)(BaseClip.z / ItemWidth);
        PanelFirstPos = PanelObject.transform.localPosition;
        PoolItemObj.Init(GridObject, ItemObject, 3);
        // The starting clip offset is saved so ChangePosition can restore it after dragging has
        // changed it.
        BaseClipOffset = PanelScript.clipOffset;
    }

    //=========================================================================================
    /// <summary>
    /// 그려진 Item GameObject를 모두 비 활성화 시킵니다.
    /// </summary>
    public void Clear()
    {
        if (PoolItemObj != null)
        {
            PoolItemObj.DeactiveAll();
        }
    }

    //=========================================================================================
    // Pane 형 스크롤 뷰 가 Update() 이후 불릴 필요가있기 때문에 Update()로부터 호출하여 주세요.
    public void Update()
    {
        // Set by ChangePosition, so the layout runs on the next Update, after the panel has been
        // moved.
        if (RepositionNow)
        {
            UpdateGridPosition();
            RepositionNow = false;
        }
    }

    //=========================================================================================
    public void UpdateGridPosition()
    {
        if (PanelObject == null)
            return;

        float fPivotX = PanelScript.finalClipRegion.x;

        // 보여줄 Item Index 처리
        int nMinX = (int)(fPivotX / ItemWidth);
        int nOffset = 1;        // 재활용 할 범위
        // One extra cell on each side. With nMinX 2 and DrawCount 3, cells 1 to 6 are drawn.
        int nDrawMinX = nMinX - nOffset;
        int nDrawMaxX = nMinX + DrawCount + nOffset;

        // Only the lower end is clamped. Indexes past the data rely on FuncUpdateItem returning
        // false.
        if (nDrawMinX < 0)
        {
            nDrawMinX = 0;
        }


        List<int> RemoveIndexList = new List<int>();        // 더 이상 그리지 않을 인덱스 목록
        List<int> UpdateIndexList = new List<int>();        // 그리거나 갱신해야할 인덱스 목록

        if (IsFirstDraw)
        {
            // 최초 그리기가 실행되지 않았다면 모든 Draw를 그려준다.
            IsFirstDraw = false;

            // 보여질 범위 전체 Draw
            for (int i = nDrawMinX; i <= nDrawMaxX; i++)
            {
                UpdateIndexList.Add(i);
            }
        }
        else
        {
            // 새롭게 보여줘야 할 것들의 범위 체크
            for (int i = nDrawMinX; i <= nDrawMaxX; i++)
            {
                UpdateIndexList.Add(i);
            }

            // 이전에 그려진 범위 중 새로운 범위를 벗어난 인덱스를 모아 둡니다.
            for (int i = LastDrawMinX; i <= LastDrawMaxX; i++)
            {
                if (i < nDrawMinX || i > nDrawMaxX)
                {
                    // 현재 목록에서 빠져야할 인덱스 이므로 지운다
                    RemoveIndexList.Add(i);
                }
            }
        }

        // 다시 그리지 않는 Index의 오브젝트는 비활성화 해서 관리하자!
        for (int i = 0; i < RemoveIndexList.Count; i++)
        {
            int index = RemoveIndexList[i];
            if (DrawObj.ContainsKey(index) == false)
                continue;

            PoolItemObj.FreeItem(DrawObj[index]);
            DrawObj.Remove(index);
        }


        // Cells still in range keep their object. The callback gets forceUpdate false, so a page
        // given the same data again skips redrawing.
        for (int i = 0; i < UpdateIndexList.Count; i++)
        {
            int index = UpdateIndexList[i];

            GameObject itemObj = null;

            // 이미 그려진 오브젝트는 다시 그리지 않기
            if (DrawObj.TryGetValue(index, out itemObj) == false)
            {
                // 새로운 오브젝트 Draw
                itemObj = PoolItemObj.AllocItem();
            }

            if (itemObj == null)
                continue;

            if(FuncUpdateItem != null) 
            {
                if (FuncUpdateItem(index, itemObj, false) == false)
                {
                    // A refused cell goes back to the pool and its index is forgotten, even if it
                    // was drawn before.
                    PoolItemObj.FreeItem(itemObj);
                    if (DrawObj.ContainsKey(index))
                    {
                        DrawObj.Remove(index);
                    }
                    continue;
                }
                else
                {
                    // A cell the callback accepted but that is inactive gets reactivated through
                    // the pool.
                    if (NGUITools.GetActive(itemObj) == false)
                    {
                        PoolItemObj.ReallocItem(itemObj);
                    }
                }
            }

            // 그려지는 처리
            itemObj.transform.localPosition = new Vector3(ItemWidth * index, 0f, 0f);

            if (DrawObj.ContainsKey(index) == false)
            {
                DrawObj.Add(index, itemObj);
            }
        }
        // The drawn range is kept so the next call can free cells that leave it.
        LastDrawMinX = nDrawMinX;
        LastDrawMaxX = nDrawMaxX;
    }

    //=========================================================================================
    public Dictionary<int, GameObject> GetDrawContainer()
    {
        return DrawObj;
    }

    //=========================================================================================
    /// <summary>
    /// 그려진 아이템 정보를 전부 갱신 처리 합니다.
    /// </summary>
    public void RefreshAll()
    {
        // Dictionary의 경우 값 변경 도중 foreach가 정상처리 되지 않아 ToList로 수정
        foreach (int key in DrawObj.Keys.ToList())
        {
            if (FuncUpdateItem != null)
            {
                // Only cells already drawn are refreshed; no new cells are created here.
                if (FuncUpdateItem(key, DrawObj[key], true) == false)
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

    //=========================================================================================
    public void ChangePosition(int index, int maxItemCount)
    {
        if (PanelScript == null)
            return;

        int Min = index;
        int Max = maxItemCount;

        // Max is raised to at least Min, so the clamp below returns index itself.
        if (Min > Max)
        {
            Max = Min;
        }
        int newPosCount = Mathf.Clamp(index, Min, Max);

        // Offset of the target cell. Index 2 with width 200 gives 400.
        float windowWidth = ItemWidth * newPosCount;

        Vector4 finalRegion = PanelScript.finalClipRegion;
        finalRegion.x = windowWidth;
        finalRegion.y = 0;
        // The clip moves right and the panel moves left by the same amount, so the target cell
        // appears where the first cell sat.
        PanelScript.baseClipRegion = finalRegion;

        // The clip offset goes back to its Init value, so earlier drags do not add to the jump.
        PanelScript.clipOffset = new Vector2(BaseClipOffset.x, BaseClipOffset.y);
        Vector3 panelPos = PanelObject.transform.localPosition;
        panelPos.x = PanelFirstPos.x - windowWidth;
        panelPos.y = PanelFirstPos.y;
        PanelObject.transform.localPosition = panelPos;

        RepositionNow = true;       // 이미 생성된 오브젝트를 재위치 시킬 수 있도록 하기 위함입니다.
    }
}
