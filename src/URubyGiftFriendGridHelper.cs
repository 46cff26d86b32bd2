using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 루비 선물하기 Grid 스크롤
/// </summary>
public class URubyGiftFriendGridHelper
{
	public delegate bool UpdateItemFunc(int index, GameObject itemObj);
	private UpdateItemFunc FuncUpdateItem;

	private bool IsFirstDraw = true;
	// Ranged체크 후 레이아웃 이동완료까지 기다리는 플래그 (레이아웃 이동 후에 Range 자동 계산)
	private bool RepositionNow = true;
	// 이전 그리기 시작 인덱스 번호
	private int LastDrawMinX = -1;
	private int LastDrawMaxX = -1;

	// 프리팹 오브젝트 풀
	private UObjectPool PoolItemObj = new UObjectPool();
	// 보여진 오브젝트들
	private Dictionary<int, GameObject> DrawObj = new Dictionary<int, GameObject>();

	private GameObject PanelObject = null;
	private GameObject GridObject = null;
	private GameObject ItemObject = null;
	private UIGrid GridScript = null;
	private UIPanel PanelScript = null;
	private UICenterOnChild CenterOnChildScript = null;

	// 화면 표현 가능 개수
	private int DrawCount = 0;
	private float ItemWidth = 0.0f;

	// 초기화 완료 후 처음 위치 저장
	private Vector3 PanelFirstPos;

	private Vector4 baseClip;
	private Vector2 baseClipOffset;

	/// <summary>
	/// Must run before any Update or ChangePosition call. The clip width, cell width and panel
	/// position read here are fixed for the helper's lifetime.
	/// </summary>
	public void Init(GameObject objPanel, GameObject objRootGrid, GameObject objItem, UpdateItemFunc funcUpdateItem)
	{
		FuncUpdateItem = funcUpdateItem;
		PanelObject = objPanel;
		GridObject = objRootGrid;
		ItemObject = objItem;
		GridScript = GridObject.GetComponent<UIGrid>();
		PanelScript = PanelObject.GetComponent<UIPanel>();
		CenterOnChildScript = GridObject.GetComponent<UICenterOnChild>();

		ItemWidth = GridScript.cellWidth;

		baseClip = PanelScript.finalClipRegion;
		// Whole cells that fit in the clip width, truncated. For example, a width of 1000 with
		// cellWidth 300 gives 3. A non-zero cellWidth is required.
		DrawCount = (int)(baseClip.z / ItemWidth); // clip 영역의 넓이
		PanelFirstPos = PanelObject.transform.localPosition;

		// ListItem에 해당하는 Pool 생성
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
		// Range값 변경시 외부에서 요청
		if (RepositionNow == true)
		{
			// DrawNode 갱신
			UpdateGridPosition();
			RepositionNow = false;
		}
	}

