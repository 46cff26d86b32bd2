/*
 * Shows the outcome of a weapon enchant after a fixed wait. OnEnable hides the result widgets.
 * ResultNewEnchant stores the server's reward weapon, plays a sound and schedules ResultDelay two
 * seconds later. ResultDelay looks up the player's client-side copy of that weapon, reveals the
 * widgets and fills in the icon, name, grade text and grade progress. Update keeps a looping
 * sprite spinning, and OnClose advances the weapon-refine guide steps, clears the stored reward
 * and hides the dialog.
 */
using UnityEngine;

public class UWeaponEnchantResultDlg : MonoBehaviour
{
    public GameObject DelayMessageLabelObject;
    public GameObject ResultMessageDescLabelObject;
    public GameObject ResultItemSpriteObject;
    public GameObject Effect;
    public GameObject Grade;
    public GameObject OKButton;
    public GameObject LoopSpriteObject;

    UISprite ResultItemSprite;

    UILabel ResultMessageDescLabel;
    UILabel GradeDescLabel;
    UILabel OopsScoreProgressBarDescLabel;

    UISlider GradeProgressBar;

    ClientWeaponData CurrentWeaponData;
    Protocol.WeaponDetail RewardWeaponData;

    /// <summary>
    /// Degrees per second around the z axis, scaled by Time.deltaTime in EffectUpdate; at 72 the
    /// loop sprite makes one full turn every 5 seconds (360 / 72), whatever the frame rate.
    /// </summary>
    float RotateSpeed = 72f;

    void Awake()
    {
        Init();
    }

    // Use this for initialization
    void Start()
    {
        NGUITools.SetActive(DelayMessageLabelObject, false);
    }

    // Update is called once per frame
    void Update()
    {
        EffectUpdate();
    }

    void EffectUpdate()
    {
        if (null == LoopSpriteObject)
            return;
        LoopSpriteObject.transform.Rotate(new Vector3(0f, 0f, -RotateSpeed * Time.deltaTime));
    }

    void OnEnable()
    {
        // Runs on every activation, so a reopened dialog starts with all result widgets hidden
        // until ResultDelay shows them again.
        NGUITools.SetActive(DelayMessageLabelObject, false);
        NGUITools.SetActive(ResultItemSpriteObject, false);
        NGUITools.SetActive(ResultMessageDescLabelObject, false);
        NGUITools.SetActive(Grade, false);
        NGUITools.SetActive(OKButton, false);
    }

