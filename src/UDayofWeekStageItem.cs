/*
 * Shows one level slot of the day-of-week stage list and starts that level when tapped. Init
 * caches the level label, the star slider and the state child objects, and leaves the slot closed
 * and unfocused. SetInfo, called by the parent panel, stores the stage row and treats currentLevel
 * as the highest cleared level and the next one as the level to challenge. It then shows the slot
 * as open, closed or focused. OnLevelSelect uses the same stored values to either refuse a locked
 * level or set the current stage and open the lobby's ready view.
 */
using UnityEngine;
using Protocol;

public class UDayofWeekStageItem : MonoBehaviour {
    SceneLobby SceneLobbyScript;
    DBC_Attribute_Stage CurrentStageData = null;
    /// <summary>
    /// Highest cleared level; SetInfo always sets ChallengeLevel to one more than this.
    /// </summary>
    int ClearLevel = 0;
    int ChallengeLevel = 0;
    UILabel LevelLabel;
    GameObject FocusSpriteObject;
    GameObject CharSpriteObject;
    GameObject OpenLevelSpriteObject;
    GameObject CloseLevelSpriteObjet;
    UISlider StarCount;
    void Awake() {
        Init();
    }

    void Start() {
    }

    void Update() {
    }

    void OnEnable() {
    }

    void Init( ) {
        UILabel[] labelList = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labelList.Length; ++i) {
            switch (labelList[i].name){
                case "LevelLabel":{
                        LevelLabel = labelList[i];
                    } break;
            }
        }

        UISlider[] SliderList = GetComponentsInChildren<UISlider>(true);
        for (int i = 0; i < SliderList.Length; ++i) {
            switch (SliderList[i].name){
                case "StartCount":{
                        StarCount = SliderList[i];
                    } break;
                default:
                    break;
            }
        }


        FocusSpriteObject = Global.FindChild(gameObject, "FocusSprite");
        OpenLevelSpriteObject = Global.FindChild(gameObject, "OpenLevelSprite");
        CloseLevelSpriteObjet = Global.FindChild(gameObject, "CloseLevelSprite");
        CharSpriteObject = Global.FindChild(gameObject, "CharSpriteObject");

        GameObject SceneLobbyObject = GameObject.Find("SceneLobby");
        if (SceneLobbyObject != null) {
            SceneLobbyScript = SceneLobbyObject.GetComponent< SceneLobby >();
        }

        NGUITools.SetActive(OpenLevelSpriteObject, false);
        NGUITools.SetActive(CloseLevelSpriteObjet, true);
        NGUITools.SetActive(FocusSpriteObject, false);
    }

    public void SetInfo(DBC_Attribute_Stage stage, int currentLevel ) {
        
        if (stage == null) {
            return;
        }

        CurrentStageData = stage;
        ClearLevel = currentLevel;
        // Example: currentLevel 3 gives ClearLevel 3 and ChallengeLevel 4. A level 2 slot shows
        // open with its stars, level 4 shows closed but focused, and level 5 shows closed and
        // unfocused.
        ChallengeLevel = currentLevel + 1;

        NGUITools.SetActive(CharSpriteObject, false);

        if(CurrentStageData != null){
            // The closed branch hides the focus, but the challenge check below sets it again, so
            // the final focus depends only on Map_Level == ChallengeLevel.
            if (CurrentStageData.Map_Level <= ClearLevel){
                NGUITools.SetActive(OpenLevelSpriteObject, true);
                NGUITools.SetActive(CloseLevelSpriteObjet, false);
                RefreshScore();
            }else{
                NGUITools.SetActive(OpenLevelSpriteObject, false);
                NGUITools.SetActive(CloseLevelSpriteObjet, true);
                NGUITools.SetActive(FocusSpriteObject, false);
            }

            if(CurrentStageData.Map_Level == ChallengeLevel){
                NGUITools.SetActive(FocusSpriteObject, true);
             }else{
                NGUITools.SetActive(FocusSpriteObject, false);
                }

            if (CurrentStageData != null) {
                Global.UISetLabelText(LevelLabel, CurrentStageData.Map_Level.ToString());
            }
        }else{
            NGUITools.SetActive(OpenLevelSpriteObject, false);
            NGUITools.SetActive(CloseLevelSpriteObjet, true);
            NGUITools.SetActive(FocusSpriteObject, false);
        }
    }

    public void OnCharacterChange() {
    }
    
    public void RefreshScore() {
        if (CurrentStageData != null) {
            Debug.Log("CurrentStageData.ID" + CurrentStageData.ID); 
            // Stars come from the player's saved score for this stage ID. With no saved entry, or
            // no stored stage row, the slider falls through to 0.
            StageData stageData = Global.PlayerInfo.StageList.Find(d => d.StageID == CurrentStageData.ID);
            if (stageData != null) {
                int starCount = Global.PlayerInfo.GetStarCount(stageData.Score, CurrentStageData.PerfectScore);
                Debug.Log("starCount" + starCount);
                Debug.Log("stageData.Score" + stageData.Score);
                Debug.Log("stageData.Score" + CurrentStageData.PerfectScore);
                // The star count maps to thirds of the slider: 1 gives 0.33, 2 gives 0.66 and 3
                // gives 1.0; any other count leaves 0.
                float startRatio = 0f;
                if ( starCount == 1 ) {
                    startRatio = 0.33f;
                } else if ( starCount == 2 ) {
                    startRatio = 0.66f;
                } else if ( starCount == 3 ) {
                    startRatio = 1.00f;
                }

                Global.UISetProgress(StarCount, startRatio );
                return;
            }
        }

        Global.UISetProgress( StarCount, 0f );
    }

    public void OnLevelSelect() {
        // This is written before the checks, so it is set even when the level is refused.
        Global.openLevel = ChallengeLevel;
        if (CurrentStageData != null ) {
            // Only levels above the challenge level are refused; cleared levels and the challenge
            // level itself can be entered.
            if(CurrentStageData.Map_Level > ChallengeLevel) {
                UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.WOLRD_TEXT_02),UCommonMessageBoxTypeA.eMessageType.Message_OK,null);
            } else {
                Global.PlayerInfo.CurrentStageID = CurrentStageData.ID;
                if (SceneLobbyScript != null ) {
                    SceneLobbyScript.OnReadyOpen();
                }
            }
        } else{
            // Reached when SetInfo has never stored a stage row for this slot.
            UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_01),UCommonMessageBoxTypeA.eMessageType.Message_OK,null);
        }
    }
}