	/// <summary>
	/// Grid의 Node 위치를 표현 가능하도록 재배치한다.
	/// </summary>
	public void UpdateGridPosition()
	{
		if (PanelObject == null)
			return;

		float ClipPosX = PanelScript.finalClipRegion.x;
		// Example with clip x 650, width 300 and DrawCount 3: min index 2, range 1..6 inclusive.
		// That is DrawCount plus three slots at most.
		int NextMinIndex = (int)(ClipPosX / ItemWidth);
		int SubTwo = 1; // (clip 영역의 밖에 visible == false 오브젝트 하나씩 미리 만들어 둔다.)
		int NextStartX = NextMinIndex - SubTwo;
		int NextEndX = NextMinIndex + DrawCount + SubTwo;
		// Only the low end is clamped. Indices past the data end are dropped when the callback
		// returns false.
		if (NextStartX < 0)
			NextStartX = 0;

		List<int> RemoveList = new List<int>();
		List<int> UpdateList = new List<int>();

		// 처음 화면 표현시
		if (IsFirstDraw == true)
		{
			IsFirstDraw = false;
			for (int Index = NextStartX; Index <= NextEndX; ++Index)
			{
				UpdateList.Add(Index);
			}
		}
		// 보여지고 있는 목록에 대해서만 처리 (예약 목록도 반환할 경우 시작 시 깜빡임)
		else
		{
			for (int Index = NextStartX; Index <= NextEndX; ++Index)
			{
				UpdateList.Add(Index);
			}

			// Only indices from the previous range that fall outside the new one are freed, so
			// overlapping objects are reused without reallocating.
			for (int Index = LastDrawMinX; Index <= LastDrawMaxX; ++Index)
			{
				if ((Index < NextStartX || Index > NextEndX))
				{
					RemoveList.Add(Index);
				}
			}
		}

		// 화면에서 제외되는 오브젝트 처리
		for (int Index = 0; Index < RemoveList.Count; ++Index)
		{
			int Key = RemoveList[Index];
			if (DrawObj.ContainsKey(Key) != false)
			{
				PoolItemObj.FreeItem(DrawObj[Key]);
				DrawObj.Remove(Key);
			}
		}

		// 화면에 표시되는 오브젝트 처리
		for (int Index = 0; Index < UpdateList.Count; ++Index)
		{
			int Key = UpdateList[Index];
			GameObject Obj = null;
			// An index already on screen keeps its object. Otherwise one is taken from the pool,
			// and a null result skips the index.
			if (DrawObj.TryGetValue(Key, out Obj) == false)
			{
				Obj = PoolItemObj.AllocItem();
			}

			if (Obj == null)
				continue;

			// 실제 목록 화면에 리스팅 되어야 하는 경우 갱신
			if (FuncUpdateItem != null)
			{
				// 존재하지 않는 아이템이면 혹시 모를 Pool에서 제거
				if (FuncUpdateItem(Key, Obj) == false)
				{
					// This runs for new and existing objects alike, so a freshly allocated object
					// without data goes straight back to the pool.
					PoolItemObj.FreeItem(Obj);
					if (DrawObj.ContainsKey(Key) != false)	// FindObject로 처리시 정상 미리 처리됬을 수 있음.
					{
						DrawObj.Remove(Key);
					}
					continue;
				}
				else if (NGUITools.GetActive(Obj) == false)
				{
					PoolItemObj.ReallocItem(Obj);
				}
			}

			// Cells sit at ItemWidth times index, for example index 4 at width 300 gives x 1200.
			Obj.transform.localPosition = new Vector3(ItemWidth * Key, 0.0f, 0.0f);

			if (DrawObj.ContainsKey(Key) == false)
			{
				DrawObj.Add(Key, Obj);
			}
		}

		// Stored so the next call can tell which indices left the range.
		LastDrawMinX = NextStartX;
		LastDrawMaxX = NextEndX;

		if (CenterOnChildScript.centeredObject == null)
		{
			CenterOnChildScript.Recenter();
		}
	}

	public Dictionary<int, GameObject> GetDrawContainer() { return DrawObj; }

	public void RefreshAll()
	{
		// 존재하지 않는 아이템이면 혹시 모를 Pool에서 제거
		List<int> RemoveList = DrawObj.Keys.ToList();
		for (int Index = 0; Index < RemoveList.Count; ++Index)
		{
			int Key = RemoveList[Index];
			if (FuncUpdateItem == null)
			{
				continue;
			}

			if (FuncUpdateItem(Key, DrawObj[Key]) == false)
			{
				PoolItemObj.FreeItem(DrawObj[Key]);
				if (DrawObj.ContainsKey(Key) != false)	// FindObject로 처리시 정상 미리 처리됬을 수 있음.
				{
					DrawObj.Remove(Key);
				}
			}
		}
	}

	public void ChangePosition(int index, int maxItemCount)
	{
		if (PanelScript == null)
			return;

		int minIndex = index, maxIndex = maxItemCount;
		if (minIndex > maxIndex)
		{
			maxIndex = minIndex;
		}

		int nNewIndex = Mathf.Clamp(index, minIndex, maxIndex);
		// For example, index 2 with width 300 gives a 600 offset.
		float nOffset = ItemWidth * nNewIndex;

		var newClipRegion = PanelScript.finalClipRegion;
		newClipRegion.x = nOffset;
		newClipRegion.y = 0;

		// 직접 clip 영역 설정 (내부적으로 baseClipRegion 을 참조한다)
		PanelScript.baseClipRegion = newClipRegion;
		// The clip offset is reset to its Init value so the new clip x alone decides what is
		// visible.
		PanelScript.clipOffset = new Vector2(baseClipOffset.x, baseClipOffset.y);

		Vector3 NewPos = PanelObject.transform.localPosition;
		// The panel moves opposite to the clip so content stays in place on screen. From a start x
		// of 0, a 600 offset puts the panel at -600.
		NewPos.x = PanelFirstPos.x - nOffset;
		NewPos.y = PanelFirstPos.y;
		PanelObject.transform.localPosition = NewPos;
		CenterOnChildScript.Recenter();

		// The redraw waits for the next Update so it reads the clip region just set.
		RepositionNow = true;
	}
}
