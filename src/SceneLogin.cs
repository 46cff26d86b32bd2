using UnityEngine;
using System;
using System.Collections.Generic;
using Protocol;

#if NETWORK_V2
	using Network;
#else
	using UnityLibrary;
#endif

public class SceneLogin : BaseScene
{
    public GameObject TermsPanel;
    private UTerms TermsScript;

    public GameObject TouchPanel;

    public GameObject NickPanel;

    public GameObject RecommendationNamePanel;

    public GameObject LoginPCPanel;
    public GameObject LoginAndroidPanel;
    public GameObject LoginIOSPanel;

    public GameObject InitStateObject;
    public GameObject LogoPanel;
    public GameObject BGMObject;

    public List<TweenPosition> AniTweenAniList = new List<TweenPosition>();
    public bool DesignTableLoadComplete { get; set; }

    // Use this for initialization
    void Awake()
    {
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 40;
        Screen.sleepTimeout = -1;

        Global.InitLocalDesignTable();
        GameNetSendWrapperManager.Get.SendVersion();

        Global.PlayerInfo.DataClear();

        Init();
        
        Debug.Log("Awake");
        NGUITools.SetActive(InitStateObject, true);

        NGUITools.SetActive(LoginPCPanel, false);
        NGUITools.SetActive(LoginAndroidPanel, false);
        NGUITools.SetActive(LoginIOSPanel, false);
    }

    void Start()
    {
        PlayBGM();
    }

    public void StartGame()
    {
        Debug.Log("StartGame");
        NGUITools.SetActive(InitStateObject, false);

        StartLogin();
    }

    private void PlayBGM()
    {
        if (Global.BGM == true)
        {
            if (BGMObject != null)
            {
                GameObject Temp = NGUITools.AddChild(this.gameObject, BGMObject);
                if (Temp != null)
                {
                    if (Temp.audio != null)
                    {
                        Temp.audio.loop = true;
                        Temp.audio.Play();
                    }
                }
            }
        }
    }

    public void StartLogin()
    {
        Debug.Log("StartLogin");
        if (CheckTerms() == true)
        {
            SetInitLogin();
        }
    }

    public void ReadyLobby()
    {
        Dictionary<string, System.Object> serverInfo = new Dictionary<string, object>();
        serverInfo.Add("收到网络回馈", "收到网络回馈");
        Debug.Log("收到网络回馈");

        NGUITools.SetActive(TouchPanel, true);

        Debug.Log("ReadyLobby");
        NGUITools.SetActive(TermsPanel, false);
        NGUITools.SetActive(NickPanel, false);
        NGUITools.SetActive(RecommendationNamePanel, false);
        NGUITools.SetActive(LoginPCPanel, false);
        NGUITools.SetActive(LoginAndroidPanel, false);
        NGUITools.SetActive(LoginIOSPanel, false);
        NGUITools.SetActive(InitStateObject, false);
        OnTouchSceen();
    }

