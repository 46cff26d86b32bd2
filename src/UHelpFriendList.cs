/*
 * Drives a paged friend-help popup. Each page is a UHelpFriendListPageItem placed in a virtual
 * horizontal list, and UICenterOnChild decides which page is current. Awake wires OnUpdateList
 * into the list box so the grid helper can ask it to fill any page index, and Start jumps to page
 * 0. Every Update advances the list and, when the centered page object changes, rebuilds the
 * page-dot label and the arrow buttons. The arrow handlers move one page and then refresh the
 * indicator at once.
 */
using UnityEngine;

public class UHelpFriendList : MonoBehaviour
{
    public UHelpFriendListListBox HelpFriendListListBox;
    public GameObject LeftButtonObject;
    public GameObject RightButtonObject;

    /// <summary>
    /// The last centered page seen; UpdateCurrentPage compares against it so the indicator is
    /// rebuilt only when the centered object changes.
    /// </summary>
    private GameObject CurrentPageObject;
    private UICenterOnChild CenterOnChildScript;

    private UILabel CurrentPageLabel;

    // Use this for initialization
    void Awake()
    {
        // Init runs first because it caches the CenterOnChild component and the page label that
        // Update uses.
        Init();

        HelpFriendListListBox.Init(OnUpdateList);
    }

    // Use this for initialization
    void Start()
    {
        // Runs after Awake has set up the grid helper, moving the view to the first page.
        HelpFriendListListBox.ChangeItemPosition(0, Global.PlayerInfo.GetFriendPageCount());
    }

    /// <summary>
    /// Repaints the pages already drawn with forceUpdate true, so friend data changed while the
    /// popup was hidden shows up.
    /// </summary>
    void OnEnable()
    {
        HelpFriendListListBox.GetGridHelper().RefreshAll();
    }

    // Update is called once per frame
    void Update()
    {
        HelpFriendListListBox.Update();

        UpdateCurrentPage();
    }


    /// <summary>
    /// Returns false for a page index with no data or for an object without the page component,
    /// which makes the grid helper free that object; this keeps indices past the last page undrawn.
    /// </summary>
    bool OnUpdateList(int index, GameObject itemObject, bool forceUpdate)
    {
        FriendPageInfo Data = Global.PlayerInfo.GetFriendPageData(index);

        if (Data == null)
        {
            return false;
        }

        UHelpFriendListPageItem Item = itemObject.GetComponent<UHelpFriendListPageItem>();

        if (Item == null)
        {
            return false;
        }

        Item.ChangeInfo(Data, forceUpdate);
        return true;
    }

    /// <summary>
    /// Builds one dot per page and fills the one for the centered page, so 4 pages with page 1
    /// centered gives ○●○○.
    /// </summary>
    private void UpdateCurrentPage()
    {
        if (CurrentPageObject != CenterOnChildScript.centeredObject)
        {
            CurrentPageLabel.text = string.Empty;
            CurrentPageObject = CenterOnChildScript.centeredObject;
            if (CurrentPageObject != null)
            {
                UHelpFriendListPageItem Item = CurrentPageObject.GetComponent<UHelpFriendListPageItem>();
                if (Item != null && Item.CurrentPageData != null)
                {
                    for (int i = 0; i < Global.PlayerInfo.GetFriendPageCount(); i++)
                    {
                        if (i == Item.CurrentPageData.PageIndex)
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
            // Runs on every change of the centered object, including a change to none.
            SetPageButton();
        }

    }

    private void Init()
    {
        UILabel[] LabelArray = this.GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < LabelArray.Length; i++)
        {
            switch (LabelArray[i].name)
            {
                case "HelpFriendTitleLabel":
                    LabelArray[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_20);
                    break;
                case "HelpFriendDescLabel":
                    LabelArray[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_22);
                    break;
                case "CurrentPageLabel":
                    CurrentPageLabel = LabelArray[i];
                    break;
            }
        }
        CurrentPageLabel.text = string.Empty;
        // The same UICenterOnChild the grid helper uses, because both are taken from the list
        // box's grid object.
        CenterOnChildScript = HelpFriendListListBox.ScrollGrid.GetComponent<UICenterOnChild>();
    }

    public void OnClose()
    {
        NGUITools.SetActive(this.gameObject, false);
    }

    /// <summary>
    /// Moves back only when the centered page index is above 0. The recenter and the indicator
    /// refresh run even when no move is made.
    /// </summary>
    public void OnLeftButton()
    {
        CurrentPageObject = CenterOnChildScript.centeredObject;
        if (CurrentPageObject != null)
        {
            UHelpFriendListPageItem Item = CurrentPageObject.GetComponent<UHelpFriendListPageItem>();
            if (Item != null)
            {
                if (Item.CurrentPageData.PageIndex > 0)
                {
                    HelpFriendListListBox.ChangeItemPosition(Item.CurrentPageData.PageIndex - 1, Global.PlayerInfo.GetFriendPageCount());
                }
            }
            CenterOnChildScript.Recenter();
            UpdateCurrentPage();
        }
    }

    public void OnRightButton()
    {
        CurrentPageObject = CenterOnChildScript.centeredObject;
        if (CurrentPageObject != null)
        {
            UHelpFriendListPageItem Item = CurrentPageObject.GetComponent<UHelpFriendListPageItem>();
            if (Item != null)
            {
                // The last page is count minus one, so with 3 pages the right arrow stops at index
                // 2.
                if (Item.CurrentPageData.PageIndex < Global.PlayerInfo.GetFriendPageCount() - 1)
                {
                    HelpFriendListListBox.ChangeItemPosition(Item.CurrentPageData.PageIndex + 1, Global.PlayerInfo.GetFriendPageCount());
                }
            }
            CenterOnChildScript.Recenter();
            UpdateCurrentPage();
        }
    }

    /// <summary>
    /// Hides the left arrow on the first page and the right arrow on the last, so both are hidden
    /// with a single page. A centered object without page data hides both arrows, while no centered
    /// object leaves them as they were.
    /// </summary>
    private void SetPageButton()
    {
        CurrentPageObject = CenterOnChildScript.centeredObject;
        if (CurrentPageObject != null)
        {
            UHelpFriendListPageItem Item = CurrentPageObject.GetComponent<UHelpFriendListPageItem>();
            if (Item != null && Item.CurrentPageData != null)
            {
                // 처음 화면이라면 
                if (Item.CurrentPageData.PageIndex == 0)
                {
                    NGUITools.SetActive(LeftButtonObject, false);
                }
                else
                {
                    NGUITools.SetActive(LeftButtonObject, true);
                }

                if (Item.CurrentPageData.PageIndex == Global.PlayerInfo.GetFriendPageCount() - 1)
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
                NGUITools.SetActive(LeftButtonObject, false);
                NGUITools.SetActive(RightButtonObject, false);

            }
        }
    }
}
