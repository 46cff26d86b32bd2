/*
 * Runs a scripted, step-by-step tutorial. A 1-based CurrentStep indexes TStepA_List to pick the
 * active step, SetTutorial runs that step's setup, and Click moves dialogs and steps forward while
 * Is_Click_Receive allows it. Tutorial text comes from Ment_List, loaded in Init, and is looked up
 * by the running Ment_Order counter; display methods read it and then increment it, so the order
 * of these calls decides which message appears. Public hooks such as SpawnActor, SpawnLootItem,
 * SpawnBubbleItem, ClearBonus and StageEnd move the sub-state of the longer steps, while Update
 * keeps indicators pinned to the player and measures movement during the move step. Time.timeScale
 * is set to 0 to freeze play behind a dialog and back to 1 or 3 to resume.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class MoveTutorial : MonoBehaviour {
    public float testOffY = 5.0f;

    /// <summary>
    /// Dialog rows for tutorial type 1, filled by Init. Until Init runs the list is empty, so
    /// GetOrderString returns an empty string for every Ment_Order.
    /// </summary>
    private List<DBC_Message_Tutorial> Ment_List = new List<DBC_Message_Tutorial>();

    /// <summary>
    /// Set to false in Start and set to true only when Click reaches sub-state 5 of TStepA_7.
    /// </summary>
    public bool Is_Skill_Enable { get; set; }

    //--------------------------------------steps
    public const int TStepA_GREETING        = 1;
    public const int TStepA_UIINFO          = 2;
    public const int TStepA_MOVE            = 3;
    public const int TStepA_MOBILEINFO      = 4;
    public const int TStepA_5               = 5;
    public const int TStepA_6               = 6;
    public const int TStepA_7               = 7;
    public const int TStepA_8               = 8;
    public const int TStepA_9               = 9;
    public const int TStepA_10              = 10;

    /// <summary>
    /// The steps actually walked: CurrentStep 1..4 maps to these entries in order, so index 2 gives
    /// TStepA_MOVE and index 4 gives TStepA_8. EndMoveTutorial jumps to the last index, so the
    /// final entry must remain the finishing step.
    /// </summary>
    private static int[] TStepA_List = {
            TStepA_GREETING,
            TStepA_MOVE,
            TStepA_7,
            TStepA_8
        };

    private static int TStepB_1 = 0;
    private static int TStepB_2 = 0;
    private static int TStepB_3 = 0;
    private static int TStepB_4 = 0;

    /// <summary>
    /// One-time guard so the spawn and speed-up after TStepA_6 are applied only on the first click
    /// that leaves that step.
    /// </summary>
    public bool isTStepA_6 = false;

    public GameObject UI_Explain = null;
    public GameObject Explain = null;
    public GameObject Move_Indicate = null;
    public GameObject HandlingUI = null;
    public GameObject Hight_Center_UI = null;
    public GameObject Explain_Center_UI = null;
    public GameObject Explain_Center_UI_Btn = null;
    public GameObject ExplainSKill_UI = null;
    public GameObject ExplainSKillBtn_UI = null;

    /// <summary>
    /// 1-based index into TStepA_List, not a step ID. Zero or any value past the list end makes
    /// GetCurStepA return -1, which stops Update and Click from doing anything.
    /// </summary>
    public int CurrentStep = 0;
    /// <summary>
    /// Message cursor matched against MentOder in GetOrderString. Callers read the text first and
    /// increment afterwards, so moving an increment above a read shifts every later message by one.
    /// </summary>
    private int Ment_Order = 0;

    /// <summary>
    /// Gate for Click. It is set to true once a dialog's button is ready; Click does not reset it,
    /// and SecondStep clears it until Touch_Enable runs.
    /// </summary>
    private bool Is_Click_Receive = false;

    /// <summary>
    /// Last actor passed to SpawnActor.
    /// </summary>
    private GameObject TutoActor = null;

    /// <summary>
    /// Hides every tutorial panel before the first frame so that nothing shows until a step turns
    /// its own panel on.
    /// </summary>
    void Awake() {
        InitUI();
    }

    /// <summary>
    /// Turns off all nine panels and fills the label named Move_Tutorial_Label from the UI text
    /// table. Most display methods call this first so that only the panel they enable stays
    /// visible. The label search includes inactive children.
    /// </summary>
    void InitUI()
    {
        NGUITools.SetActive(UI_Explain, false);
        NGUITools.SetActive(Explain, false);
        NGUITools.SetActive(Move_Indicate, false);
        NGUITools.SetActive(HandlingUI, false);
        NGUITools.SetActive(Hight_Center_UI, false);
        NGUITools.SetActive(Explain_Center_UI, false);
        NGUITools.SetActive(Explain_Center_UI_Btn, false);
        NGUITools.SetActive(ExplainSKill_UI, false);
        NGUITools.SetActive(ExplainSKillBtn_UI, false);

        UILabel[] labels = this.gameObject.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i)
        {
            switch (labels[i].name)
            {
                case "Move_Tutorial_Label":
                    {
                        labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_305);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Skill use stays off until step 7 enables it.
    /// </summary>
    void Start() {
        Is_Skill_Enable = false;
    }

    /// <summary>
    /// Returns the step ID for the 1-based CurrentStep. It first stores stepIndex into CurrentStep
    /// only when that index is within 1..list length, so the default -1 just reads the current
    /// step. Example: GetCurStepA(2) sets CurrentStep to 2 and returns TStepA_MOVE (3);
    /// GetCurStepA(5) leaves CurrentStep unchanged and returns -1 if CurrentStep is also out of
    /// range.
    /// </summary>
    public int GetCurStepA(int stepIndex = -1)
    {
        if (stepIndex > 0 && stepIndex <= TStepA_List.Length)
        {
            CurrentStep = stepIndex;
        }

        if (CurrentStep > 0 && CurrentStep <= TStepA_List.Length)
        {
            return TStepA_List[CurrentStep - 1];
        }

        return -1;
    }
    /// <summary>
    /// Runs each frame only while a player exists and a step is active. It keeps play visible
    /// during pauses and, in the move step and step 7, projects the player's position onto the GUI
    /// layer for the indicators.
    /// </summary>
    void Update() {
        PlayerActor action = Global.PlayerActor();
        if (null == action) {
            return;
        }
        int curStepA = GetCurStepA(-1);

        if (curStepA == -1) {
            return;
        }
        // With timeScale at 0 the Animator would freeze, so it is advanced by hand with RealTime's
        // unscaled frame time. This keeps the player animating behind paused dialogs.
        if (Time.timeScale == 0) {
            Animator animator = action.GetAnim();
            if (null != animator) {
                animator.Update(RealTime.deltaTime);
            }
        }

        // Move step: the indicator follows the head (or the body if HeadDummy is missing), the
        // hand follows a point 0.5 above the feet, and leftward and then rightward travel are
        // measured.
        if (curStepA == TStepA_MOVE) {
            if (Move_Indicate.activeSelf) {
                GameObject dummy = Global.GetChild(action.gameObject, "HeadDummy");
                Vector3 vec = action.transform.position;
                if (null != dummy) {
                    vec = dummy.transform.position;
                }
                // World position goes to main-camera viewport coordinates and then into GUI-camera
                // world space. Setting z to 0 keeps the widget on the UI plane.
                Vector3 v3 = Camera.main.WorldToViewportPoint(vec);
                Camera guiCam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
                v3 = guiCam.ViewportToWorldPoint(v3);
                v3.z = 0;
                Move_Indicate.transform.position = v3;
                vec = action.transform.position;
                vec.y += 0.5f;

                v3 = Camera.main.WorldToViewportPoint(vec);
                v3 = guiCam.ViewportToWorldPoint(v3);
                v3.z = 0;
                GameTutorialManager.Get.Indicate_Hand_UI.transform.position = v3;

                GameObject go_Left = Global.GetChild(Move_Indicate, "Left");
                GameObject go_Right = Global.GetChild(Move_Indicate, "Right");
                // bMoveLeft is set by MoveExplainDialog and cleared by MoveRight, so the left
                // arrow shows first and the right arrow shows after the first goal is met.
                if (bMoveLeft) {
                    if (null != go_Left && !go_Left.activeSelf) {
                        go_Left.SetActive(true);
                    }
                    if (null != go_Right && go_Right.activeSelf) {
                        go_Right.SetActive(false);
                    }
                    // Only movement in the required direction counts. Each frame adds the step
                    // since the last frame, and movement the other way is ignored rather than
                    // subtracted. Example: Start_X 2.0 and current x 1.7 add 0.3.
                    if (action.transform.position.x < Start_X) {
                        float distance = Mathf.Abs(Start_X - action.transform.position.x);
                        ThirdMoveElasped += distance;
                    }

                    // More than 4.0 units of total leftward travel switches to the rightward
                    // phase, which resets the counter.
                    if (ThirdMoveElasped > 4.0f) {
                        MoveRight();
                    }
                } else if (!bMoveEndExplain) {
                    if (null != go_Left && go_Left.activeSelf) {
                        go_Left.SetActive(false);
                    }
                    if (null != go_Right && !go_Right.activeSelf) {
                        go_Right.SetActive(true);
                    }
                    if (action.transform.position.x > Start_X) {
                        float distance = Mathf.Abs(Start_X - action.transform.position.x);
                        ThirdMoveElasped += distance;
                    }

                    // The same 4.0-unit threshold to the right ends the move step. The counter is
                    // cleared and both arrows are hidden.
                    if (ThirdMoveElasped > 4.0f ) {
                        MoveEnd();
                        ThirdMoveElasped = 0;
                        go_Left.SetActive(false);
                        go_Right.SetActive(false);
                    }
                }
                // Stored every frame so the next frame measures only its own displacement.
                Start_X = action.transform.position.x;
            }
        } else if (curStepA == TStepA_7 ) {
            // Sub-state 2 of step 7 is entered from Click after the attack dialog. The hand and
            // the raised indicator track the player until loot or death hooks change the
            // sub-state.
            if (Seventh_Own_Step == 2) {
                if (GameTutorialManager.Get.Indicate_Hand_UI.activeSelf) {
                    Vector3 vec = action.transform.position;
                    vec.y += 0.5f;
                    Vector3 v3 = Camera.main.WorldToViewportPoint(vec);
                    Camera guiCam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
                    v3 = guiCam.ViewportToWorldPoint(v3);
                    v3.z = 0;
                    GameTutorialManager.Get.Indicate_Hand_UI.transform.position = v3;
                }
                if (Move_Indicate.activeSelf) {
                    GameObject dummy = Global.GetChild(action.gameObject, "HeadDummy");
                    Vector3 vec = action.transform.position;
                    if (null != dummy) {
                        vec = dummy.transform.position;
                    }
                    Vector3 v3 = Camera.main.WorldToViewportPoint(vec);
                    Camera guiCam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
                    v3 = guiCam.ViewportToWorldPoint(v3);
                    v3.z = 0;
                    Move_Indicate.transform.position = v3;
                    Move_Indicate.transform.position = new Vector3(v3.x, v3.y + 1, v3.z);
                }
            }
        }

    }

    /// <summary>
    /// Must run before dialogs are shown: it loads the type-1 message rows and clears the
    /// end-of-stage, continue-attack and clear-bonus flags.
    /// </summary>
    public void Init() {
        InitUI();

        int tuto_type = 1;
        Ment_List = DBC_Message_Tutorial.Select(d => (d.TutorialType == tuto_type));

        Stage_end = false;
        IsContineAttack = false;
        Is_ClearBonuse = false;
    }

    /// <summary>
    /// Hides all panels, selects the step for the given 1-based index and runs that step's setup.
    /// An index outside the list keeps the current CurrentStep, and a resulting -1 step returns
    /// with only the UI hidden.
    /// </summary>
    public void SetTutorial(int step) {
        InitUI();
        bool bTutorialEnded = false;

        if (bTutorialEnded) {
            GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOGIN, eScene.SCENE_LOAD);
            return;
        }
        // Example: after SetNextStep has pushed CurrentStep to 5 past a four-entry list, this
        // yields -1 and nothing further runs.
        int curStepA = GetCurStepA(step);
        if (curStepA == -1) {
            return;
        }

        Debug.Log("CurrentStep========="+ CurrentStep);
        Debug.Log("value========="+ curStepA);

        switch (curStepA) {
            case TStepA_GREETING: {
                    // The greeting restarts the message cursor at 1, so FirstStepDialog shows the
                    // first row.
                    Ment_Order = 1;
                    FirstStep();
                    break;
                }
            case TStepA_UIINFO: {
                    SecondStep();
                    break;
                }
            case TStepA_MOVE: {
                    ThirdStep();
                    break;
                }
            case TStepA_MOBILEINFO: {
                    FourthStep();
                    break;
                }
            case TStepA_5: {
                    FifthStep();
                    break;
                }
            case TStepA_6: {
                    SixthStep();
                    break;
                }
            case TStepA_7: {
                    SeventhStep();
                    break;
                }
            // Final step: picks the level-1 stage of the kVanHelsing table as the current stage,
            // or a fixed ID when no row matches, stores the completion flags and changes to the
            // login frame and load scene.
            case TStepA_8: {

                    int stage_name = (int)Type_Stage_Name.kVanHelsing;
                    DBC_Attribute_Stage stage = DBC_Attribute_Stage.First(x => x.StageTableName == stage_name && x.Map_Level == 1);
                    if (stage != null) {
                        Global.PlayerInfo.CurrentStageID = stage.ID;
                    }
                    else {
                        // 本当なら、defaultステージにしたいので、
                        Global.PlayerInfo.CurrentStageID = 5001;
                    }

                    // Both the per-user tutorial flag and the global tutorialOver flag are written
                    // before the frame change below.
                    GameDataSerializeManager.SetBoolUserID(Type_Tutorial.Tuto_Vanhelsing.ToString(), true);

                    //tutorialOver 表示教程已经完了
                    GameDataSerializeManager.SetBool("tutorialOver", true);

                    GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOGIN, eScene.SCENE_LOAD);

                    Dictionary<string, object> eventData = new Dictionary<string, object>();
                    eventData.Add("引导教程结束", "切换联网界面");
                    Debug.Log("切换联网界面");

                    break;
                }
        }
        string str = GetOrderString();

        Debug.Log("value====" + curStepA);
        Debug.Log("str====" + str);
        
    }

    /// <summary>
    /// Sets the player's identity to a fixed account ID and token, taking the user name from the
    /// friend table entry with that ID or "Test" if there is none. It removes that ID from the
    /// friend list when present, then either re-authenticates and sends the task request (saved
    /// SendAuth flag true) or sends a join request for the ID.
    /// </summary>
    public void returnStoryGame()
    {
        string id = "1111";

        DBC_Friend_List sf = DBC_Friend_List.First(d => d.AccountID == id);

        Global.PlayerInfo.UserID = id;
        if (sf != null)
        {
            Global.PlayerInfo.UserName = sf.Profile;
        } 
        else
        {
            Global.PlayerInfo.UserName = "Test";
        }
        Global.PlayerInfo.UserToken = "0000";

        ClientFriendData cfd = Global.PlayerInfo.GetClientFriendData(id);
        if (cfd != null)
        {
            Global.PlayerInfo.FriendInfo.FriendDataList.Remove(id);
        }

        bool bsa = GameDataSerializeManager.GetBool("SendAuth", false);
        if (bsa)
        {
            GameNetSendWrapperManager.Get.SendAuth();
            GameNetSendWrapperManager.Get.SendTask2();
        }
        else
        {
            GameNetSendWrapperManager.Get.SendJoin(Global.PlayerInfo.UserID);
        }

    }

    #region FirstStep

    int FistStep_Step = 0;

    void RunDlgMoveEffect(GameObject goMove, GameObject goEdit) {

    }

    /// <summary>
    /// Greeting setup: resumes time, blocks player movement and shooting, and hides the dialog's
    /// first button. The dialog text appears 0.5 s later through FirstStepDialog. FistStep_Step is
    /// reset for Click's greeting branch.
    /// </summary>
    void FirstStep() {
        Time.timeScale = 1.0f;

        PlayerActor action = Global.PlayerActor();
        if (null != action) {
            action.MoveSkip = true;
            action.ShotSkip = true;
        }
        UIButton[] Btn = Explain_Center_UI_Btn.GetComponentsInChildren<UIButton>(true);
        if (Btn.Length > 0) {
            NGUITools.SetActive(Btn[0].gameObject, false);
        }
        FistStep_Step = 0;
        // Invoke calls methods by name, so renaming FirstStepDialog or EnableExplainBtn breaks
        // these calls without a compile error.
        Invoke("FirstStepDialog", 0.5f);
        GameObject go = Global.GetChild(Explain_Center_UI_Btn, "SpriteFrame");
        RunDlgMoveEffect(go, null);
    }

    /// <summary>
    /// Shows the centred dialog with the current message, re-enables its button 0.1 s later and
    /// moves the cursor to the next message.
    /// </summary>
    void FirstStepDialog() {
        NGUITools.SetActive(Explain_Center_UI_Btn, true);
        UILabel[] labels = Explain_Center_UI_Btn.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i) {
            if (labels[i].name == "Ment") {
                labels[i].text = GetOrderString();
            }
        }

        Invoke("EnableExplainBtn", 0.1f);
        ++Ment_Order;
    }

    #endregion FirstStep

    /// <summary>
    /// Same display pattern as FirstStepDialog, but the button is enabled after 1.0 s and the
    /// cursor moves before the Invoke.
    /// </summary>
    void ExplainWorld() {
        NGUITools.SetActive(Explain_Center_UI_Btn, true);
        UILabel[] labels = Explain_Center_UI_Btn.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i) {
            if (labels[i].name == "Ment") {
                labels[i].text = GetOrderString();
            }
        }
        UIButton[] Btn = Explain_Center_UI_Btn.GetComponentsInChildren<UIButton>(true);
        FistStep_Step = 0;
        ++Ment_Order;
        Invoke("EnableExplainBtn", 1.0f);

        GameObject go = Global.GetChild(Explain_Center_UI_Btn, "SpriteFrame");
        RunDlgMoveEffect(go, null);
    }

    /// <summary>
    /// Shows the first button under the centred dialog, resumes time and lets Click act. Several
    /// steps schedule this after drawing their text.
    /// </summary>
    void EnableExplainBtn() {
        UIButton[] Btn = Explain_Center_UI_Btn.GetComponentsInChildren<UIButton>(true);
        if (Btn.Length > 0) {
            NGUITools.SetActive(Btn[0].gameObject, true);
        }
        Time.timeScale = 1.0f;
        Is_Click_Receive = true;

    }

    /// <summary>
    /// UI-info step: shows the HUD explanation with its four labels filled from the UI text table.
    /// The touch sprite and clicks stay off for 2 s until Touch_Enable runs.
    /// </summary>
    void SecondStep() {
        NGUITools.SetActive(UI_Explain, true);
        GameObject go_Start_Touch = Global.GetChild(UI_Explain, "Touch");
        if (null != go_Start_Touch) {
            UISprite sprite = go_Start_Touch.GetComponent<UISprite>();
            if (null != sprite) {
                sprite.enabled = false;
            }
        }
        Is_Click_Receive = false;
        Invoke("Touch_Enable", 2);

        UILabel[] labels = UI_Explain.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i) {
            switch (labels[i].name) {
                case "HP_Label":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT235);
                    break;
                case "Mission_Label":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT236);
                    break;
                case "Gold_Label":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT237);
                    break;
                case "Score_Label":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT238);
                    break;
            }
        }
    }

    /// <summary>
    /// Re-shows the touch sprite on the HUD explanation and allows clicks. It has no effect on the
    /// sprite if the Touch child or its UISprite is missing.
    /// </summary>
    void Touch_Enable() {
        GameObject go_Start_Touch = Global.GetChild(UI_Explain, "Touch");
        if (null != go_Start_Touch) {
            UISprite sprite = go_Start_Touch.GetComponent<UISprite>();
            if (null != sprite) {
                sprite.enabled = true;
            }
        }
        Is_Click_Receive = true;
    }

    /// <summary>
    /// Move step setup: shows the Explain panel with the current message and resets moveStep to 0.
    /// Click then calls MoveExplainDialog, and Update drives the rest.
    /// </summary>
    void ThirdStep() {
        bMoveEndExplain = false;
        NGUITools.SetActive(Explain, true);
        UILabel[] labels = Explain.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i) {
            if (labels[i].name == "Ment") {
                labels[i].text = GetOrderString();
            }
        }
        ++Ment_Order;
        moveStep = 0;
    }

    /// <summary>
    /// Direction phase of the move step: true while the player must go left and false once
    /// MoveRight has run.
    /// </summary>
    bool bMoveLeft = false;
    /// <summary>
    /// Player x from the previous frame or phase start. Update uses it to measure per-frame travel.
    /// </summary>
    float Start_X;
    bool bMoveEndExplain = false;
    /// <summary>
    /// ３の説明UI表示
    /// </summary>
    void MoveExplain() {
        // Same body as MoveExplainDialog.
        PlayerActor action = Global.PlayerActor();
        NGUITools.SetActive(GameTutorialManager.Get.Indicate_Hand_UI, true);
        Vector3 vec = action.transform.position;
        vec.y += 0.5f;
        Vector3 v3 = Camera.main.WorldToViewportPoint(vec);
        Camera guiCam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
        v3 = guiCam.ViewportToWorldPoint(v3);
        v3.z = 0;
        GameTutorialManager.Get.Indicate_Hand_UI.transform.position = v3;
        Time.timeScale = 0.0f;
        bMoveLeft = true;
        ThirdMoveElasped = 0;
        UILabel[] labels = Explain.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i) {
            if (labels[i].name == "Ment") {
                labels[i].text = GetOrderString();
            }
        }
        NGUITools.SetActive(Move_Indicate, true);

        if (null != action) {
            Start_X = action.transform.position.x;
            action.MoveSkip = false;
        }
        ++Ment_Order;
    }

    /// <summary>
    /// First move phase, called from Click when moveStep is 0. It shows the hand at the player,
    /// pauses time, starts the leftward goal with a zero counter, writes the message and lets the
    /// player move.
    /// </summary>
    void MoveExplainDialog() {
        PlayerActor action = Global.PlayerActor();
        NGUITools.SetActive(GameTutorialManager.Get.Indicate_Hand_UI, true);
        Vector3 vec = action.transform.position;
        vec.y += 0.5f;
        Vector3 v3 = Camera.main.WorldToViewportPoint(vec);
        Camera guiCam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
        v3 = guiCam.ViewportToWorldPoint(v3);
        v3.z = 0;
        GameTutorialManager.Get.Indicate_Hand_UI.transform.position = v3;
        Time.timeScale = 0.0f;
        bMoveLeft = true;
        ThirdMoveElasped = 0;
        UILabel[] labels = Explain.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i) {
            if (labels[i].name == "Ment") {
                labels[i].text = GetOrderString();
            }
        }
        NGUITools.SetActive(Move_Indicate, true);

        if (null != action) {
            Start_X = action.transform.position.x;
            action.MoveSkip = false;
        }
        ++Ment_Order;
    }

    /// <summary>
    /// Distance travelled in the current direction; the phase changes when it passes 4.0.
    /// </summary>
    float ThirdMoveElasped = 0.0f;
    /// <summary>
    /// Second move phase: pauses, switches to the rightward goal, clears the counter, shows the
    /// next message and resets Start_X to the player's current x so earlier travel is not counted.
    /// </summary>
    void MoveRight()
    {
        Time.timeScale = 0.0f;
        bMoveLeft = false;
        ThirdMoveElasped = 0;
        UILabel[] labels = Explain.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i) {
            if (labels[i].name == "Ment")  {
                labels[i].text = GetOrderString();
            }
        }
        NGUITools.SetActive(Move_Indicate, true);
        PlayerActor action = Global.PlayerActor();
        if (null != action) {
            Start_X = action.transform.position.x;
            action.MoveSkip = false;
        }

        ++Ment_Order;
    }

    /// <summary>
    /// Progress of the move step in Click: 0 means the dialog before moving, and 2 is set by
    /// MoveEnd so that the next click leaves the step.
    /// </summary>
    int moveStep = 0;
    /// <summary>
    /// Ends the move step. It hides all panels and the hand, blocks movement, moves the player to
    /// the x halfway between the camera's start and end markers (keeping the start marker's y and
    /// z), resets the camera, resumes time and shows the closing dialog. Example: start x -4 and
    /// end x 4 place the player at x 0.
    /// </summary>
    void MoveEnd()
    {
        InitUI();
        NGUITools.SetActive(GameTutorialManager.Get.Indicate_Hand_UI, false);
        PlayerActor action = Global.PlayerActor();
        if (null != action) {
            action.MoveSkip = true;
        }
        GameObject startObj = Global.GetChild(Camera.main.gameObject, "PlayerStartPosition");
        GameObject endObj = Global.GetChild(Camera.main.gameObject, "PlayerEndPostion");
        Vector3 startV3 = startObj.transform.position;
        Vector3 endV3 = endObj.transform.position;
        Vector3 middleV3 = (startV3 + endV3) / 2.0f;
        action.transform.position = new Vector3(middleV3.x, startObj.transform.position.y, startObj.transform.position.z);
        MoveCamera mc = Camera.main.GetComponent<MoveCamera>();
        if (null != mc) mc.InitializeCamera();

        Time.timeScale = 1.0f;
        NGUITools.SetActive(Explain_Center_UI_Btn, true);
        UILabel[] labels = Explain_Center_UI_Btn.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i) {
            if (labels[i].name == "Ment") {
                labels[i].text = GetOrderString();
            }
        }
        UIButton[] Btn = Explain_Center_UI_Btn.GetComponentsInChildren<UIButton>(true);
        Is_Click_Receive = true;
        Invoke("EnableExplainBtn", 0.1f);
        ++Ment_Order;
        moveStep = 2;
    }

    /// <summary>
    /// Shows the handling panel with the current message.
    /// </summary>
    void FourthStep() {
        NGUITools.SetActive(HandlingUI, true);
        UILabel[] labels = HandlingUI.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i) {
            if (labels[i].name == "Ment") {
                labels[i].text = GetOrderString();
            }
        }
        ++Ment_Order;
    }

    /// <summary>
    /// Sub-state of TStepA_5. FifthStep sets 0, SpawnActor moves 1 to 2, and ActorAttack sets 3.
    /// </summary>
    int fifthStep = 0;

    /// <summary>
    /// Turns off the highlight panel's light effect.
    /// </summary>
    void FifthStep_2() {
        GameObject go = Global.GetChild(Hight_Center_UI, "LightEff");
        if (null != go) {
            NGUITools.SetActive(go, false);
        }
    }

    /// <summary>
    /// Re-enables wave spawning if a wave manager exists, shows the highlight panel with its light
    /// effect and message, and then pauses time.
    /// </summary>
    void FifthStep() {
        if (null != GameStageManager.Get.WaveMng) {
            Time.timeScale = 1.0f;
            GameStageManager.Get.WaveMng.IsSpawnSkip = false;
        }
        NGUITools.SetActive(Hight_Center_UI, true);
        UILabel[] labels = Hight_Center_UI.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i) {
            if (labels[i].name == "Ment") {
                labels[i].text = GetOrderString();
            }
        }
        GameObject go = Global.GetChild(Hight_Center_UI, "LightEff");
        if (null != go) {
            NGUITools.SetActive(go, true);
        }
        UIButton[] Btn = Hight_Center_UI.GetComponentsInChildren<UIButton>(true);
        ++Ment_Order;
        fifthStep = 0;
        Time.timeScale = 0.0f;
    }

    #region 5th
    /// <summary>
    /// Hook for spawned actors. In step 5 with sub-state 1 it resumes play, allows clicks and puts
    /// the actor into its attack state. In step 7 it shows the dialog for sub-states 0 and 1. The
    /// actor is stored before its null check, so a null actor fails on that line.
    /// </summary>
    public void SpawnActor(GameActor actor) {
        TutoActor = actor.gameObject;
        int curStepA = GetCurStepA(-1);
        // Sub-state 1 is not set anywhere in this class, so this branch needs fifthStep to be set
        // elsewhere.
        if (curStepA == TStepA_5 && fifthStep == 1 ) {
            Time.timeScale = 1;
            Is_Click_Receive = true;

            if (null != actor) {
                actor.ChangeState(eState.ATTACK);
            }
            fifthStep = 2;
        }
        else if (curStepA == TStepA_7) {
            // Sub-state 0: the first spawn in step 7 pauses the game under the highlight dialog.
            // Click then enables shooting and moves to sub-state 1.
            if (Seventh_Own_Step == 0) {
                InitUI();
                NGUITools.SetActive(Hight_Center_UI, true);
                UILabel[] labels = Hight_Center_UI.GetComponentsInChildren<UILabel>(true);
                for (int i = 0; i < labels.Length; ++i) {
                    if (labels[i].name == "Ment") {
                        labels[i].text = GetOrderString();
                    }
                }
                ++Ment_Order;
                UIButton[] Btn = Hight_Center_UI.GetComponentsInChildren<UIButton>(true);
                Time.timeScale = 0.0f;
            }
            else if (Seventh_Own_Step == 1) {

                // Sub-state 1: shows the next dialog without advancing the cursor and places
                // Move_Indicate_UI at the camera's start marker, offset by 0.3 in x and 0.5 in y.
                InitUI();

                NGUITools.SetActive(Explain_Center_UI_Btn, true);
                UILabel[] labels = Explain_Center_UI_Btn.GetComponentsInChildren<UILabel>(true);
                for (int i = 0; i < labels.Length; ++i) {
                    if (labels[i].name == "Ment") {
                        labels[i].text = GetOrderString();
                    }
                }
                UIButton[] Btn = Explain_Center_UI_Btn.GetComponentsInChildren<UIButton>(true);


                GameObject startObj = Global.GetChild(Camera.main.gameObject, "PlayerStartPosition");
                if (null != startObj) {
                    Vector3 vec = startObj.transform.position;
                    vec.x += 0.3f;
                    vec.y += 0.5f;
                    Vector3 v3 = Camera.main.WorldToViewportPoint(vec);
                    Camera guiCam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
                    v3 = guiCam.ViewportToWorldPoint(v3);
                    v3.z = 0;
                    GameTutorialManager.Get.Move_Indicate_UI.transform.position = v3;
                }
            }
        }
    }

    /// <summary>
    /// Lets the player shoot again after FirstStep blocked it.
    /// </summary>
    void ShotEnable() {
        PlayerActor action = Global.PlayerActor();
        if (null != action) {
            action.ShotSkip = false;
        }
    }

    /// <summary>
    /// In step 7 sub-state 2 a death hides both move indicators. The tutorial actor list is cleared
    /// on every call, whatever the step.
    /// </summary>
    public void ActorDeath()
    {
        int curStepA = GetCurStepA(-1);

        if (curStepA == TStepA_7 && Seventh_Own_Step == 2 )
        {
            NGUITools.SetActive(GameTutorialManager.Get.Move_Indicate_UI, false);
            NGUITools.SetActive(Move_Indicate, false);
        }

        GameTutorialManager.Get.Tutorial_Actors.Clear();
    }

    /// <summary>
    /// First loot drop in step 7 sub-state 2: skips one message, shows the next, advances once
    /// more, enables the button after 1 s and pauses. The sub-state stays at 2 so that the
    /// following Click moves it to 3.
    /// </summary>
    public void SpawnLootItem() {
        int curStepA = GetCurStepA(-1);
        if (curStepA == TStepA_7 && Seventh_Own_Step == 2 ) {
            Ment_Order += 1;
            NGUITools.SetActive(Explain_Center_UI_Btn, true);
            UILabel[] labels = Explain_Center_UI_Btn.GetComponentsInChildren<UILabel>(true);
            for (int i = 0; i < labels.Length; ++i) {
                if (labels[i].name == "Ment") {
                    labels[i].text = GetOrderString();
                }
            }
            UIButton[] Btn = Explain_Center_UI_Btn.GetComponentsInChildren<UIButton>(true);
            Is_Click_Receive = true;
            Invoke("EnableExplainBtn", 1.0f);
            Ment_Order += 1;
            Seventh_Own_Step = 2;
            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// Bubble item in step 7 sub-state 3: shows the bubble explanation, blocks shooting and pauses.
    /// Click then schedules ExplainSkill.
    /// </summary>
    public void SpawnBubbleItem() {
        int curStepA = GetCurStepA(-1);
        if (curStepA == TStepA_7 && Seventh_Own_Step == 3) {
            NGUITools.SetActive(Explain_Center_UI_Btn, true);
            UILabel[] labels = Explain_Center_UI_Btn.GetComponentsInChildren<UILabel>(true);
            for (int i = 0; i < labels.Length; ++i) {
                if (labels[i].name == "Ment") {
                    labels[i].text = GetOrderString();
                }
            }
            UIButton[] Btn = Explain_Center_UI_Btn.GetComponentsInChildren<UIButton>(true);
            Is_Click_Receive = true;
            Invoke("EnableExplainBtn", 1.0f);
            Ment_Order += 1;
            Global.PlayerActor().ShotSkip = true;
            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// Fills the special gauge by calling IncreaseGauge once per Special.kTotal and then shows the
    /// skill dialog. If UIGameRoot or its SpecialGauge child is missing it returns before any of
    /// this, leaving Seventh_Own_Step unchanged.
    /// </summary>
    void ExplainSkill() {
        Debug.Log("33333");

        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("星星技能说明", "星星技能说明");
        TalkingDataGA.OnEvent("引导", eventData);
        Debug.Log("星星技能说明");
        GameObject go = GameObject.Find("UIGameRoot");
        if (null == go ) {
            return;
        }
        GameObject go_SpecialGauge = Global.GetChild(go, "SpecialGauge");
        if (null == go_SpecialGauge) {
            return;
        }
        USpecialGauge sg = go_SpecialGauge.GetComponent<USpecialGauge>();
        if (null != sg) {
            for (int i = 0; i < (int)Special.kTotal; i++) {
                sg.IncreaseGauge();
            }
        }
        NGUITools.SetActive(Explain_Center_UI_Btn , true);
        UILabel[] labels = Explain_Center_UI_Btn.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i) {
            if (labels[i].name == "Ment") {
                labels[i].text = GetOrderString();
            }
        }
        UIButton[] Btn = Explain_Center_UI_Btn.GetComponentsInChildren<UIButton>(true);
        Is_Click_Receive = true;
        ++Ment_Order;
        Time.timeScale = 0;
        Invoke("EnableExplainBtn", 0.1f);
        // The sub-state ends at 5, so the next Click takes the skill-button branch. The cursor
        // advances twice in this method.
        Seventh_Own_Step = 4;
        Seventh_Own_Step = 5;
        ++Ment_Order;
    }

    /// <summary>
    /// In step 7 it pauses, shows the next dialog and advances the sub-state by one.
    /// </summary>
    void ExplainSkillButton() {
        int curStepA = GetCurStepA(-1);
        if (curStepA == TStepA_7) {
            Time.timeScale = 0;
            NGUITools.SetActive(Explain_Center_UI_Btn, true);
            UILabel[] labels = Explain_Center_UI_Btn.GetComponentsInChildren<UILabel>(true);
            for (int i = 0; i < labels.Length; ++i) {
                if (labels[i].name == "Ment") {
                    Debug.Log(GetOrderString());
                }
                labels[i].text = GetOrderString();
            }
            ++Ment_Order;
            UIButton[] Btn = Explain_Center_UI_Btn.GetComponentsInChildren<UIButton>(true);
            Seventh_Own_Step += 1;
        }
    }

    /// <summary>
    /// Called when a skill starts: resumes time, allows shooting and hides all tutorial panels.
    /// </summary>
    public void SetSkillStart()
    {
        Time.timeScale = 1;
        Global.PlayerActor().ShotSkip = false;
        InitUI(); //设置为不显示提示的UI
    }

    /// <summary>
    /// Called when a skill ends. It does nothing once the clear bonus has been shown; otherwise it
    /// records a continued attack.
    /// </summary>
    public void SetSkilEnd() {
        if (Is_ClearBonuse) {
            return;
        }
        ContinueAttack();
    }

    bool IsContineAttack = false;
    bool Is_ClearBonuse = false;

    /// <summary>
    /// Advances the cursor so that ClearBonus does not advance it a second time.
    /// </summary>
    void ContinueAttack() {
        IsContineAttack = true;
        ++Ment_Order;
    }

    /// <summary>
    /// Either way the cursor has moved one past its earlier value before the bonus text is read: by
    /// ContinueAttack if a skill ended first, otherwise here. Both orders show the same message,
    /// and the method then advances once more.
    /// </summary>
    public void ClearBonus() {
        if (!IsContineAttack) {
            Time.timeScale = 1;
            ++Ment_Order;
        }
        Is_ClearBonuse = true;

        NGUITools.SetActive(Explain_Center_UI, true);
        UILabel[] labels = Explain_Center_UI.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i) {
            if (labels[i].name == "Ment") {
                labels[i].text = GetOrderString();
            }
        }
        ++Ment_Order;
    }

    /// <summary>
    /// Set by StageEnd. Click checks it first in steps 3 and 7 and ends the tutorial instead of
    /// taking any sub-state branch.
    /// </summary>
    bool Stage_end = false;
    /// <summary>
    /// Shows the closing dialog, enables its button after 0.2 s and marks the stage as ended.
    /// </summary>
    public void StageEnd() {
        InitUI();
        NGUITools.SetActive(Explain_Center_UI_Btn, true);
        UILabel[] labels = Explain_Center_UI_Btn.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i) {
            if (labels[i].name == "Ment") {
                labels[i].text = GetOrderString();
            }
        }
        UIButton[] Btn = Explain_Center_UI_Btn.GetComponentsInChildren<UIButton>(true);
        Invoke("EnableExplainBtn", 0.2f);
        Stage_end = true;
        ++Ment_Order;
    }

    /// <summary>
    /// In step 5, an actor attack pauses the game under the highlight dialog and sets the sub-state
    /// to 3.
    /// </summary>
    public void ActorAttack() {
        int curStepA = GetCurStepA(-1);
        if (curStepA == TStepA_5) {
            Time.timeScale = 0;
            InitUI();
            NGUITools.SetActive(Hight_Center_UI, true);
            UILabel[] labels = Hight_Center_UI.GetComponentsInChildren<UILabel>(true);
            for (int i = 0; i < labels.Length; ++i) {
                if (labels[i].name == "Ment") {
                    labels[i].text = GetOrderString();
                }
            }
            UIButton[] Btn = Hight_Center_UI.GetComponentsInChildren<UIButton>(true);
            ++Ment_Order;
            fifthStep = 3;
        }
    }

    /// <summary>
    /// Pauses, shows the highlight panel's first button and allows clicks.
    /// </summary>
    void EnableHighlightBtn() {
        Time.timeScale = 0;
        UIButton[] Btn = Hight_Center_UI.GetComponentsInChildren<UIButton>(true);
        if (Btn.Length > 0) {
            NGUITools.SetActive(Btn[0].gameObject, true);
        }
        Is_Click_Receive = true;
    }

    /// <summary>
    /// In step 5, pauses with the highlight dialog, its button already shown and clicks allowed.
    /// </summary>
    public void MoveAttack() {
        int curStepA = GetCurStepA(-1);
        if (curStepA == TStepA_5) {
            Debug.Log("MoveAttackMoveAttackMoveAttackMoveAttackMoveAttack=======================1");
            InitUI();
            Time.timeScale = 0;
            NGUITools.SetActive(Hight_Center_UI, true);
            UILabel[] labels = Hight_Center_UI.GetComponentsInChildren<UILabel>(true);
            for (int i = 0; i < labels.Length; ++i) {
                if (labels[i].name == "Ment") {
                    labels[i].text = GetOrderString();
                }
            }
            UIButton[] Btn = Hight_Center_UI.GetComponentsInChildren<UIButton>(true);
            if (Btn.Length > 0) {
                NGUITools.SetActive(Btn[0].gameObject, true);
            }
            ++Ment_Order;
            Is_Click_Receive = true;
        }
    }

    /// <summary>
    /// Skips two messages before showing one, so the cursor ends three past its starting value.
    /// </summary>
    void SixthStep() {
        Ment_Order += 2;
        Time.timeScale = 0;
        NGUITools.SetActive(Hight_Center_UI, true);
        UILabel[] labels = Hight_Center_UI.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i) {
            if (labels[i].name == "Ment") {
                labels[i].text = GetOrderString();
            }
        }
        UIButton[] Btn = Hight_Center_UI.GetComponentsInChildren<UIButton>(true);
        if (Btn.Length > 0) {
            NGUITools.SetActive(Btn[0].gameObject, true);
        }
        ++Ment_Order;
        Is_Click_Receive = true;
    }

    /// <summary>
    /// Sub-state of TStepA_7, from 0 to 6. It is moved by Click and the spawn, loot, bubble and
    /// skill hooks; each hook checks for a specific value.
    /// </summary>
    int Seventh_Own_Step = 0;

    /// <summary>
    /// Step 7 setup only resets the sub-state, resumes time and hides the UI. The first dialog
    /// waits for SpawnActor.
    /// </summary>
    void SeventhStep() {
        Seventh_Own_Step = 0;
        Time.timeScale = 1;
        InitUI();
    }
    #endregion

    #region set step
    /// <summary>
    /// Moves to the next list index and runs its setup. Past the last index SetTutorial finds -1
    /// and only hides the UI.
    /// </summary>
    void SetNextStep() {
        CurrentStep += 1;
        SetTutorial(CurrentStep);
    }
    #endregion
    
    /// <summary>
    /// Returns the Ment text of the first loaded row whose MentOder equals Ment_Order, or an empty
    /// string when no row matches.
    /// </summary>
    String GetOrderString() {
        DBC_Message_Tutorial list = Ment_List.Find((DBC_Message_Tutorial d) => {
            return d.MentOder == Ment_Order;
        });
        if (null == list)
            return string.Empty;
        return list.Ment;
    }


    /// <summary>
    /// Jumps to the last list entry, TStepA_8, which saves completion and leaves the scene.
    /// </summary>
    public void EndMoveTutorial() {
        SetTutorial(TStepA_List.Length);
    }

    /// <summary>
    /// Advances the tutorial on a dialog click. It is ignored until a dialog has enabled clicks;
    /// otherwise it hides all panels, resumes time and branches on the current step and its
    /// sub-state.
    /// </summary>
    public void Click() {
        if (!Is_Click_Receive) {
            return;
        }
        InitUI();
        Time.timeScale = 1;
        int curStepA = GetCurStepA(-1);

        Debug.Log("value"+ curStepA);

        if (curStepA == -1) {
            return;
        }
        Debug.Log("TStepA_7" + TStepA_7);

        // Steps 3 and 7 advance internal sub-states here; every other step moves straight to the
        // next list index below.
        if (curStepA == TStepA_7 || curStepA == TStepA_MOVE) {
            // After StageEnd, the tutorial ends 2 s later and no sub-state branch runs.
            if (Stage_end) {

                Dictionary<string, object> eventData = new Dictionary<string, object>();
                eventData.Add("结尾对话", "结尾对话");
                TalkingDataGA.OnEvent("引导", eventData);
                Debug.Log("结尾对话");

                Invoke("EndMoveTutorial", 2.0f);
                return;
            }

            if (curStepA == TStepA_7 && Seventh_Own_Step == 0) {
                ShotEnable();
                Seventh_Own_Step = 1;

                Dictionary<string, object> eventData = new Dictionary<string, object>();
                eventData.Add("攻击引导对话", "大显身手");
                TalkingDataGA.OnEvent("引导", eventData);
                Debug.Log("大显身手");
            } 
            else if (curStepA == TStepA_7 && Seventh_Own_Step == 1) {
                // Sub-state 1: lets the player move, shows the indicator with only the left arrow,
                // and enters sub-state 2, where Update tracks the player.
                PlayerActor action = Global.PlayerActor();
                if (null != action) {
                    action.MoveSkip = false;
                }
                NGUITools.SetActive(Move_Indicate, true);
                GameObject go_Left = Global.GetChild(Move_Indicate, "Left");
                GameObject go_Right = Global.GetChild(Move_Indicate, "Right");
                if (null != go_Left) {
                    NGUITools.SetActive(go_Left, true);
                }
                if (null != go_Right) {
                    NGUITools.SetActive(go_Right, false);
                }
                Seventh_Own_Step = 2;

                Dictionary<string, object> eventData = new Dictionary<string, object>();
                eventData.Add("移动攻击引导", "其它门入侵");
                TalkingDataGA.OnEvent("引导", eventData);
                Debug.Log("其它门入侵");
            } else if (curStepA == TStepA_7 && Seventh_Own_Step == 2) {
                Seventh_Own_Step = 3;

                Dictionary<string, object> eventData = new Dictionary<string, object>();
                eventData.Add("奖励说明", "奖励说明");
                TalkingDataGA.OnEvent("引导", eventData);
                Debug.Log("奖励说明");
            } else if (curStepA == TStepA_7 && Seventh_Own_Step == 3) {

                Dictionary<string, object> eventData = new Dictionary<string, object>();
                eventData.Add("泡泡说明", "泡泡说明");
                TalkingDataGA.OnEvent("引导", eventData);
                Debug.Log("泡泡说明");
                // ExplainSkill runs after 4 s of scaled time, and it sets the sub-state to 5.
                Invoke("ExplainSkill", 4.0f);
            } else if (curStepA == TStepA_7 && Seventh_Own_Step == 4) {
                Debug.Log("22222");
                Time.timeScale = 1;
                // Resumes time before scheduling ExplainSkillButton 1 s later.
                Invoke("ExplainSkillButton", 1.0f);
            } else if (curStepA == TStepA_7 && Seventh_Own_Step == 5) {

                Dictionary<string, object> eventData = new Dictionary<string, object>();
                eventData.Add("点击技能", "点击技能");
                TalkingDataGA.OnEvent("引导", eventData);
                Debug.Log("点击技能");
                // Sub-state 5: shows the skill-button hint with its hand, allows skill use, moves
                // to 6 and pauses. The early return keeps time at 0 instead of falling through.
                NGUITools.SetActive(ExplainSKillBtn_UI, true);
                GameObject go = Global.GetChild(ExplainSKillBtn_UI, "Hand");
                NGUITools.SetActive(go, true);
                Is_Skill_Enable = true;
                Seventh_Own_Step += 1;
                Time.timeScale = 0;
                return;
            } else if (curStepA == TStepA_7 && Seventh_Own_Step == 6) {

                Dictionary<string, object> eventData = new Dictionary<string, object>();
                eventData.Add("奖励掉落说明", "奖励掉落");
                TalkingDataGA.OnEvent("引导", eventData);
                Debug.Log("奖励掉落");
            }

            // Move step: the first click starts the leftward phase; after MoveEnd sets moveStep to
            // 2, the next click leaves the step.
            if (curStepA == TStepA_MOVE) {
                if (moveStep == 0) {
                    MoveExplainDialog();
                    moveStep += 1;

                    Dictionary<string, object> eventData = new Dictionary<string, object>();
                    eventData.Add("移动引导", "移动前的对话");
                    TalkingDataGA.OnEvent("引导", eventData);
                    Debug.Log("移动引导");
                } else if (moveStep == 2) {
                    // Moves to step 7 (index 3). The cursor is then raised by 3, which is the
                    // value SpawnActor reads for its first step-7 dialog; spawning restarts and
                    // the game runs at triple speed.
                    SetNextStep();
                    GameStageManager.Get.WaveMng.IsSpawnSkip = false;
                    // Trace from the greeting: FirstStepDialog shows row 1, the greeting click
                    // advances to 3, ThirdStep shows 3, MoveExplainDialog 4, MoveRight 5 and
                    // MoveEnd 6, leaving 7. Adding 3 gives 10 for step 7's first dialog.
                    Ment_Order += 3;
                    Time.timeScale = 3.0f;

                    Dictionary<string, object> eventData = new Dictionary<string, object>();
                    eventData.Add("移动结束", "移动后的对话");
                    TalkingDataGA.OnEvent("引导", eventData);
                    Debug.Log("移动结束");
                }
            }
        } else {
            // Greeting click advances the cursor once more before SetNextStep moves to the move
            // step, so ThirdStep reads the row after the one skipped here.
            if (curStepA == TStepA_GREETING) {
                if (FistStep_Step == 0) {
                    NGUITools.SetActive(Explain_Center_UI_Btn, true);
                    FistStep_Step = 0;
                    ++Ment_Order;

                    Time.timeScale = 1.0f;
                    Is_Click_Receive = true;
                    Dictionary<string, object> eventData = new Dictionary<string, object>();

                    eventData.Add("开场对话", "开场对话");
                    TalkingDataGA.OnEvent("引导", eventData);
                    Debug.Log("开场对话");
                }
            }

            // Every step other than 3 and 7 moves to the next list index on click, including
            // TStepA_8, where the index goes past the end.
            SetNextStep();

            // curStepA still holds the step that was active before SetNextStep, so this checks
            // whether the click left TStepA_6.
            if (curStepA == TStepA_6) {
                if (!isTStepA_6) {
                    GameStageManager.Get.WaveMng.IsSpawnSkip = false;
                    Time.timeScale = 3.0f;
                    isTStepA_6 = true;
                }
            }
        }

    }
}
