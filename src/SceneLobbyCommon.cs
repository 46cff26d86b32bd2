/*
 * Runs the lobby's shared overlay panels: it caches each panel's script, refreshes the top info
 * bar and shows maintenance and event notices one at a time. Awake calls Init so the scripts are
 * cached before Start, which begins the notice walk unless the player is returning from a game.
 * The walk keeps its place in CurrentNoticeMessage. Each Show*Popup method advances it, then
 * either opens the text panel and stops or calls ShowNoticePopup again for the next entry. Server
 * replies for check-in and invitations open their own panels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Network;
using Protocol;

public class SceneLobbyCommon : BaseScene
{
    public GameObject NoticeTextPanel;
    public GameObject TopInfoPanel;

    public GameObject NoticeAttendanceCardEvent;

    public GameObject NoticeEventInvitePanel;
    public GameObject NoticeEventPanel;
    public GameObject CouponEventPanel;

    public UTopInfo TopInfoScript { get; protected set; }
    public UNoticeAttendanceCardEvent NoticeAttendanceCardEventScript { get; protected set; }
    public UNoticeEventInvite NoticeEventInviteScript { get; protected set; }
    public UNoticeText NoticeTextScript { get; protected set; }
    public UNoticeEvent NoticeEventScript { get; protected set; }
    public UCouponEvent CouponEventScript { get; protected set; }

    /// <summary>
    /// Index of the next notice to examine; it is never reset, so a notice passed over stays passed
    /// over for this component's lifetime.
    /// </summary>
    private int CurrentNoticeMessage = 0;

    private SceneLobby SceneLobbyScript = null;

    // Use this for initialization
    void Awake()
    {
        Init();
    }

    void Start()
    {
        PopupManager.Get.PopupEventEnd();

        // Returning from a game skips notices; rewards are then set up unless the first game
        // tutorial is running, and only when the lobby scene can be found.
        if (GameFrameManager.Get.GetPrevIndex() != eFrame.FRAME_GAME)
        {
            ShowNoticePopup();
        }
        else
        {
            if (Global.FirstGameTutorial == true)
            {
            }
            else
            {
                SceneLobby lobby = Global.GetLobbyScene();
                if (lobby != null)
                {
                    Global.InitRewardUI(lobby.RewardPanel);
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// A property stays null when its panel is unassigned, so callers test the property, not the
    /// panel.
    /// </summary>
    private void Init()
    {
        if (TopInfoPanel != null)
        {
            TopInfoScript = TopInfoPanel.GetComponent<UTopInfo>();
        }

        if (NoticeAttendanceCardEvent != null)
        {
            NoticeAttendanceCardEventScript = NoticeAttendanceCardEvent.GetComponent<UNoticeAttendanceCardEvent>();
        }

        if (NoticeTextPanel != null)
        {
            NoticeTextScript = NoticeTextPanel.GetComponent<UNoticeText>();
        }

        if (NoticeEventInvitePanel != null)
        {
            NoticeEventInviteScript = NoticeEventInvitePanel.GetComponent<UNoticeEventInvite>();
        }

        if (NoticeEventPanel != null)
        {
            NoticeEventScript = NoticeEventPanel.GetComponent<UNoticeEvent>();
        }

        if(CouponEventPanel != null)
        {
            CouponEventScript = CouponEventPanel.GetComponent<UCouponEvent>();
        }

        SceneLobbyScript = Global.GetLobbyScene();
    }

    // 상단정보를 갱신한다
    public void UpdateTopInfo()
    {
        if (TopInfoScript != null)
        {
            TopInfoScript.UpdateInfo();
        }
    }

    public void UpdateTopEventCheck()
    {
        if (TopInfoScript != null)
        {
            TopInfoScript.EventCheck();
        }
    }

    public void UpdateEventStore()
    {
    }

    /// <summary>
    /// Clearing first keeps at most one entry: the store row with id 52, added only when a store
    /// list exists. The lobby's beginner store view is then reloaded.
    /// </summary>
    public void UpdateBeginerSetStore()
    {
        Global.PlayerInfo.BeginerSetStoreDataList.Clear();
        if (Global.PlayerInfo.StoreList != null)
        {
            DBC_Store_List Temp = DBC_Store_List.GetById(52);
            Global.PlayerInfo.BeginerSetStoreDataList.Add(Temp);
        }

        if (SceneLobbyScript != null)
        {
            if(SceneLobbyScript.BeginerSetStoreScript != null)
            {
                SceneLobbyScript.BeginerSetStoreScript.SetInfo();
            }
        }
    }

    public void ShowNoticePopup()
    {
        if (Global.PlayerInfo.Notices != null && Global.PlayerInfo.Notices.Count > 0 && Global.PlayerInfo.Notices.Count > CurrentNoticeMessage)
        {
            // Only maintenance and event notices belong here; other types are skipped by advancing
            // the index and recursing once per skipped entry.
            if (Global.PlayerInfo.Notices[CurrentNoticeMessage].Type == Type_Notice.Maintenance
                || Global.PlayerInfo.Notices[CurrentNoticeMessage].Type == Type_Notice.Event)
            {
                NoticeInfo Info = Global.PlayerInfo.Notices[CurrentNoticeMessage];
                Debug.Log(Info.Message);
                // A Show value outside these three cases neither shows nor advances, so the walk
                // halts on that notice.
                switch (Info.Show)
                {
                    case Type_NoticeShow.EveryTime:
                        {
                            ShowEveryTimePopup(Info);
                        }
                        break;
                    case Type_NoticeShow.OnceADay:
                        {
                            ShowOnceADayPopup(Info);
                        }
                        break;
                    case Type_NoticeShow.OnlyOne:
                        {
                            ShowOnlyOnePopup(Info);
                        }
                        break;
                }
            }
            else
            {
                CurrentNoticeMessage++;
                ShowNoticePopup();
            }
        }
        else
        {
            if (GameDataSerializeManager.GetIntUserID("TutorialStateStep", 0) < 2)
            {
                // 튜토리얼 미완료
            }
        }
    }

    /// <summary>
    /// Advancing first lets the next ShowNoticePopup call resume after this notice; without the
    /// panel or its UNoticeText, the method falls through to the next notice.
    /// </summary>
    public void ShowEveryTimePopup(NoticeInfo Info)
    {
        CurrentNoticeMessage++;
        if (NoticeTextPanel != null)
        {
            Global.SetUIActive(NoticeTextPanel, true);
            UNoticeText contentNoticeText = NoticeTextPanel.GetComponent<UNoticeText>();
            if (contentNoticeText != null)
            {
                contentNoticeText.ShowPopup(Info);
                return;
            }
        }

        ShowNoticePopup();
    }

    /// <summary>
    /// Shows at most once a day inside the date window: at once when no NoticeTextPopup entry
    /// exists for the ID, otherwise only after a whole day has passed since the saved time.
    /// </summary>
    public void ShowOnceADayPopup(NoticeInfo Info)
    {
        CurrentNoticeMessage++;
        if (IsSpanDay(Info) == true)
        {
            if (GameDataSerializeManager.HasKeyUserID("NoticeTextPopup" + Info.ID) == false)
            {
                if (NoticeTextPanel != null)
                {
                    Global.SetUIActive(NoticeTextPanel, true);
                    UNoticeText contentNoticeText = NoticeTextPanel.GetComponent<UNoticeText>();
                    if (contentNoticeText != null)
                    {
                        contentNoticeText.ShowPopup(Info);
                        return;
                    }
                }
            }
            else
            {
                DateTime currentDateTime = DateTime.Now;
                string strDate = GameDataSerializeManager.GetStringUserID("NoticeTextPopup" + Info.ID, string.Empty);
                DateTime date = DateTime.Parse(strDate);

                TimeSpan SpanDay = currentDateTime - date;
                // Days counts whole days: a time saved at 10:00 yesterday and checked at 09:00
                // today is 23 hours, Days 0, so nothing shows until 10:00.
                if (SpanDay.Days > 0)
                {
                    if (NoticeTextPanel != null)
                    {
                        Global.SetUIActive(NoticeTextPanel, true);
                        UNoticeText contentNoticeText = NoticeTextPanel.GetComponent<UNoticeText>();
                        if (contentNoticeText != null)
                        {
                            contentNoticeText.ShowPopup(Info);
                            return;
                        }
                    }
                }
            }
        }

        ShowNoticePopup();
    }

    /// <summary>
    /// Same as the once-a-day rule but without expiry: while an entry exists for the ID, the notice
    /// stays hidden.
    /// </summary>
    public void ShowOnlyOnePopup(NoticeInfo Info)
    {
        CurrentNoticeMessage++;
        if (IsSpanDay(Info) == true)
        {
            if (GameDataSerializeManager.HasKeyUserID("NoticeTextPopup" + Info.ID) == false)
            {
                if (NoticeTextPanel != null)
                {
                    Global.SetUIActive(NoticeTextPanel, true);
                    UNoticeText contentNoticeText = NoticeTextPanel.GetComponent<UNoticeText>();
                    if (contentNoticeText != null)
                    {
                        contentNoticeText.ShowPopup(Info);
                        return;
                    }
                }
            }
        }

        ShowNoticePopup();
    }

    /// <summary>
    /// Compares calendar dates only, since formatting with the short date pattern and parsing back
    /// drops the time of day. Returns true on the start date, or after it and before the end date:
    /// for a window from the 3rd to the 5th, the 3rd and 4th pass and the 5th fails.
    /// </summary>
    private bool IsSpanDay(NoticeInfo Info)
    {
        string CurrentDateTime = string.Format("{0:d}", DateTime.Now);
        string StartDateTime = string.Format("{0:d}", Info.StartTime);
        string EndDateTime = string.Format("{0:d}", Info.EndTime);

        DateTime CurrentDate = DateTime.Parse(CurrentDateTime);
        DateTime StartDate = DateTime.Parse(StartDateTime);
        DateTime EndDate = DateTime.Parse(EndDateTime);

        if (StartDate.CompareTo(CurrentDate) == 0)
        {
            return true;
        }
        else if (CurrentDate.CompareTo(StartDate) == 1
            && EndDate.CompareTo(CurrentDate) == 1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The panel opens even when its script is missing; the check-in data is passed only when the
    /// script exists.
    /// </summary>
    public void ServerResultCheckIn(RES_CheckIn res_checkin)
    {
        Global.SetUIActive(NoticeAttendanceCardEvent, true);
        if (NoticeAttendanceCardEventScript != null)
        {
            NoticeAttendanceCardEventScript.SetInfo(res_checkin.CheckInResult, res_checkin.CheckInKeep);
        }
    }

    /// <summary>
    /// Only the first reward row whose Invitation_Count equals the server's count opens and fills
    /// the invite panel and sends the message-count request; with no match, nothing happens.
    /// </summary>
    public void ServerResultInvite(RES_Invite res_invite)
    {
        List<DBC_Invitation_Reward> Temp = DBC_Invitation_Reward.Select();
        foreach (DBC_Invitation_Reward Data in Temp)
        {
            if (Data.Invitation_Count == res_invite.InviteCount)
            {
                Global.SetUIActive(NoticeEventInvitePanel, true);
                if (NoticeEventInviteScript != null)
                {
                    NoticeEventInviteScript.SetInfo(Data, res_invite.InviteCount);
                }

                GameNetSendWrapperManager.Get.SendMessageCount();
                break;
            }
        }
    }

    public void OpenCouponEvent()
    {
        Global.SetUIActive(CouponEventPanel, true);
    }
}