    // Init
    private void Init()
    {
        // The true argument includes inactive children, so widgets under hidden objects are still
        // found; matching is by GameObject name, and a name that is absent leaves its field null.
        UILabel[] labArr = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labArr.Length; i++)
        {
            switch (labArr[i].name)
            {
                case "OkLabel":
                    labArr[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_142);
                    break;
                case "DelayMessageLabel":
                    labArr[i].text = Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_39);
                    break;
                case "ResultMessageDescLabel":
                    ResultMessageDescLabel = labArr[i];
                    break;
                case "GradeDescLabel":
                    GradeDescLabel = labArr[i];
                    break;                   
                case "OopsScoreProgressBarDescLabel":
                    OopsScoreProgressBarDescLabel = labArr[i];
                    break;
                default:
                    break;
            }
        }

        UISprite[] spList = GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < spList.Length; i++)
        {
            switch (spList[i].name)
            {
                case "ResultItemSprite":
                    ResultItemSprite = spList[i];
                    break;
                default:
                    break;
            }
        }

        UISlider[] propList = GetComponentsInChildren<UISlider>(true);
        for (int i = 0; i < propList.Length; i++)
        {
            switch (propList[i].name)
            {
                case "GradeProgressBar":
                    GradeProgressBar = propList[i];
                    break;
                default:
                    break;
            }
        }
    }

    // Close button click delegate
    public void OnClose()
    {
        NewTask task = Global.GetNewTask();
        // Closes guide step +7; then, only when the lobby's character list has a CloseButton
        // child, binds that button to step +7 and points the hand sprite at it for step +8.
        task.closeNewTask(NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE + 7); //关闭武器列表进入界面关闭
        SceneLobby ls = Global.GetLobbyScene();
            GameObject CloseButton = ls != null ? Global.FindChild(ls.CharacterListPanel, "CloseButton") : null;
        if (ls != null && CloseButton!=null)
        {
            task.setNewTaskButton(NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE + 7, CloseButton);
            //稍加修正，便于新手引导定位
            Vector3 mapPoint = CloseButton.transform.position;
            // The fixed 60 and 40 offsets are divided by the guide object's local scale; at scale
            // 2 the hand lands 30 units right of and 20 below the button's position.
            Vector3 addPoint = new Vector3(mapPoint.x + 60.0f / task.gameObject.transform.localScale.x,
                mapPoint.y - 40.0f / task.gameObject.transform.localScale.y, mapPoint.z);
            task.SetNewHandSprite(NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE + 8, CloseButton, addPoint); //退出新手引导
        }

        // ResultDelay reads RewardWeaponData when it fires, so the reward must still be set at
        // that moment.
        RewardWeaponData = null;

        NGUITools.SetActive(gameObject, false);
        if (GameWeaponTutorial.Get.IsTutorial())
        {
            GameWeaponTutorial.Get.EndTutorial();
        }
    }

    public void ResultNewEnchant(Protocol.WeaponDetail rewardWeapon)
    {
        RewardWeaponData = rewardWeapon;
        // Invoke calls by method name, so renaming ResultDelay silently stops the result from
        // appearing; the sound starts immediately, while the result appears two seconds later.
        Invoke("ResultDelay", 2.0f);

        GameSoundManager.Get.Play("UI_Enchant_Success", false);
    }

    void ResultDelay()
    {
        // Looks the weapon up in the player's data by the reward's UID; if no client weapon is
        // found, the widgets stay hidden and nothing else happens.
        CurrentWeaponData = Global.PlayerInfo.GetClientWeaponData(RewardWeaponData.UID);

        if (CurrentWeaponData != null)
        {
            NGUITools.SetActive(ResultMessageDescLabelObject, true);
            NGUITools.SetActive(ResultItemSpriteObject, true);
            NGUITools.SetActive(Grade, true);
            NGUITools.SetActive(OKButton, true);
            NGUITools.SetActive(DelayMessageLabelObject, false);

            Global.UISetSprite(ResultItemSprite, CurrentWeaponData.AttributeWeapon.Icon_Name);
            Global.UISetLabelText(ResultMessageDescLabel, string.Format(Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_40), CurrentWeaponData.AttributeWeapon.NameKOR));

            // The effect prefab is instantiated as a child of the dialog and destroyed after 3
            // seconds, so each result spawns one short-lived copy.
            GameObject effectObj = NGUITools.AddChild(gameObject, Effect);
            Destroy(effectObj, 3.0f);

            Global.PlayerInfo.WeaponBroadcastMessageEnchant(RewardWeaponData.ID);

            if (CurrentWeaponData != null)
            {
                DBC_Type_WeaponGrade enableWeaponGradeInfo = DBC_Type_WeaponGrade.GetById(CurrentWeaponData.AttributeWeapon.Grade);
                if (enableWeaponGradeInfo != null)
                {
                    string progressBarString;

                    // Grade 10 is treated as the top grade: the bar is full, the points label
                    // reads MAX and the percentage is a fixed 100.
                    if (CurrentWeaponData.AttributeWeapon.Grade == 10)
                    {
                        progressBarString = "MAX";
                        Global.UISetProgress(GradeProgressBar, 1f);

                        string gradeDescString = string.Empty;
                        gradeDescString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_291), enableWeaponGradeInfo.Name, 100);
                        Global.UISetLabelText(GradeDescLabel, gradeDescString);                        
                    }
                    else
                    {
                        // Progress is Point over Powerup_Exp, clamped to 1. For Point 150 and
                        // Powerup_Exp 200, the bar is 0.75, the label "150/200" and the percentage
                        // 75; Point 250 gives a full bar, 100 percent and "250/200".
                        float gradeRateValue = (float)CurrentWeaponData.ServerWeaponDetail.Point
                                                                            / (float)CurrentWeaponData.AttributeWeapon.Powerup_Exp;
                        if (gradeRateValue > 1.0f)
                            gradeRateValue = 1.0f;

                        Global.UISetProgress(GradeProgressBar, gradeRateValue);

                        progressBarString = string.Format("{0}/{1}",CurrentWeaponData.ServerWeaponDetail.Point, CurrentWeaponData.AttributeWeapon.Powerup_Exp);

                        string gradeDescString = string.Empty;
                        // The cast truncates, so a rate of 0.756 shows as 75.
                        gradeDescString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_291), enableWeaponGradeInfo.Name, (int)(gradeRateValue * 100f));
                        Global.UISetLabelText(GradeDescLabel, gradeDescString);
                    }

                    Global.UISetLabelText(OopsScoreProgressBarDescLabel, progressBarString);
                }
                else
                {
                    // With no grade table row, the grade text is cleared and the bar emptied, but
                    // the points label keeps its previous text.
                    Global.UISetLabelText(GradeDescLabel, string.Empty);
                    Global.UISetProgress(GradeProgressBar, 0f);
                }
            }
        }
    }
}
