/*
 * Runs the options dialog. Each time it is enabled, it fills label texts and loads the stored
 * sound, push, full-screen and vibration flags into Global and into paired On/Off toggles. It also
 * shows the coupon and more-games buttons according to global flags. Each toggle handler sets the
 * other toggles in its group to the opposite of the clicked one, reads the group's value back from
 * the toggle named "On", stores it, and applies side effects such as starting or stopping music.
 * Closing sends the options to the server; logout and unregister ask for confirmation first; the
 * tutorial resets delete stored keys.
 */
using UnityEngine;

public class USetup : MonoBehaviour
{
    /// <summary>
    /// BGM_obj, Effect_Sound_obj, Push_obj, Screen_obj and Vibration_Obj each hold On/Off
    /// UIToggles. Init sets any toggle whose name contains "Off" to the inverse of the flag, and
    /// every other toggle to the flag itself.
    /// </summary>
    public GameObject BGM_obj;
    public GameObject Effect_Sound_obj;
    public GameObject Push_obj;
    public GameObject Screen_obj;
    public GameObject CouponButtonObject;
    public GameObject Vibration_Obj;
    public GameObject MoreGamesbutton;

    /// <summary>
    /// Cached by Init from child labels of the same name; each stays null if no child carries that
    /// name.
    /// </summary>
    private UILabel AppCenterIDLabel;
    private UILabel VersionLabel;
    private UILabel CreatorDescLabel;
    private UILabel AppDescLabel;
    private UILabel HelpContext;

