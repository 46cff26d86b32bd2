/*
 * Shows the result of an enchant attempt on an artifact in two timed stages. ResultEnchant
 * activates the dialog, stores the outcome fields and uses Unity's Invoke to run ResultDelay after
 * 0.5 s and CloseDelay after 2.5 s. ResultNewEnchant only stores weapon data and schedules
 * ResultDelay. OnEnable hides every result part, and ResultDelay then shows either the success
 * view (icon, name, rating and grade progress bar) or the failure view (the artifact icon, a fail
 * message and the OK button). CloseDelay or OnClose hides the dialog again, while Update keeps the
 * loop sprite spinning.
 */
using UnityEngine;

public class USymbolMolderResultDlg : MonoBehaviour {
    public GameObject DelayMessageLabelObject;
    public GameObject ResultSuccesObject;
    public GameObject ResultItemSpriteObject;
    public GameObject ResultFailDescLabelObject;
    public GameObject LoopSpriteObject;
    public GameObject OKButton;

    /// <summary>
    /// Looked up again on every ResultDelay from the player's artifact data by the UID of
    /// RewardWeaponData. When the player has no matching entry it is null, and the grade bar
    /// section is skipped.
    /// </summary>
    public ClientArtifactData SelectAttributeOne;

    private UISprite ResultItemSprite;
    private UILabel ResultFailDescLabel;
    private UILabel ItemNameLabel;
    private UILabel RatingLabel;
    private UILabel GradeDescLabel;
    private UILabel OopsScoreProgressBarDescLabel;
    private UISlider GradeProgressBar;

    private bool IsSuccess; //강화 했을때 성공했냐.
    /// <summary>
    /// Used only on failure: when true, the fail message is the plain table text; when false, it is
    /// the text formatted with OopsPoint.
    /// </summary>
    private bool IsSendTicket;
    private int RewardArtifactID = 0;
    private int OopsPoint = 0;

    /// <summary>
    /// Set only by ResultNewEnchant and cleared by OnClose. ResultDelay reads its UID to find
    /// SelectAttributeOne.
    /// </summary>
    private Protocol.ArtifactData RewardWeaponData;

    /// <summary>
    /// Degrees per second, so the loop sprite makes one full turn every 5 seconds.
    /// </summary>
    private float RotateSpeed = 72.0f;

    void Awake()
    {
        Init();
    }

    void Start()
    {
        NGUITools.SetActive(DelayMessageLabelObject, false);
    }

    #region effect update method
    void EffectUpdate()
    {
        if (null == LoopSpriteObject)
            return;

        // Scaling by Time.deltaTime keeps the speed independent of frame rate: at 60 fps each
        // frame turns the sprite 1.2 degrees.
        LoopSpriteObject.transform.Rotate(0f, 0f, -RotateSpeed * Time.deltaTime);
    }
    #endregion

    void Update()
    {
        EffectUpdate();
    }

    void OnEnable()
    {
        // Each activation starts with all result parts hidden until ResultDelay reveals the right
        // set. The OK button is shown again only by the failure branch.
        NGUITools.SetActive(DelayMessageLabelObject, false);
        NGUITools.SetActive(ResultItemSpriteObject, false);
        NGUITools.SetActive(ResultSuccesObject, false);
        NGUITools.SetActive(ResultFailDescLabelObject, false);

        NGUITools.SetActive(OKButton, false);
    }

    //Common
    void Init()
    {
        // Passing true also finds widgets under inactive parents. Widgets are matched by
        // GameObject name, so a name missing from the prefab leaves its field null. If two
        // children share a name, the last one found wins.
        UILabel[] l = GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < l.Length; i++)
        {
            switch (l[i].name)
            {
                case "DelayMessageLabel":
                    // The delay label only receives its text here and is not cached.
                    l[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_41);
                    break;
                case "RatingLabel":
                    RatingLabel = l[i];
                    break;
                case "ResultFailDescLabel":
                    ResultFailDescLabel = l[i];
                    break;
                case "ItemNameLabel":
                    ItemNameLabel = l[i];
                    break;
                case "GradeDescLabel":
                    GradeDescLabel = l[i];
                    break;
                case "OopsScoreProgressBarDescLabel":
                    OopsScoreProgressBarDescLabel = l[i];
                    break;
            }
        }

