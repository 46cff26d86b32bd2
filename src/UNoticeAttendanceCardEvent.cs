/*
 * Attendance card popup. The player picks one of two cards, the chosen card is highlighted, and
 * one second later this popup hides and the lobby's result popup opens with the check-in values
 * stored by SetInfo. ButtonActive lets only the first pick start the timer. SetInfo has to be
 * called before the pick, or zeros are passed to the result popup.
 */
using UnityEngine;

public class UNoticeAttendanceCardEvent : UNoticePopup
{
    public GameObject FirstCardButtonScaleSpriteObject;
    public GameObject SecondCardButtonScaleSpriteObject;
    public GameObject StampObject;

    private UILabel DayLabel;
    private UILabel ResultDescLabel;

    private int CheckInResult = 0;
    private int CheckInKeep = 0;

    /// <summary>
    /// Cleared on the first pick, so later clicks on either card are ignored.
    /// </summary>
    private bool ButtonActive = true;

    void Awake()
    {
        Init();
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public override bool IsShowNotice()
    {
        // This notice always reports itself as ready to show.
        return true;
    }

    void Init()
    {
        UILabel[] labelArray = gameObject.GetComponentsInChildren<UILabel>(true);
        foreach (UILabel label in labelArray)
        {
            switch (label.name)
            {
                case "AttendanceCardTitleLabel":
                    label.text = Global.GetUITableString(Type_UIText.ATTENDANCE_TITLE_01);
                    break;

                case "ResultDescLabel":
                    ResultDescLabel = label;
                    break;

                case "DayLabel":
                    DayLabel = label;
                    break;
            }
        }

        // Both highlights start hidden until a card is picked.
        NGUITools.SetActive(FirstCardButtonScaleSpriteObject, false);
        NGUITools.SetActive(SecondCardButtonScaleSpriteObject, false);
    }

    public void OnFirstCard()
    {
        if(ButtonActive)
        {
            NGUITools.SetActive(FirstCardButtonScaleSpriteObject, true);
            NGUITools.SetActive(SecondCardButtonScaleSpriteObject, false);

            // Invoke finds the method by name, so renaming AttendanceCardEvent breaks this delayed
            // call.
            Invoke("AttendanceCardEvent", 1.0f);
            ButtonActive = false;
        }
    }

    public void OnSecondCard()
    {
        if(ButtonActive)
        {
            NGUITools.SetActive(FirstCardButtonScaleSpriteObject, false);
            NGUITools.SetActive(SecondCardButtonScaleSpriteObject, true);

            Invoke("AttendanceCardEvent", 1.0f);
            ButtonActive = false;
        }
    }

    public void SetInfo(int checkInResult, int checkInKeep)
    {
        CheckInResult = checkInResult;
        CheckInKeep = checkInKeep;

        // The kept count is written into the player's data as well as stored here.
        Global.PlayerInfo.UserInfoData.CheckInKeep = checkInKeep;

        // checkInKeep doubles as the row id in the daily-present table. A missing row leaves the
        // description unchanged.
        DBC_Daily_Present checkInData = DBC_Daily_Present.GetById(checkInKeep);
        if(checkInData != null)
        {
            Global.UISetLabelText(ResultDescLabel, checkInData.Script);
        }

        // A positive count shows the stamp along with the count; zero or a negative count hides
        // it.
        if (Global.PlayerInfo.UserInfoData.CheckInKeep > 0)
        {
            NGUITools.SetActive(StampObject, true);
            Global.UISetLabelText(DayLabel, Global.PlayerInfo.UserInfoData.CheckInKeep.ToString());
        }
        else
        {
            NGUITools.SetActive(StampObject, false);
        }
    }

    void AttendanceCardEvent()
    {
        // The popup hides first, then the values from SetInfo are passed on. The highlights are
        // reset so the popup starts clean the next time it opens.
        NGUITools.SetActive(base.gameObject, false);

        SceneLobby LobbyScene = Global.GetLobbyScene();
        if(LobbyScene != null)
        {
            NGUITools.SetActive(LobbyScene.NoticeAttendanceCardEventResult, true);
            LobbyScene.NoticeAttendanceCardEventResultScript.SetInfo(CheckInResult, CheckInKeep);
        }

        NGUITools.SetActive(FirstCardButtonScaleSpriteObject, false);
        NGUITools.SetActive(SecondCardButtonScaleSpriteObject, false);
    }
}
