/*
 * Drives the weapon inventory screen: a horizontally scrolling list of pages, a dot indicator for
 * the centered page, and the cost shown on two summon buttons. UWeaponInven caches its UI in
 * Awake, fills prices and tutorial button states, registers OnUpdateList with the list box, jumps
 * to page 0 in Start, and each frame updates the list box before redrawing the page dots.
 * UWeaponInvenGridHelper keeps item objects only for indexes near the clip region, takes them from
 * a pool and calls the registered callback to fill each index. Its ChangePosition moves the panel
 * and flags a redraw that the next Update performs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UWeaponInven : MonoBehaviour
{
	public GameObject Tutorial;
	public GameObject WeaponPanel;
	/// <summary>
	/// Found on WeaponPanel in Init; OnSelectWeapon and Reset do nothing while it is null.
	/// </summary>
	private UWeapon WeaponScript;
	public UWeaponInvenListBox WeaponInvenListBox;

	private UILabel CurrentPageLabel;
	private UILabel AdvancedPriceLabel;
	private UILabel WeaponPriceLabel;
    
	private UISprite AdvancedWeaponItemSprite;
	private UISprite WeaponRecallItemSprite;

	private GameObject CurrentPageObject = null;
	private UICenterOnChild CenterOnChildScript;

	private UIButton AdvancedWeaponlRecallButton;
	private UIButton WeaponRecallButton;

	private void Awake()
	{
		// Init runs first and reads WeaponInvenListBox.ScrollGrid, so WeaponInvenListBox must be
		// set before Awake.
		Init();
		WeaponInvenListBox.Init(OnUpdateList);
	}

	// Use this for initialization
	void Start()
	{
		Debug.Log("Global.PlayerInfo.GetWeaponInvenPageCount()" + Global.PlayerInfo.GetWeaponInvenPageCount());
		WeaponInvenListBox.ChangeItemPosition(0, Global.PlayerInfo.GetWeaponInvenPageCount());

	}

	// Update is called once per frame
	void Update()
	{
		WeaponInvenListBox.Update();
		UpdateCurrentPage();
	}

	/// <summary>
	/// Fills one pooled page object, with index as the page number; forceUpdate is passed through
	/// to ChangeInfo. It returns false when there is no page data for the index or the object lacks
	/// UWeaponInvenPageItem, and a false return makes UWeaponInvenGridHelper free the object.
	/// </summary>
	bool OnUpdateList(int index, GameObject itemObject, bool forceUpdate)
	{
		WeaponInvenPageInfo pageInfo = Global.PlayerInfo.GetWeaponInvenPageData(index);
		if (pageInfo == null)
		{
			return false;
		}
		UWeaponInvenPageItem invenItem = itemObject.GetComponent<UWeaponInvenPageItem>();
		if (invenItem == null)
		{
			return false;
		}

		invenItem.ChangeInfo(this, pageInfo, forceUpdate);

		return true;
	}

	private void Init()
	{
		UILabel[] labels = GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < labels.Length; ++i)
		{
			switch (labels[i].name)
			{
				case "AdvancedWeaponRecallLabel":
					labels[i].text = Global.GetUITableString(Type_UIText.WEAPON_BUTTON_05);
					break;
				case "WeaponSummonLabel":
					labels[i].text = Global.GetUITableString(Type_UIText.WEAPON_BUTTON_04);
					break;
				case "TitleLabel":
					labels[i].text = Global.GetUITableString(Type_UIText.WEAPON_BUTTON_04);
					break;
				case "WeaponEnchantButtonLabel":
					labels[i].text = Global.GetUITableString(Type_UIText.WEAPON_BUTTON_06);
					break;
				case "NoticeDescLabel":
					labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_97);
					break;

				case "AdvancedPriceLabel":
					AdvancedPriceLabel = labels[i];
					break;
				case "WeaponPriceLabel":
					WeaponPriceLabel = labels[i];
					break;
				case "CurrentPageLabel":
					CurrentPageLabel = labels[i];
					break;
			}
		}

		UISprite[] sprites = GetComponentsInChildren<UISprite>(true);
		for (int i = 0; i < sprites.Length; ++i)
		{
			switch (sprites[i].name)
			{
				case "AdvancedWeaponItemSprite":
					AdvancedWeaponItemSprite = sprites[i];
					break;
				case "WeaponRecallItemSprite":
					WeaponRecallItemSprite = sprites[i];
					break;
			}
		}

		// The two summon buttons are cached so SetTutorialButtonCheck can enable or disable them.
		UIButton[] buttons = GetComponentsInChildren<UIButton>(true);
		for (int i = 0; i < buttons.Length; ++i)
		{
			switch (buttons[i].name)
			{
				case "AdvancedWeaponlRecallButton":
					AdvancedWeaponlRecallButton = buttons[i];
					break;
				case "WeaponRecallButton":
					WeaponRecallButton = buttons[i];
					break;

			}
		}


		if (WeaponPanel != null)
		{
			WeaponScript = WeaponPanel.GetComponent<UWeapon>();
		}


		// SetInfo and SetTutorialButtonCheck need the labels, sprites and buttons found above, so
		// they run after the lookups.
		SetInfo();
		SetTutorialButtonCheck();

		// UpdateCurrentPage compares this component's centeredObject every frame.
		CenterOnChildScript = WeaponInvenListBox.ScrollGrid.GetComponent<UICenterOnChild>();
	}

	public void SetInfo()
	{
        // With at least one normal ticket, the button shows the ticket item's icon and the count
        // held, e.g. "x3" for 3 tickets; with none, it shows the icon and price from another
        // lottery price row. The rare button below follows the same pattern with its own pair of
        // rows.
        if (Global.PlayerInfo.UserInfoData.NormalWeaponTicket > 0)
        {
            DBC_Lottery_Price weaponPriceData = DBC_Lottery_Price.GetById(8); // 무기일반 소환 재료 아이템
            if (weaponPriceData != null)
            {
                // PriceType is used as an item ID to fetch the icon; a missing item only skips the
                // icon, and the count is still written.
                DBC_Item weaponPriceTypeData = DBC_Item.GetById(weaponPriceData.PriceType);
                if (weaponPriceTypeData != null)
                {
                    Global.UISetSprite(WeaponRecallItemSprite, weaponPriceTypeData.Icon);    
                }
                string countString = string.Format("x{0}", Global.PlayerInfo.UserInfoData.NormalWeaponTicket);
                Global.UISetLabelText(WeaponPriceLabel, countString);
            }
        }
        else
        {
            // 감마 소환 비용
            DBC_Lottery_Price gammaPriceData = DBC_Lottery_Price.GetById(7); 
            if (gammaPriceData != null)
            {
                DBC_Item gammaPriceTypeData = DBC_Item.GetById(gammaPriceData.PriceType);
                if (gammaPriceTypeData != null)
                {
                    Global.UISetSprite(WeaponRecallItemSprite, gammaPriceTypeData.Icon);
                }
                Global.UISetLabelText(WeaponPriceLabel, gammaPriceData.Price.ToString());
            }
        }

        if (Global.PlayerInfo.UserInfoData.RareWeaponTicket > 0)
        {
            DBC_Lottery_Price advancedPriceData = DBC_Lottery_Price.GetById(10); // 무기고급 소환 재료 아이템
            if (advancedPriceData != null)
            {
                DBC_Item advancedPriceTypeData = DBC_Item.GetById(advancedPriceData.PriceType);
                if (advancedPriceTypeData != null)
                {
                    Global.UISetSprite(AdvancedWeaponItemSprite, advancedPriceTypeData.Icon);    
                }
                string countString = string.Format("x{0}", Global.PlayerInfo.UserInfoData.RareWeaponTicket);
                Global.UISetLabelText(AdvancedPriceLabel, countString);
            }    
        }
        else
        {
            DBC_Lottery_Price deltaPriceData = DBC_Lottery_Price.GetById(9);
            if (deltaPriceData != null)
            {
                DBC_Item advancedPriceTypeData = DBC_Item.GetById(deltaPriceData.PriceType);
                if (advancedPriceTypeData != null)
                {
                    Global.UISetSprite(AdvancedWeaponItemSprite, advancedPriceTypeData.Icon);
                }
                Global.UISetLabelText(AdvancedPriceLabel, deltaPriceData.Price.ToString());
            }
        }
	}

	/// <summary>
	/// Work happens only when the centered page object changes. The page that left the center gets
	/// OnCheck(null), then the label is rebuilt with one dot per page, filled at the centered
	/// page's PageIndex: 4 pages with index 2 gives "○○●○". If the new centered object has no page
	/// item or page data, the label stays empty.
	/// </summary>
	private void UpdateCurrentPage()
	{
		if (CurrentPageObject != CenterOnChildScript.centeredObject)
		{
			if (CurrentPageObject != null)
			{
				UWeaponInvenPageItem pageItem = CurrentPageObject.GetComponent<UWeaponInvenPageItem>();
				if (pageItem != null)
				{
					pageItem.OnCheck(null);
				}
			}

			CurrentPageLabel.text = string.Empty;
			CurrentPageObject = CenterOnChildScript.centeredObject;
			if (CurrentPageObject != null)
			{
				UWeaponInvenPageItem pageItem = CurrentPageObject.GetComponent<UWeaponInvenPageItem>();
				if (pageItem != null && pageItem.CurrentPageData != null)
				{
					for (int i = 0; i < Global.PlayerInfo.GetWeaponInvenPageCount(); ++i)
					{
						if (i == pageItem.CurrentPageData.PageIndex)
						{
							CurrentPageLabel.text += "●";
						}
						else
						{
							CurrentPageLabel.text += "○";
						}
					}
				}
			}
		}
	}

	public void OnClose()
	{
		NGUITools.SetActive(gameObject, false);
	}

	public void OnSelectWeapon(ClientWeaponData weapon, Vector3 position)
	{
		if (WeaponScript == null)
		{
			return;
		}
		WeaponScript.SelectWeaponInfo(weapon, position);
	}

	public void Reset()
	{
		if (WeaponScript != null)
		{
			WeaponScript.Reset();
		}
	}

	/// <summary>
	/// Weapon data is rebuilt first so the page count passed to the list is current; then the list
	/// returns to page 0.
	/// </summary>
	public void UpdateDefaultWeaponList()
	{
		Global.PlayerInfo.SetWeaponInfo();
		if (WeaponInvenListBox != null)
		{
			WeaponInvenListBox.ChangeItemPosition(0, Global.PlayerInfo.GetWeaponInvenPageCount());
		}
	}

	/// <summary>
	/// Buttons are disabled only while the weapon tutorial is in WEAPON_ITEM_SELECT; outside the
	/// tutorial and in any other tutorial state they are enabled. The Tutorial object is hidden in
	/// all three cases.
	/// </summary>
	public void SetTutorialButtonCheck()
	{
		if (!GameWeaponTutorial.Get.IsTutorial())
		{
			if (AdvancedWeaponlRecallButton != null)
			{
				AdvancedWeaponlRecallButton.enabled = true;
			}
			if (WeaponRecallButton != null)
			{
				WeaponRecallButton.enabled = true;
			}
			NGUITools.SetActive(Tutorial, false);
		}
		else
		{
			if (GameWeaponTutorial.Get.TutorialState == eWeaponTutorialState.WEAPON_ITEM_SELECT)
			{
				if (AdvancedWeaponlRecallButton != null)
				{
					AdvancedWeaponlRecallButton.enabled = false;
				}
				if (WeaponRecallButton != null)
				{
					WeaponRecallButton.enabled = false;
				}
				NGUITools.SetActive(Tutorial, false);	
			}
			else
			{
				if (AdvancedWeaponlRecallButton != null)
				{
					AdvancedWeaponlRecallButton.enabled = true;
				}
				if (WeaponRecallButton != null)
				{
					WeaponRecallButton.enabled = true;
				}
				NGUITools.SetActive(Tutorial, false);
			}
		}
	}
}

/// <summary>
/// Virtualizes a horizontal NGUI grid: only indexes near the panel's clip region hold a pooled item
/// object, and each object is placed at ItemWidth times its index. Init must be called first.
/// Update redraws only after ChangePosition sets RepositionNow, or on the first frame.
/// </summary>
public class UWeaponInvenGridHelper
{
	/// <summary>
	/// Fills itemObj for index; returning false makes the helper free the object and forget the
	/// index.
	/// </summary>
	public delegate bool UpdateItemFunc(int index, GameObject itemObj, bool forceUpdate);

	private UpdateItemFunc FuncUpdateItem = null;

	private GameObject PanelObject;
	private GameObject GridObject;
	private GameObject ItemObject;

	private UIGrid GridScript;
	private UIPanel PanelScript;
	private UICenterOnChild CenterOnChildScript;
    private UIScrollView ScrollViewScript;

	/// <summary>
	/// Counts the cells that fit in the clip width, truncated: a 900-wide clip with 300-wide cells
	/// gives 3.
	/// </summary>
	private int DrawCount = 0;
	private float ItemWidth = 0;

	/// <summary>
	/// Holds the index range drawn by the previous UpdateGridPosition, used to find indexes that
	/// scrolled out.
	/// </summary>
	private int LastDrawMinX = -1;
	private int LastDrawMaxX = -1;

	private Vector3 PanelFirstPos;

	private UObjectPool PoolItemObj = new UObjectPool();

	private bool IsFirstDraw = true;
	/// <summary>
	/// RepositionNow starts true, so the first Update draws without waiting for ChangePosition.
	/// </summary>
	private bool RepositionNow = true;

	private Dictionary<int, GameObject> DrawObj = new Dictionary<int, GameObject>();

    private Vector2 baseClipOffset;
    private Vector4 baseClip;

	public void Init(GameObject objPanel, GameObject objRootGrid, GameObject objItem, UpdateItemFunc funcUpdateItem)
	{
		FuncUpdateItem = funcUpdateItem;

		PanelObject = objPanel;
		GridObject = objRootGrid;
		ItemObject = objItem;

		GridScript = GridObject.GetComponent<UIGrid>();
		PanelScript = PanelObject.GetComponent<UIPanel>();
        ScrollViewScript = PanelObject.GetComponent<UIScrollView>();
		CenterOnChildScript = GridObject.GetComponent<UICenterOnChild>();

		ItemWidth = GridScript.cellWidth;

		baseClip = PanelScript.finalClipRegion;
		DrawCount = (int)(baseClip.z / ItemWidth);
		// ChangePosition offsets from this starting position, not from the current one, so
		// repeated moves do not add up.
		PanelFirstPos = PanelObject.transform.localPosition;

		PoolItemObj.Init(GridObject, ItemObject,1);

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
		{
			return;
		}
		// The drawn range covers the visible cells plus one spare on each side, floored at 0 but
		// not capped at the item count. With clip x 600, width 300 and DrawCount 3, baseIndex is 2
		// and the range is 1 to 6. Indexes past the last item are dropped only when the callback
		// returns false for them.
		float currentX = PanelScript.finalClipRegion.x;

		int baseIndex = (int)(currentX / ItemWidth);
		int offSet = 1;


		int minX = baseIndex - offSet;
		int maxX = baseIndex + DrawCount + offSet;
		if (minX < 0)
		{
			minX = 0;
		}

		List<int> removeList = new List<int>();
		List<int> addList = new List<int>();

		if (IsFirstDraw)
		{
			IsFirstDraw = false;
			for (int i = minX; i <= maxX; ++i)
			{
				addList.Add(i);
			}
		}
		else
		{
			for (int i = minX; i <= maxX; ++i)
			{
				addList.Add(i);
			}

			// Indexes from the last range that fall outside the new one go back to the pool.
			for (int i = LastDrawMinX; i <= LastDrawMaxX; ++i)
			{
				if (i < minX || i > maxX)
				{
					removeList.Add(i);
				}
			}
		}

		for (int i = 0; i < removeList.Count; ++i)
		{
			int index = removeList[i];
			if (!DrawObj.ContainsKey(index))
			{
				continue;
			}
			PoolItemObj.FreeItem(DrawObj[index]);
			DrawObj.Remove(index);
		}

		for (int i = 0; i < addList.Count; ++i)
		{
			int index = addList[i];
			GameObject itemObject = null;
			// An index already drawn keeps its object and is refilled; a new index takes an object
			// from the pool.
			if (!DrawObj.TryGetValue(index, out itemObject))
			{
				itemObject = PoolItemObj.AllocItem();
			}
            
			if (itemObject == null)
			{
				continue;
			}
			if (FuncUpdateItem != null)
			{
				if (!FuncUpdateItem(index, itemObject, false))
				{
					PoolItemObj.FreeItem(itemObject);
					if (DrawObj.ContainsKey(index))
					{
						DrawObj.Remove(index);
					}
					continue;
				}

                if (!NGUITools.GetActive(itemObject))
                {
                    PoolItemObj.ReallocItem(itemObject);
                }
			}

			itemObject.transform.localPosition = new Vector3(ItemWidth * index, 0, 0);
			NGUITools.MarkParentAsChanged(itemObject);

			if (!DrawObj.ContainsKey(index))
			{
				DrawObj.Add(index, itemObject);
			}
		}


		LastDrawMinX = minX;
		LastDrawMaxX = maxX;

		// If nothing is centered after the redraw, centering is requested again.
		if (CenterOnChildScript.centeredObject == null)
		{
			CenterOnChildScript.Recenter();
		}
	}

	/// <summary>
	/// Returns the live dictionary, not a copy, so changes made by the caller affect what the
	/// helper frees and reuses.
	/// </summary>
	public Dictionary<int, GameObject> GetDrawContainer()
	{
		return DrawObj;
	}

	public void RefreshAll()
	{
		// Keys are copied first because entries may be removed inside the loop, which would break
		// enumeration of the dictionary itself. Every drawn item is refilled with forceUpdate
		// true.
		List<int> indexList = DrawObj.Keys.ToList();
		for (int i = 0; i < indexList.Count; ++i)
		{
			int index = indexList[i];
			if (FuncUpdateItem != null)
			{
				if (!FuncUpdateItem(index, DrawObj[index], true))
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


	public void ChangePosition(int index, int maxItemCount)
	{
		if (PanelScript == null)
		{
			return;
		}
		int min = index;
		int max = maxItemCount;
		if (min > max)
		{
			max = min;
		}

		// Because min equals index and max is raised to at least min, the clamp always returns
		// index. For index 2 and width 300, moveX is 600: the clip's x moves to 600 while the
		// panel moves 600 left of its first position. The two shifts cancel on screen and bring
		// cell 2 into view. The redraw itself happens on the next Update.
		int resultIndex = Mathf.Clamp(index, min, max);

		float moveX = ItemWidth * resultIndex;
        
        
        Vector4 newClip = PanelScript.finalClipRegion;
        newClip.x = moveX;
        newClip.y = 0;
        PanelScript.baseClipRegion = newClip;
        PanelScript.clipOffset = new Vector2(baseClipOffset.x, baseClipOffset.y);

        Vector3 pos = PanelObject.transform.localPosition;
        pos.x = PanelFirstPos.x - moveX;
        pos.y = PanelFirstPos.y;
        PanelObject.transform.localPosition = pos;

		CenterOnChildScript.Recenter();

		RepositionNow = true;
	}
}