    /// <summary>
    /// Seconds since the creator text was last set; UpdateTextChange sets it again once this
    /// exceeds 2.
    /// </summary>
    private float TextChangeDeltaTime = 0.0f;
    /// <summary>
    /// The last randomly picked record ID, from 1 to 9.
    /// </summary>
    private int ShowTextIndex = 0;
    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
	
	}

    // Update is called once per frame
    void Update()
    {
        UpdateTextChange();
	}
    
    /// <summary>
    /// Accumulates deltaTime and, on the first frame that finds the total above 2 seconds, picks a
    /// new ID and resets the timer. E.g. at 0.5 s per frame the total reads 0, 0.5, 1.0, 1.5, 2.0,
    /// 2.5, and the swap happens on the frame that sees 2.5.
    /// </summary>
    public void UpdateTextChange()
    {
        if (TextChangeDeltaTime > 2.0f)
        {
            
            // UnityEngine.Random.Range with int arguments excludes the maximum, so the ID is 1 to
            // 9.
            ShowTextIndex = UnityEngine.Random.Range(1, 10);

            DBC_Type_MessageCreatorText messCreatorText = DBC_Type_MessageCreatorText.GetById(ShowTextIndex);
            if (null != messCreatorText)
            {
                // The looked-up record's Text is set to the empty string and then written to the
                // label, so the record keeps the empty text afterwards.
                messCreatorText.Text = string.Empty;
                Global.UISetLabelText(CreatorDescLabel, messCreatorText.Text);
            }

            TextChangeDeltaTime = 0.0f;
        }
        else
        {
            TextChangeDeltaTime += Time.deltaTime;
        }

    }

    /// <summary>
    /// Called from OnEnable, so labels and toggles are reloaded from stored data every time the
    /// dialog opens. Passing true to GetComponentsInChildren reaches labels under hidden children.
    /// </summary>
    void Init()
    {
        UILabel[] labels = base.GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < (int)labels.Length; i = i + 1)
        {
            switch (labels[i].name)
            {
                case "SetupTitleLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.OPTION_TITLE_01);
                    break;

                case "CouponButtonLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.OPTION_BUTTON_05);
                    break;

                case "GameHelpButtonLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.OPTION_BUTTON_04);
                    break;

                case "LogOutLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.OPTION_BUTTON_07);
                    break;

                case "SecessionLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.OPTION_TEXT_16);
                    break;

                case "BackgroundMusicLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.OPTION_TEXT_09);
                    break;

                case "EffectSoundLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.OPTION_TEXT_10);
                    break;

                case "PushRecvRecvLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.OPTION_TEXT_12);
                    break;

                case "ScreenRatioLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.OPTION_TEXT_13);
                    break;

                case "OffToggleLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.OPTION_BUTTON_03);
                    break;

                case "OnToggleLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.OPTION_BUTTON_02);
                    break;

                case "TutorialButtonLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_175);
                    break;

                case "AppCenterIDLabel":
                    AppCenterIDLabel = labels[i];
                    break;

                case "VersionLabel":
                    VersionLabel = labels[i];
                    break;

                case "CreatorDescLabel":
                    CreatorDescLabel = labels[i];
                    break;

                case "HelpContext":
                    HelpContext = labels[i];
                    break;

                case "vibrationLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_281);
                    break;

                case "UnregisterLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_282);
                    break;
            }
        }

        // Loads the stored BGM flag, with true as the default. The toggle pass below mirrors it,
        // e.g. true gives On = true and Off = false.
        Global.BGM = GameDataSerializeManager.GetBoolUserID("BGM", true);

        UIToggle[] bgm = BGM_obj.GetComponentsInChildren<UIToggle>(true);
        foreach (UIToggle toggle in bgm)
        {
            if (toggle.name.Contains("Off"))
            {
                toggle.value = !Global.BGM;
            }
            else
            {
                toggle.value = Global.BGM;
            }
        }

        Global.EFFECT_SOUND = GameDataSerializeManager.GetBoolUserID("EFFECT_SOUND", true);

        UIToggle[] effect = Effect_Sound_obj.GetComponentsInChildren<UIToggle>(true);
        foreach (UIToggle toggle in effect)
        {
            if (toggle.name.Contains("Off"))
            {
                toggle.value = !Global.EFFECT_SOUND;
            }
            else
            {
                toggle.value = Global.EFFECT_SOUND;
            }
        }

        bool pushAllow = false;

        if (Global.PlayerInfo.MessageBlocked)
        {
            pushAllow = false;
        }
        else
        {
            pushAllow = Global.PlayerInfo.OptionInfoData.ReceiveHeart;
        }

        Global.PUSH_ALLOW = GameDataSerializeManager.GetBoolUserID("PUSH_ALLOW", true);

        UIToggle[] push = Push_obj.GetComponentsInChildren<UIToggle>(true);
        foreach (UIToggle toggle in push)
        {
            if (toggle.name.Contains("Off"))
            {
                toggle.value = !Global.PUSH_ALLOW;
            }
            else
            {
                toggle.value = Global.PUSH_ALLOW;
            }
        }

        // Full screen is the one flag here that defaults to false.
        Global.FULL_SCREEN = GameDataSerializeManager.GetBoolUserID("FULL_SCREEN", false);
        UIToggle[] screen = Screen_obj.GetComponentsInChildren<UIToggle>(true);

        foreach (UIToggle toggle in screen)
        {
            if (toggle.name.Contains("Off"))
            {
                toggle.value = !Global.FULL_SCREEN;
            }
            else
            {
                toggle.value = Global.FULL_SCREEN;
            }
        }


        Global.VIBRATION = GameDataSerializeManager.GetBoolUserID("VIBRATION", true);
        UIToggle[] vibration = Vibration_Obj.GetComponentsInChildren<UIToggle>(true);

        foreach (UIToggle toggle in vibration)
        {
            if (toggle.name.Contains("Off"))
            {
                toggle.value = !Global.VIBRATION;
            }
            else
            {
                toggle.value = Global.VIBRATION;
            }
        }
        
        // Fixed text shown in VersionLabel.
        string gameVersion = "1.0.1";
        Global.UISetLabelText(VersionLabel, gameVersion);

        // The coupon button is shown only while Global.CouponEnable is true.
        if (Global.CouponEnable)
        {
            NGUITools.SetActive(CouponButtonObject, true);
        }
        else
        {
            NGUITools.SetActive(CouponButtonObject, false);
        }
        
    }

    /// <summary>
    /// Init must run first, because it caches CreatorDescLabel and HelpContext, which the rest of
    /// this method writes.
    /// </summary>
    void OnEnable()
    {
        Init();

        // Same pick as UpdateTextChange, so the label is set as soon as the dialog opens rather
        // than after the first 2-second wait.
        ShowTextIndex = UnityEngine.Random.Range(1, 10);
        DBC_Type_MessageCreatorText messCreatorText = DBC_Type_MessageCreatorText.GetById(ShowTextIndex);
        if (null != messCreatorText)
        {
            messCreatorText.Text = string.Empty;
            Global.UISetLabelText(CreatorDescLabel, messCreatorText.Text);
        }

        if (Global.isMoreGame)
        {
            NGUITools.SetActive(MoreGamesbutton, true); 
        }
        else
        {
            NGUITools.SetActive(MoreGamesbutton, false); 
        }

        // The help text comes from Global.gameAbout.
        Global.UISetLabelText(HelpContext, Global.gameAbout);
    }

    public void OnTween()
    {
    }

    /// <summary>
    /// Sends the option state to the server before hiding, so changes made here go out when the
    /// dialog closes; OnPushAllow also sends PUSH_ALLOW changes immediately.
    /// </summary>
    public void OnClose()
    {
        GameNetSendWrapperManager.Get.SendOption();

        NGUITools.SetActive(this.gameObject, false);
    }

    /// <summary>
    /// Asks for confirmation with an OK/NO box; OnLogoutResult receives the answer.
    /// </summary>
    public void OnLogout()
    {
        UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_104), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnLogoutResult);
    }

    /// <summary>
    /// Does nothing when no lobby scene is found.
    /// </summary>
    public void MoreGames()
    {
        SceneLobby lobbyScene = Global.GetLobbyScene();
        if (null != lobbyScene)
        {
            lobbyScene.goCenter();
        }
    }

    /// <summary>
    /// Logs out only on a true answer; any other answer leaves the session as it is.
    /// </summary>
    public void OnLogoutResult(bool result)
    {
        if (result == true)
        {
            Global.Logout();
        }
    }

    /// <summary>
    /// Asks for confirmation with an OK/NO box before OnUnregisterResult can send the leave
    /// request.
    /// </summary>
    public void OnUnregister()
    {
        UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.OPTION_TEXT_18), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnUnregisterResult);
    }

    /// <summary>
    /// Only a true answer sends the leave request.
    /// </summary>
    public void OnUnregisterResult(bool result)
    {
        if (result == true)
        {
            GameNetSendWrapperManager.Get.SendLeave();
        }
    }

    public void OnHelpButton()
    {
    }

    /// <summary>
    /// Casts 1 through 36 to Type_Tutorial and deletes the stored key named by each value's
    /// ToString. An int with no named member yields its digits as the key, e.g. "36". Value 0 is
    /// not touched.
    /// </summary>
    public void ResetTutorial()
    {
        for (int i = 1; i < 37; i++)
        {
            Type_Tutorial key = (Type_Tutorial)i;
            GameDataSerializeManager.DeleteKeyUserID(key.ToString());
        }
    }
 
    /// <summary>
    /// Handles a click on either toggle in the BGM group; obj is the clicked toggle. Every other
    /// toggle in the group is set to the opposite of obj's value, then Global.BGM is read from the
    /// toggle whose name contains "On" (the last one, if several match). E.g. clicking Off so it
    /// becomes true sets On to false, so BGM is false; that value is saved and the lobby and stage
    /// music are stopped.
    /// </summary>
    public void OnBGM(GameObject obj)
    {
        UIToggle toggle = obj.GetComponent<UIToggle>();

        UIToggle[] bgm = BGM_obj.GetComponentsInChildren<UIToggle>(true);
        foreach (UIToggle t in bgm)
        {
            // If obj has no UIToggle, the other toggles are left unchanged and the flag is read
            // back as it stands.
            if (t.gameObject != obj && toggle != null)
            {
                if (toggle.value == true)
                {
                    t.value = false;
                }
                else
                {
                    t.value = true;
                }
            }
        }

        foreach (UIToggle t in bgm)
        {
            if (t.name.Contains("On"))
            {
                Global.BGM = t.value;
            }
        }

        GameDataSerializeManager.SetBoolUserID("BGM", Global.BGM);
        // The lobby is optional here; the stage manager is told in every case.
        SceneLobby sceneLobby = Global.GetLobbyScene();
        if (null != sceneLobby)
        {
            if (Global.BGM == true)
            {
                sceneLobby.StartBGM();
            }
            else
            {
                sceneLobby.StopBGM();
            }
        }

        if (Global.BGM == false)
        {
            GameStageManager.Get.StopBGM();
        }
        else
        {
            GameStageManager.Get.StartBGM();
        }
    }


    /// <summary>
    /// Uses the same pairing as OnBGM for the effect sound group; only Global.EFFECT_SOUND and its
    /// stored flag change, with no sound call here.
    /// </summary>
    public void OnEffectSound(GameObject obj)
    {
        UIToggle toggle = obj.GetComponent<UIToggle>();


        UIToggle[] bgm = Effect_Sound_obj.GetComponentsInChildren<UIToggle>(true);
        foreach (UIToggle t in bgm)
        {
            if (t.gameObject != obj && toggle != null)
            {
                if (toggle.value == true)
                {
                    t.value = false;
                }
                else
                {
                    t.value = true;
                }
            }
        }

        foreach (UIToggle t in bgm)
        {
            if (t.name.Contains("On"))
            {
                Global.EFFECT_SOUND = t.value;
            }
        }

        GameDataSerializeManager.SetBoolUserID("EFFECT_SOUND", Global.EFFECT_SOUND);
     }

    /// <summary>
    /// Uses the same pairing as OnBGM. The old value is kept so the flag is stored and sent to the
    /// server only when the click changed it; a click that leaves PUSH_ALLOW as it was sends
    /// nothing.
    /// </summary>
    public void OnPushAllow(GameObject obj)
    {
        UIToggle toggle = obj.GetComponent<UIToggle>();

        UIToggle[] push = Push_obj.GetComponentsInChildren<UIToggle>(true);
        foreach (UIToggle t in push)
        {
            if (t.gameObject != obj && toggle != null)
            {
                if (toggle.value == true)
                {
                    t.value = false;
                }
                else
                {
                    t.value = true;
                }
            }
        }

        bool saveVal = Global.PUSH_ALLOW;

        foreach (UIToggle t in push)
        {
            if (t.name.Contains("On"))
            {
                Global.PUSH_ALLOW = t.value;
            }
        }
        if (saveVal != Global.PUSH_ALLOW)
        {
            GameDataSerializeManager.SetBoolUserID("PUSH_ALLOW", Global.PUSH_ALLOW);
            GameNetSendWrapperManager.Get.SendOption();
        }
    }


    /// <summary>
    /// Uses the same pairing as OnBGM. After storing the flag, it calls Global.InitResolution, by
    /// which point Global.FULL_SCREEN already holds the new value.
    /// </summary>
    public void OnFullScreen(GameObject obj)
    {
        UIToggle toggle = obj.GetComponent<UIToggle>();


        UIToggle[] screen = Screen_obj.GetComponentsInChildren<UIToggle>(true);
        foreach (UIToggle t in screen)
        {
            if (t.gameObject != obj && toggle != null)
            {
                if (toggle.value == true)
                {
                    t.value = false;
                }
                else
                {
                    t.value = true;
                }
            }
        }

        foreach (UIToggle t in screen)
        {
            if (t.name.Contains("On"))
            {
                Global.FULL_SCREEN = t.value;
            }
        }
        GameDataSerializeManager.SetBoolUserID("FULL_SCREEN", Global.FULL_SCREEN);

        Global.InitResolution();
    }

    /// <summary>
    /// Uses the same pairing as OnBGM for the vibration group; only Global.VIBRATION and its stored
    /// flag change.
    /// </summary>
    public void OnVibration(GameObject obj)
    {
        UIToggle toggle = obj.GetComponent<UIToggle>();

        UIToggle[] vibration = Vibration_Obj.GetComponentsInChildren<UIToggle>(true);
        foreach (UIToggle t in vibration)
        {
            if (t.gameObject != obj && toggle != null)
            {
                if (toggle.value == true)
                {
                    t.value = false;
                }
                else
                {
                    t.value = true;
                }
            }
        }

        foreach (UIToggle t in vibration)
        {
            if (t.name.Contains("On"))
            {
                Global.VIBRATION = t.value;
            }
        }
        GameDataSerializeManager.SetBoolUserID("VIBRATION", Global.VIBRATION);
    }

    /// <summary>
    /// Deletes the same 36 tutorial keys as ResetTutorial, plus the two character tutorial keys
    /// below.
    /// </summary>
    public void OnResetTutorial()
    {
        for (int i = 1; i < 37; i++)
        {
            Type_Tutorial key = (Type_Tutorial)i;
            GameDataSerializeManager.DeleteKeyUserID(key.ToString());
        }

        // 캐릭터에 대한.
        GameDataSerializeManager.DeleteKeyUserID("Tuto_CharInForce");
        GameDataSerializeManager.DeleteKeyUserID("Tuto_Weapon");
    }
}