        UISprite[] s = GetComponentsInChildren<UISprite>(true);

        for (int i = 0; i < s.Length; i++)
        {
            switch (s[i].name)
            {
                case "ResultItemSprite":
                    ResultItemSprite = s[i];
                    break;
            }
        }

        UISlider[] slider = GetComponentsInChildren<UISlider>(true);

        for (int i = 0; i < slider.Length; i++)
        {
            switch (slider[i].name)
            {
                // The slider named OopsProgressBar is the one ResultDelay fills as the grade
                // progress.
                case "OopsProgressBar":
                    GradeProgressBar = slider[i];
                    break;
            }
        }
    }

    public void ResultEnchant(bool isSuccess, bool isSendTicket, int rewardArtifactID, int oopsPoint)
    {
        // If the dialog was inactive, activating it first runs OnEnable, so the result parts are
        // hidden before the timers fire.
        NGUITools.SetActive(gameObject, true);

        IsSuccess = isSuccess;
        IsSendTicket = isSendTicket;
        RewardArtifactID = rewardArtifactID;
        OopsPoint = oopsPoint;
        // ResultDelay runs at 0.5 s and CloseDelay at 2.5 s, so the result stays visible for about
        // 2 seconds.
        Invoke("ResultDelay", 0.5f);
        Invoke("CloseDelay", 2.5f);

        if (isSuccess)
            GameSoundManager.Get.Play("UI_Enchant_Success", false);
        else
            GameSoundManager.Get.Play("UI_Enchant_Fail", false);
    }

    /// <summary>
    /// Neither activates the dialog, sets IsSuccess nor schedules CloseDelay. ResultDelay therefore
    /// takes the branch chosen by the IsSuccess value already stored, and the dialog stays open
    /// until OnClose.
    /// </summary>
    public void ResultNewEnchant(Protocol.ArtifactData rewardWeapon)
    {
        RewardWeaponData = rewardWeapon;
        Invoke("ResultDelay", 2f);

        GameSoundManager.Get.Play("UI_Enchant_Success", false);
    }

    void ResultDelay()
    {
        SelectAttributeOne = Global.PlayerInfo.GetClientArtifactData(RewardWeaponData.UID);
        if (IsSuccess)
        {
            // The success view is built from the table row for RewardArtifactID. With no row, the
            // success branch changes nothing, and the parts hidden by OnEnable stay hidden.
            DBC_Attribute_Artifact AttributeArtifact = DBC_Attribute_Artifact.GetById(RewardArtifactID);
            if (AttributeArtifact != null)
            {
                NGUITools.SetActive(ResultSuccesObject, true);
                NGUITools.SetActive(ResultItemSpriteObject, true);
                NGUITools.SetActive(ResultFailDescLabelObject, false);
                NGUITools.SetActive(DelayMessageLabelObject, false);

                Global.UISetSprite(ResultItemSprite, AttributeArtifact.Icon);
                Global.UISetLabelText(ItemNameLabel, string.Format("'{0}'", AttributeArtifact.Name));
                Global.UISetLabelText(RatingLabel, string.Format(Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_39), GradeOption(AttributeArtifact)));

                Global.PlayerInfo.ArtifactBroadcastMessageEnchant(AttributeArtifact.ID);

                if (SelectAttributeOne != null)
                {
                    DBC_Type_WeaponGrade GradeInfo = DBC_Type_WeaponGrade.GetById(SelectAttributeOne.AttributeArtifact.Grade);
                    if (GradeInfo != null)
                    {
                        string Percent;
                        // Grade 10 is treated as the top grade: the bar is full, the counter reads
                        // MAX and the description shows 100 percent.
                        if (SelectAttributeOne.AttributeArtifact.Grade == 10)
                        {
                            Percent = "MAX";
                            Global.UISetProgress(GradeProgressBar, 1f);
                            string newText = string.Empty;
                            newText = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_291), GradeInfo.Name, 100);
                            Global.UISetLabelText(GradeDescLabel, newText);
                        }
                        else
                        {
                            // Casting to float avoids integer division. For example, Point 30 and
                            // Powerup_Exp 120 give 0.25, which shows "30/120" and 25 percent.
                            // Point 150 is clamped to 1.0 but still shows "150/120".
                            float percentF = (float)SelectAttributeOne.ServerArtifactData.Point / (float)SelectAttributeOne.AttributeArtifact.Powerup_Exp;
                            if (percentF > 1.0f)
                                percentF = 1.0f;
                            Global.UISetProgress(GradeProgressBar, percentF);
                            Percent = string.Format("{0}/{1}", SelectAttributeOne.ServerArtifactData.Point, SelectAttributeOne.AttributeArtifact.Powerup_Exp);
                            string newText = string.Empty;
                            // The cast truncates, so 0.337 becomes 33 percent.
                            newText = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_291), GradeInfo.Name, (int)(percentF * 100f));
                            Global.UISetLabelText(GradeDescLabel, newText);
                        }
                        Global.UISetLabelText(OopsScoreProgressBarDescLabel, Percent);
                    }
                    else
                    {
                        // With no grade row, the description and bar are reset, but the counter
                        // label keeps its previous text.
                        Global.UISetLabelText(GradeDescLabel, string.Empty);
                        Global.UISetProgress(GradeProgressBar, 0);
                    }
                }   
            }
        }
        else
        { 
            NGUITools.SetActive(DelayMessageLabelObject, false);
            NGUITools.SetActive(ResultSuccesObject, false);
            // On failure the item sprite shows the artifact's own icon, because there is no reward
            // artifact. This branch is the only place the OK button is shown.
            NGUITools.SetActive(ResultItemSpriteObject, true);
            NGUITools.SetActive(ResultFailDescLabelObject, true);
            NGUITools.SetActive(OKButton, true);

            if (SelectAttributeOne != null)
            {
                Debug.Log("SelectAttributeOne.AttributeArtifact.Icon=" + SelectAttributeOne.AttributeArtifact.Icon);

                Global.UISetSprite(ResultItemSprite, SelectAttributeOne.AttributeArtifact.Icon);
            }

            if (IsSendTicket)
            {
                string newText = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_72));
                Global.UISetLabelText(ResultFailDescLabel, newText);
            }
            else
            {
                // OopsPoint is inserted into the table text's first placeholder.
                string newText = string.Format(Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_40), OopsPoint);
                Global.UISetLabelText(ResultFailDescLabel, newText);
            }
        }
    }

    public void OnClose()
    {
        // Closes the refine tutorial step, then attaches the next step and a pointing hand to the
        // lobby's CloseButton when it exists.
        NewTask rScript = Global.GetNewTask();
        rScript.closeNewTask(NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE + 7);

        SceneLobby rScene = Global.GetLobbyScene();
        GameObject CloseButton = rScene != null ? Global.FindChild(rScene.CharacterListPanel, "CloseButton") : null;

        if (rScene != null && CloseButton != null)
        {
            rScript.setNewTaskButton(NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE + 7, CloseButton);

            Vector3 vecPos = CloseButton.transform.position;
            // The hand sits 60 units right of and 40 below the button, divided by the task
            // object's local scale. With a scale of 2 the offsets become 30 and 20.
            Vector3 vecNewPos = new Vector3(vecPos.x + 60f / rScript.gameObject.transform.localScale.x, vecPos.y - 40 / rScript.gameObject.transform.localScale.y, vecPos.z);
            rScript.SetNewHandSprite(NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE + 8, CloseButton, vecNewPos);
        }
        // Clearing this means a later ResultDelay will not reuse weapon data from this dialog
        // session.
        RewardWeaponData = null;
        NGUITools.SetActive(gameObject, false);
        if (GameWeaponTutorial.Get.IsTutorial())
        {
            GameWeaponTutorial.Get.EndTutorial();
        }
    }

    void CloseDelay()
    {
        // Only the reward ID and points are reset. IsSuccess, IsSendTicket and RewardWeaponData
        // keep their values.
        RewardArtifactID = 0;
        OopsPoint = 0;
        NGUITools.SetActive(gameObject, false);
    }

    string GradeOption(DBC_Attribute_Artifact data)
    {
        // Looks up the grade name in the artifact grade table. A missing row yields an empty
        // string, so the rating text shows a blank name.
        DBC_Type_ArtifactGrade gradeInfo = DBC_Type_ArtifactGrade.GetById(data.Grade);
        if (gradeInfo != null)
        {
            return gradeInfo.Name;
        }
        return string.Empty;
    }
}
