/*
 * Drives a paged panel of invited friends. It fills its label texts once and shows either the
 * invite-event group or the no-event group. Page rendering is handed to FriendInviteListBox, which
 * calls OnUpdateList back with a page index and a page object. Each frame the list box updates,
 * and UpdateCurrentPage watches the UICenterOnChild on the scroll grid; when the centered page
 * changes it rebuilds a dot indicator and toggles the arrow buttons. The arrow handlers move one
 * page with ChangeItemPosition and then recenter. Init must run before any of this, because it
 * caches the labels and the centering script that the other methods read.
 */
using UnityEngine;

public class UFriendInviteList : MonoBehaviour
{
    public UFriendInviteListBox			FriendInviteListBox;
    
    public GameObject LeftButtonObject = null;
    public GameObject RightButtonObject = null;
    
    public GameObject InviteEvent   = null;
    public GameObject InviteNoEvent = null;

    /// <summary>
    /// Centered page seen on the last check. UpdateCurrentPage compares against it so the indicator
    /// is rebuilt only when centering moves to a different object.
    /// </summary>
    GameObject CurrentPageObject;
    UICenterOnChild CenterOnChildScript;
    UILabel CurrentPageLabel;
    UILabel InviteCountLabel;

    void Awake()
    {
        // Init runs first because it caches CurrentPageLabel and CenterOnChildScript, which
        // UpdateCurrentPage dereferences every frame. The list box then receives OnUpdateList as
        // the callback that fills each page object.
        Init();
        FriendInviteListBox.Init(OnUpdateList);
    }
    void Start()
    {
        // Scrolls the list to page 0, with the current page count passed as the upper bound.
        FriendInviteListBox.ChangeItemPosition(0, Global.PlayerInfo.GetInviteFriendPageCount());        
    }
    void OnEnable()
    {
        // Re-runs OnUpdateList with forceUpdate set on every page object already drawn. Pages
        // whose data reference did not change are still redrawn whenever the panel is shown again.
        FriendInviteListBox.GetGridHelper().RefreshAll();
    }

    void Update()
    {
        FriendInviteListBox.Update();
        UpdateCurrentPage();
    }

    /// <summary>
    /// Returns false when PlayerInfo has no page for the index or the object lacks a page
    /// component. Otherwise it pushes the page data into the object and returns true.
    /// </summary>
    bool OnUpdateList(int index, GameObject itemObject, bool forceUpdate)
    {
        InviteFriendPageInfo data = Global.PlayerInfo.GetInviteFriendPageData(index);
        if (data == null)
        {
            return false;
        }

        UFriendInviteListPageItem script = itemObject.GetComponent<UFriendInviteListPageItem>();
        if (script == null)
        {
            return false;
        }

        script.ChangeInfo(data, forceUpdate);            
        return true;
    }

