/*
 * Shows web-link notices before the lobby, then loads the lobby frame. Awake loads the local
 * design tables, sets frame and screen options and hides the web notice panel. OnEnable then walks
 * Global.PlayerInfo.Notices from CurrentNoticeMessage, handing each WebUrl entry to a Show*Popup
 * method by its repeat rule. Each of those advances the index, then either opens the panel with a
 * web view and stops or calls ShowNoticePopup for the next entry.
 */
using System;
using UnityEngine;

using Protocol;

public class ScenePromote : MonoBehaviour
{
    public GameObject WebNoticePanel;
    private WebNotification WebNoticeScript;

    private int CurrentNoticeMessage = 0;

    // Use this for initialization
    void Awake()
    {
        Global.InitLocalDesignTable();

        // Set Fps General
        QualitySettings.vSyncCount = 0;
        // Turning off vSync lets targetFrameRate cap rendering at 40 frames per second.
        Application.targetFrameRate = 40;
        Init();

        Global.InitResolution();

        // -2 is SleepTimeout.SystemSetting, which leaves screen dimming to the device setting.
        Screen.sleepTimeout = -2;
    }

    void Start()
    {
    }

    /// <summary>
    /// Unity runs OnEnable after Awake, so Init has hidden the panel before the walk may show it;
    /// each re-enable resumes at the stored index.
    /// </summary>
    private void OnEnable()
    {
        ShowNoticePopup();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnGameQuitResult(bool result)
    {
        if (result)
        {
            GameQuit.Get.Quit();
        }
    }

    private void Init()
    {
        if (WebNoticePanel != null)
        {
            WebNoticeScript = WebNoticePanel.GetComponent<WebNotification>();
        }

        NGUITools.SetActive(WebNoticePanel, false);
    }

    public void ShowNoticePopup()
    {
        if (Global.PlayerInfo.Notices != null && Global.PlayerInfo.Notices.Count > 0 && Global.PlayerInfo.Notices.Count > CurrentNoticeMessage)
        {
            // Notices that are not WebUrl are skipped by advancing and recursing.
            if (Global.PlayerInfo.Notices[CurrentNoticeMessage].Type == Type_Notice.WebUrl)
            {
                NoticeInfo Info = Global.PlayerInfo.Notices[CurrentNoticeMessage];
                // A Show value outside these cases neither shows nor advances, so the walk halts
                // and the lobby is not loaded.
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
            // Reached once every notice has been examined or there are none; this is the only
            // place this component moves on to the lobby.
            GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOBBY,eScene.SCENE_LOAD);
        }
    }

    public void ShowEveryTimePopup(NoticeInfo Info)
    {
        // Advancing first lets the next ShowNoticePopup call continue past this notice.
        CurrentNoticeMessage++;
        if (WebNoticePanel != null)
        {
            Global.SetUIActive(WebNoticePanel, true);
            WebNotification WebScript = WebNoticePanel.GetComponent<WebNotification>();
            if (WebScript != null)
            {
                WebScript.ShowPopup(Info);
                WebScript.ActivateWebView(Info.Message);
                return;
            }
        }

        ShowNoticePopup();
    }

    /// <summary>
    /// Shows inside the date window when no WebNotice entry exists for the ID, or once a whole day
    /// has passed since the saved time: a time saved 30 hours ago gives Days 1 and shows again.
    /// </summary>
    public void ShowOnceADayPopup(NoticeInfo Info)
    {
        CurrentNoticeMessage++;
        if (IsSpanDay(Info) == true)
        {
            if (GameDataSerializeManager.HasKeyUserID("WebNotice" + Info.ID) == false)
            {
                if (WebNoticePanel != null)
                {
                    Global.SetUIActive(WebNoticePanel, true);
                    WebNotification WebScript = WebNoticePanel.GetComponent<WebNotification>();
                    if (WebScript != null)
                    {
                        WebScript.ShowPopup(Info);
                        WebScript.ActivateWebView(Info.Message);
                        return;
                    }
                }
            }
            else
            {
                DateTime currentDateTime = DateTime.Now;
                string strDate = GameDataSerializeManager.GetStringUserID("WebNotice" + Info.ID, string.Empty);
                DateTime date = DateTime.Parse(strDate);

                TimeSpan SpanDay = currentDateTime - date;
                if (SpanDay.Days > 0)
                {
                    if (WebNoticePanel != null)
                    {
                        Global.SetUIActive(WebNoticePanel, true);
                        WebNotification WebScript = WebNoticePanel.GetComponent<WebNotification>();
                        if (WebScript != null)
                        {
                            WebScript.ShowPopup(Info);
                            WebScript.ActivateWebView(Info.Message);
                            return;
                        }
                    }
                }
            }
        }

        ShowNoticePopup();
    }

    /// <summary>
    /// Shows only inside the date window and while no WebNotice entry exists for the ID.
    /// </summary>
    public void ShowOnlyOnePopup(NoticeInfo Info)
    {
        CurrentNoticeMessage++;
        if (IsSpanDay(Info) == true)
        {
            if (GameDataSerializeManager.HasKeyUserID("WebNotice" + Info.ID) == false)
            {
                if (WebNoticePanel != null)
                {
                    Global.SetUIActive(WebNoticePanel, true);
                    WebNotification WebScript = WebNoticePanel.GetComponent<WebNotification>();
                    if (WebScript != null)
                    {
                        WebScript.ShowPopup(Info);
                        WebScript.ActivateWebView(Info.Message);
                        return;
                    }
                }
            }
        }

        ShowNoticePopup();
    }

    /// <summary>
    /// Compares calendar dates only, since short-date formatting and parsing back drops the time of
    /// day; returns true on the start date, or after it and strictly before the end date.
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
}
