/*
 * Drives the paged heart-gift friend list, a horizontally scrolling grid whose pages are
 * UHeartGiftFriendListPageItem objects filled from Global.PlayerInfo's friend page data through
 * OnUpdateList. Awake wires that callback into the list box, Start scrolls to page 0, and OnEnable
 * forces every drawn page to refresh. Each frame the list box handles scrolling, and the component
 * checks which page UICenterOnChild has centered. When that page changes, it rebuilds the dot
 * indicator and the arrow buttons. The arrow buttons move one page and re-center.
 */
using UnityEngine;

public class UHeartGiftFriendList : MonoBehaviour
{
    // ListBox UI
    public UHeartGiftFriendListListBox HeartGiftFriendListListBox;
    public GameObject LeftButtonObject;
    public GameObject RightButtonObject;

    private GameObject CurrentPageObject;   // 현재 페이지 오브젝트
    private UICenterOnChild CenterOnChildScript;
    private UILabel CurrentPageLabel;

    //=========================================================================================
    private void Awake()
    {
        Init();
        HeartGiftFriendListListBox.Init(OnUpdateList);
    }

    //=========================================================================================
    private void Start()
    {
        HeartGiftFriendListListBox.ChangeItemPosition(0, Global.PlayerInfo.GetFriendPageCount());
    }

    //=========================================================================================
    private void OnEnable()
    {
        // Forces every page the grid currently has drawn to bind again, so friend data that
        // changed while the list was hidden (such as heart wait times) is shown.
        HeartGiftFriendListListBox.GetGridHelper().RefreshAll();
    }

    //=========================================================================================
    private void Update()
    {
        // 스크롤 처리
        HeartGiftFriendListListBox.Update();

        // 현재 페이지 위치 및 표시
        UpdateCurrentPage();
    }

    //=========================================================================================
    private bool OnUpdateList(int index, GameObject itemObject, bool forceUpdate)
    {
        // Returns false when there is no page data for the index or the object has no page script;
        // true only after the page has been bound.
        FriendPageInfo data = Global.PlayerInfo.GetFriendPageData(index);
        if (data == null)
            return false;

        UHeartGiftFriendListPageItem script = itemObject.GetComponent<UHeartGiftFriendListPageItem>();
        if (script == null)
            return false;

        script.ChangeInfo(data, forceUpdate);
        return true;
    }

    //=========================================================================================
    private void UpdateCurrentPage()
    {
        // Compares against the last centered object, so the indicator and buttons are rebuilt only
        // when centering changes, not on every frame.
        if (CurrentPageObject != CenterOnChildScript.centeredObject)
        {
            // Cleared first so the label stays empty when nothing, or a page without data, is
            // centered.
            CurrentPageLabel.text = string.Empty;

            CurrentPageObject = CenterOnChildScript.centeredObject;
            if (CurrentPageObject != null)
            {
                UHeartGiftFriendListPageItem item = CurrentPageObject.GetComponent<UHeartGiftFriendListPageItem>();
                if (item != null && item.CurrentPageData != null)
                {
                    // One dot per page, filled at the centered page's index: with 4 pages and
                    // PageIndex 2 the label reads ○○●○.
                    for (int i = 0; i < Global.PlayerInfo.GetFriendPageCount(); i++)
                    {
                        if (i == item.CurrentPageData.PageIndex)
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

            SetPageButton();
        }
    }

    //=========================================================================================
    private void Init()
    {
        UILabel[] UILabelList = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < UILabelList.Length; i++)
        {
            switch (UILabelList[i].name)
            {
                case "HeartGiftFriendTitleLabel":
                    UILabelList[i].text = Global.GetUITableString(Type_UIText.HEARTSEND_TITLE_01);
                    break;
                case "HeartGiftFriendDescLabel":
                    UILabelList[i].text = Global.GetUITableString(Type_UIText.HEARTSEND_TEXT_01);
                    break;
                case "CurrentPageLabel":
                    CurrentPageLabel = UILabelList[i];
                    break;
            }
        }

        // Assumes a child named CurrentPageLabel exists, since UpdateCurrentPage writes to it
        // whenever the centered page changes.
        CurrentPageLabel.text = string.Empty;

        // Page tracking reads centeredObject from the UICenterOnChild on the list box's
        // ScrollGrid.
        CenterOnChildScript = HeartGiftFriendListListBox.ScrollGrid.GetComponent<UICenterOnChild>();
    }

	//=========================================================================================
	public void OnClose()
    {
        NGUITools.SetActive(this.gameObject, false);
	}

    //=========================================================================================
    public void OnLeftButton()
    {
        CurrentPageObject = CenterOnChildScript.centeredObject;
        if (CurrentPageObject != null)
        {
            UHeartGiftFriendListPageItem item = CurrentPageObject.GetComponent<UHeartGiftFriendListPageItem>();
            // At page 0 no move happens, but the view is still re-centered and the indicator is
            // checked again.
            if (item != null && item.CurrentPageData.PageIndex > 0)
            {
                HeartGiftFriendListListBox.ChangeItemPosition(item.CurrentPageData.PageIndex - 1, Global.PlayerInfo.GetFriendPageCount());
            }

            // CurrentPageObject now holds the old centered page, so UpdateCurrentPage rebuilds
            // right away only if Recenter already changed centeredObject; otherwise a later Update
            // catches the change.
            CenterOnChildScript.Recenter();
            UpdateCurrentPage();
        }
    }

    //=========================================================================================
    public void OnRightButton()
    {
        CurrentPageObject = CenterOnChildScript.centeredObject;
        if (CurrentPageObject != null)
        {
            UHeartGiftFriendListPageItem item = CurrentPageObject.GetComponent<UHeartGiftFriendListPageItem>();
            // Moves right only while PageIndex is below count - 1: with 3 pages, index 2 stays
            // put.
            if (item != null && item.CurrentPageData.PageIndex < (Global.PlayerInfo.GetFriendPageCount() - 1))
            {
                HeartGiftFriendListListBox.ChangeItemPosition(item.CurrentPageData.PageIndex + 1, Global.PlayerInfo.GetFriendPageCount());
            }

            CenterOnChildScript.Recenter();
            UpdateCurrentPage();
        }
    }

    //=========================================================================================
    private void SetPageButton()
    {
        CurrentPageObject = CenterOnChildScript.centeredObject;
        // If no page is centered, the arrows keep whatever visibility they already had.
        if (CurrentPageObject != null)
        {
            UHeartGiftFriendListPageItem item = CurrentPageObject.GetComponent<UHeartGiftFriendListPageItem>();
            if (item != null && item.CurrentPageData != null)
            {
                // 최초 페이지일때.
                if (item.CurrentPageData.PageIndex == 0)
                {
                    NGUITools.SetActive(LeftButtonObject, false);
                }
                else
                {
                    NGUITools.SetActive(LeftButtonObject, true);
                }

                // 마지막 페이지일때.
                if (item.CurrentPageData.PageIndex == (Global.PlayerInfo.GetFriendPageCount() - 1))
                {
                    NGUITools.SetActive(RightButtonObject, false);
                }
                else
                {
                    NGUITools.SetActive(RightButtonObject, true);
                }
            }
            else
            {
                // 버튼 모두 off.
                NGUITools.SetActive(LeftButtonObject, false);
                NGUITools.SetActive(RightButtonObject, false);
            }
        }
    }
}