    public void OnTouchSceen()
    {
        Dictionary<string, System.Object> serverInfo = new Dictionary<string, object>();
        serverInfo.Add("界面转换", "准备切入游戏界面");
        Debug.Log("准备切入游戏界面");

        GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);
    }

    private bool CheckWebLinkNotice()
    {
        if (GameDataSerializeManager.GetBoolUserID("WebLinkNoticeOneDay", false) == true)
        {
            DateTime currentDateTime = DateTime.Now;
            string strDate = GameDataSerializeManager.GetStringUserID("WebLinkNoticeCloseTime", string.Empty);
            DateTime date = DateTime.Parse(strDate);

            TimeSpan SpanDay = currentDateTime - date;

            if (SpanDay.Days > 0)
                return true;
        }
        else
        {
            return true;
        }

        return false;
    }

    private bool CheckNoticePromote()
    {
        if (Global.PlayerInfo.Notices == null)
        {
            return false;
        }

        for (int i = 0; i < Global.PlayerInfo.Notices.Count; i++)
        {
            if (Global.PlayerInfo.Notices[i].Type == Type_Notice.WebUrl)
            {
                NoticeInfo Info = Global.PlayerInfo.Notices[i];
                switch (Info.Show)
                {
                    case Type_NoticeShow.EveryTime:
                        {
                            if (ShowEveryTimePopup(Info) == true)
                            {
                                return true;
                            }
                        }
                        break;
                    case Type_NoticeShow.OnceADay:
                        {
                            if (ShowOnceADayPopup(Info) == true)
                            {
                                return true;
                            }
                        }
                        break;
                    case Type_NoticeShow.OnlyOne:
                        {
                            if (ShowOnlyOnePopup(Info) == true)
                            {
                                return true;
                            }
                        }
                        break;
                }

            }
        }

        return false;
    }

    private bool ShowEveryTimePopup(NoticeInfo Info)
    {
        return true;
    }

    private bool ShowOnceADayPopup(NoticeInfo Info)
    {
        if (IsSpanDay(Info) == true)
        {
            if (GameDataSerializeManager.HasKeyUserID("WebNotice" + Info.ID) == false)
            {
                return true;
            }
            else
            {
                DateTime currentDateTime = DateTime.Now;
                string strDate = GameDataSerializeManager.GetStringUserID("WebNotice" + Info.ID, string.Empty);
                DateTime date = DateTime.Parse(strDate);

                TimeSpan SpanDay = currentDateTime - date;
                if (SpanDay.Days > 0)
                {
                    return true;
                }
            }
        }

        return false;
    }

    private bool ShowOnlyOnePopup(NoticeInfo Info)
    {
        if (IsSpanDay(Info) == true)
        {
            if (GameDataSerializeManager.HasKeyUserID("WebNotice" + Info.ID) == false)
            {
                return true;
            }
        }

        return false;
    }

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
    // Update is called once per frame
    void Update()
    {

    }

    private bool CheckTerms()
    {
        return true;
    }

    private void OnGameQuitResult(bool result)
    {
        if (result)
        {
            GameQuit.Get.Quit();
        }
    }

    public void OnTermsOK()
    {
        if (TermsScript != null)
        {
            if (TermsScript.IsConsent() == false)
            {
                UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.CONTRACT_POPUP_02), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
            }
            else
            {
                GameDataSerializeManager.SetBool("TermsOK", true);
                NGUITools.SetActive(TermsPanel, false);
                SetInitLogin();
            }
        }

    }

    private void Init()
    {
        if (TermsPanel != null)
        {
            TermsScript = TermsPanel.GetComponent<UTerms>();
        }

        for (int i = 0; i < AniTweenAniList.Count; i++)
        {
            if (AniTweenAniList[i] != null)
            {
                AniTweenAniList[i].enabled = false;
            }

        }

        UILabel[] temp = InitStateObject.GetComponentsInChildren<UILabel>();
        for (int i = 0; i < temp.Length; i++)
        {
            switch (temp[i].name)
            {
            case "InitStateLabel":
                temp[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_19);
                break;
            }
        }

        NGUITools.SetActive(TermsPanel, false);
        NGUITools.SetActive(TouchPanel, false);
        NGUITools.SetActive(NickPanel, false);
        NGUITools.SetActive(RecommendationNamePanel, false);
    }

    public void SetInitLogin()
    {
        Debug.Log("SetInitLogin");
        if (TermsScript != null)
        {
            TermsScript.DeactivateWebView();
        }

        CheckLogin();
    }

    public void SetNickName()
    {
        Debug.Log("SetNickName");
        NGUITools.SetActive(TermsPanel, false);
        NGUITools.SetActive(TouchPanel, false);
        NGUITools.SetActive(NickPanel, true);
        NGUITools.SetActive(RecommendationNamePanel, false);
        NGUITools.SetActive(LoginPCPanel, false);
        NGUITools.SetActive(LoginAndroidPanel, false);
        NGUITools.SetActive(LoginIOSPanel, false);
        NGUITools.SetActive(InitStateObject, false);
    }

    public void SetRecommendationName()
    {
        Debug.Log("SetRecommendationName");
        NGUITools.SetActive(TermsPanel, false);
        NGUITools.SetActive(TouchPanel, false);
        NGUITools.SetActive(NickPanel, false);
        NGUITools.SetActive(RecommendationNamePanel, true);
        NGUITools.SetActive(LoginPCPanel, false);
        NGUITools.SetActive(LoginAndroidPanel, false);
        NGUITools.SetActive(LoginIOSPanel, false);
        NGUITools.SetActive(InitStateObject, false);
    }


    public void ActiveLoginAndroid()
    {
        Debug.Log("ActiveLoginAndroid");
        NGUITools.SetActive(LoginPCPanel, false);
        NGUITools.SetActive(LoginAndroidPanel, true);
        NGUITools.SetActive(LoginIOSPanel, false);
        NGUITools.SetActive(InitStateObject, false);
    }

    public void ActiveLoginIOS()
    {
        NGUITools.SetActive(LoginPCPanel, false);
        NGUITools.SetActive(LoginAndroidPanel, false);
        NGUITools.SetActive(LoginIOSPanel, true);
        NGUITools.SetActive(InitStateObject, false);
    }

    public void ActiveLoginPC()
    {
        NGUITools.SetActive(LoginPCPanel, true);
        NGUITools.SetActive(LoginAndroidPanel, false);
        NGUITools.SetActive(LoginIOSPanel, false);
        NGUITools.SetActive(InitStateObject, false);
    }

    public void SuccessNickName(string nickName)
    {
        if (Global.GuestLogin)
        {
            Global.PlayerInfo.UserName = nickName;
        }

        string Message = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_01), nickName);
        UCommonMessageBoxTypeA.Get.SendMsg(Message, UCommonMessageBoxTypeA.eMessageType.Message_OK, OnResultNickName);
        NGUITools.SetActive(NickPanel, false);
    }

    public void SuccessRecommendationName()
    {
        UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_197), UCommonMessageBoxTypeA.eMessageType.Message_OK, OnResultRecommend);
        NGUITools.SetActive(RecommendationNamePanel, false);
    }

    private void OnResultNickName(bool result)
    {
        // 추천인
        if (Global.Recomment == true && Global.GuestLogin == false)
        {
        }
        else
        {
            GameNetSendWrapperManager.Get.SendAuth();
            GameNetSendWrapperManager.Get.SendTask2();
        }
    }

    private void OnResultRecommend(bool result)
    {
        GameNetSendWrapperManager.Get.SendAuth();
        GameNetSendWrapperManager.Get.SendTask2();
    }

    public void OpenningStart()
    {
        for (int i = 0; i < AniTweenAniList.Count; i++)
        {
            AniTweenAniList[i].PlayForward();
        }

        GameObject OpenigActorsObject = GameObject.Find("OpenigActors");
        if (OpenigActorsObject != null)
        {
            OpennigManager OpenigActors = OpenigActorsObject.GetComponent<OpennigManager>();
            if (OpenigActors != null)
            {
                OpenigActors.OpenningStart();
            }
        }
    }

    static public bool CheckNetwork()
    {
        switch (Application.internetReachability)
        {
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                {
                    // 와이파이
                    GameNetSendWrapperManager.Get.SendVersion();
                    return true;
                }
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                {
                    // 데이터
                    GameNetSendWrapperManager.Get.SendVersion();
                    return true;
                }
            case NetworkReachability.NotReachable:
                {
                    // 멈춤
                    string Message = Global.GetUITableString(Type_UIText.UI_TEXT_315);
                    UCommonMessageBoxTypeA.Get.SendMsg(Message, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO_SET, ResultNetworkState);
                    return false;
                }
        }

        return false;
    }

    static public void ResultNetworkState(bool result)
    {
        if (result == false)
        {
            GameQuit.Get.Quit();
        }
    }

    public void NewVersion()
    {
        string Message = string.Empty;
        Message = Global.GetUITableString(Type_UIText.UI_TEXT_317);
        UCommonMessageBoxTypeA.Get.SendMsg(Message, UCommonMessageBoxTypeA.eMessageType.Message_OK, OnNewVersion);
    }

    private void OnNewVersion(bool result)
    {
        string URL = Global.GetUITableString(Type_UIText.UI_TEXT_319);

        Application.OpenURL(URL);

        GameQuit.Get.Quit();
    }

    private void CheckLogin()
    {
        Debug.Log("CheckLogin");
        string key = "login_type";
        string login_type = GameDataSerializeManager.GetString(key, string.Empty);

        ActiveLoginAndroid();
    }

    private void LoginFacebook()
    {
        GameFacebookManager.Get.Init();
    }

    private void LoginGooglePlay()
    {
        GameGooglePlayManager.Get.Init();
    }

    private void LoginPC()
    {
    }

    private void LoginApple()
    {
        GameCenterManager.Get.Init();
    }
}