    void UpdateCurrentPage()
    {
        // centeredObject is compared by reference. A null centered object also counts as a change:
        // it clears the indicator but leaves the arrow buttons as they were.
        if (CurrentPageObject != CenterOnChildScript.centeredObject)
        {
            CurrentPageLabel.text = string.Empty;
            CurrentPageObject = CenterOnChildScript.centeredObject;
            if (CurrentPageObject != null)
            {
                UFriendInviteListPageItem script = CurrentPageObject.GetComponent<UFriendInviteListPageItem>();

                if (script != null)
                {
                    if (script.CurrentPageData != null)
                    {
                        // Builds one character per page, filled at the centered page's PageIndex;
                        // with 4 pages and PageIndex 2 the label reads ○○●○. The page count is
                        // fetched again on every pass of the loop.
                        for (int i = 0; i < Global.PlayerInfo.GetInviteFriendPageCount(); ++i)
                        {
                            if (i == script.CurrentPageData.PageIndex )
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
                // Runs whenever a centered object exists, even one without page data;
                // SetPageButton then hides both arrows.
                SetPageButton();
            }            
        }
    }
    
    void Init()
    {
        // The true argument includes inactive children, so labels under whichever event group is
        // hidden are found too. Labels are matched by GameObject name, and names not listed here
        // are left untouched.
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i)
        {
            switch (labels[i].name)
            {
                case "InviteDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.INVITE_TEXT_01);
                    break;
                case "InviteFriendListTitleLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.INVITE_TITLE_01);
                    break;
                case "InviteFriendListTitleLabelDesc":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_182);
                    break;

                case "InviteFriendListTitleNoEventLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_183);
                    break;
                    
                case "FriendInviteListDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_184);
                    break;
                case "InviteCountLabel_01":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_154);
                    break;
                case "InviteCountLabel_05":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_155);
                    break;
                case "InviteCountLabel_10":
                    labels[i].text = Global.GetUITableString(Type_UIText.INVITE_TEXT_08);
                    break;
                case "InviteCountLabel_20":
                    labels[i].text = Global.GetUITableString(Type_UIText.INVITE_TEXT_09);
                    break;
                case "InviteCountLabel_30":
                    labels[i].text = Global.GetUITableString(Type_UIText.INVITE_TEXT_10);
                    break;
                case "InviteCountLabel_40":
                    labels[i].text = Global.GetUITableString(Type_UIText.INVITE_TEXT_11);
                    break;
                case "ItemNameLabel_01":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_156);
                    break;
                case "ItemNameLabel_05":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_157);
                    break;
                case "ItemNameLabel_10":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_158);
                    break;
                case "ItemNameLabel_20":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_159);
                    break;
                case "ItemNameLabel_30":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_160);
                    break;
                case "ItemNameLabel_40":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_161);
                    break;
                                    
            
                // These two labels are cached rather than filled: SetInfo writes the invite count
                // and UpdateCurrentPage writes the page dots.
                case "InviteCountLabel":
                    InviteCountLabel = labels[i];
                    break;

                case "CurrentPageLabel":
                    CurrentPageLabel = labels[i];
                    break;
            }
        }

        CurrentPageLabel.text = string.Empty;

        // The centering script sits on the list box's scroll grid, and every page-tracking method
        // reads centeredObject from it.
        CenterOnChildScript = FriendInviteListBox.ScrollGrid.GetComponent<UICenterOnChild>();

        // Exactly one of the two groups ends up active, chosen by Global.InviteEnable.
        if (Global.InviteEnable)
        {
            NGUITools.SetActive(InviteEvent, true);
            NGUITools.SetActive(InviteNoEvent, false);
        }
        else
        {
            NGUITools.SetActive(InviteEvent, false);
            NGUITools.SetActive(InviteNoEvent, true);         
        }
    }

    public void SetInfo(int inviteCount)
    {
        // The count appears wherever the table string has its {0} placeholder.
        Global.UISetLabelText(InviteCountLabel, string.Format(Global.GetUITableString(Type_UIText.INVITE_TEXT_07), inviteCount));        
    }

    public void OnClose()
    {
        // Hides the whole panel; OnEnable refreshes the drawn pages when it is shown again.
        NGUITools.SetActive(gameObject, false);
    }

    public void OnLeftButton()
    {
        // Overwriting CurrentPageObject here means the UpdateCurrentPage call below rebuilds the
        // dots only if Recenter has moved centering to a different object.
        CurrentPageObject = CenterOnChildScript.centeredObject;
        if (CurrentPageObject != null)
        {
            UFriendInviteListPageItem script = CurrentPageObject.GetComponent<UFriendInviteListPageItem>();

            if (script != null)
            {
                // Steps back only when not already on page 0; on the first page a click just
                // recenters the current page.
                if (script.CurrentPageData.PageIndex > 0)
                    FriendInviteListBox.ChangeItemPosition(script.CurrentPageData.PageIndex - 1, Global.PlayerInfo.GetInviteFriendPageCount());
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
            UFriendInviteListPageItem script = CurrentPageObject.GetComponent<UFriendInviteListPageItem>();

            if (script != null)
            {
                // Steps forward only while below the last index, count minus one; with 3 pages, a
                // click on page 2 does not move.
                if (script.CurrentPageData.PageIndex < Global.PlayerInfo.GetInviteFriendPageCount() - 1)
                    FriendInviteListBox.ChangeItemPosition(script.CurrentPageData.PageIndex + 1, Global.PlayerInfo.GetInviteFriendPageCount());
            }
            CenterOnChildScript.Recenter();
            UpdateCurrentPage();
        }
    }

    /// <summary>
    /// Hides the left arrow on page 0 and the right arrow on the last page; with a single page both
    /// conditions hold at index 0, so both arrows hide. If the centered object has no page
    /// component or no data, both arrows are hidden. A null centered object leaves them unchanged.
    /// </summary>
    void SetPageButton()
    {
        CurrentPageObject = CenterOnChildScript.centeredObject;
        if (CurrentPageObject != null)
        {
            UFriendInviteListPageItem script = CurrentPageObject.GetComponent<UFriendInviteListPageItem>();

            if (script != null && script.CurrentPageData != null)
            {
                if (script.CurrentPageData.PageIndex == 0)
                    NGUITools.SetActive(LeftButtonObject, false);
                else
                    NGUITools.SetActive(LeftButtonObject, true);

                if (script.CurrentPageData.PageIndex == Global.PlayerInfo.GetInviteFriendPageCount() - 1)
                    NGUITools.SetActive(RightButtonObject, false);
                else
                    NGUITools.SetActive(RightButtonObject, true);
            }     
            else
            {
                NGUITools.SetActive(LeftButtonObject, false);
                NGUITools.SetActive(RightButtonObject, false);          
            }
        }
    }
}
