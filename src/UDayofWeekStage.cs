/*
 * Drives the day-of-week stage selection panel. Awake caches child labels, the character sprite,
 * the lobby script and the TweenPosition, and sets the centre highlight from a one-shot global
 * flag. SetInfo reads the current act's world row and asks the player data for the highest cleared
 * level of its spawn table. It then hands stage row i+1 to StageList[i] along with that level.
 * OnBackButton restores the previous act and plays the slide tween in reverse, and OnTween hides
 * the panel only once the tween runs backwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class UDayofWeekStage : MonoBehaviour {
    public GameObject Highlight_Center;
    public List< UDayofWeekStageItem > StageList = new List< UDayofWeekStageItem >() ;

    SceneLobby SceneLobbyScript;
    UILabel DayofWeekStageTitelLabel;
    UISprite CharSprite;
    TweenPosition TweenScript;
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
        // Passing true includes inactive children, so labels are found even while the panel is
        // hidden; matching is by GameObject name, and a later duplicate name overwrites an earlier
        // one.
        UILabel[] labelList = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labelList.Length; ++i) {
            switch (labelList[i].name){
                case "CharChangeLabel":{
                    labelList[i].text = Global.GetUITableString(Type_UIText.WOLRD_BUTTON_02);
                    } break;
                case "DayofWeekStageTitelLabel":{
                        DayofWeekStageTitelLabel = labelList[i];
                    } break;
            }
        }

        UISprite[] spriteList = GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < spriteList.Length; ++i) {
            switch (spriteList[i].name){
                case "CharSprite":{
                        CharSprite = spriteList[i];
                    } break;
            }
        }

        GameObject SceneLobbyObject = GameObject.Find("SceneLobby");
        if (SceneLobbyObject != null) {
            SceneLobbyScript = SceneLobbyObject.GetComponent< SceneLobby >();
        }

        TweenScript = gameObject.GetComponent<TweenPosition>();
        // The tween is disabled so it does not play on load, and IsTweenPlay reads enabled as
        // playing. The component is used here without a null check, so it must be on this object.
        TweenScript.enabled = false;

        // Global.meiri is consumed here: when set, the highlight is shown once and the flag is
        // cleared, so the next Init hides it.
        if (Global.meiri)
        {
            NGUITools.SetActive(Highlight_Center, true);
            Global.meiri = false;
        }
        else
        {
            NGUITools.SetActive(Highlight_Center, false);
        }
    }

    public void SetInfo() {
        DBC_Attribute_World data = DBC_Attribute_World.GetById(Global.PlayerInfo.CurrentAct);
        if (data != null) {
            Global.UISetLabelText(DayofWeekStageTitelLabel, data.NameKOR);
            Global.UISetLabelText(DayofWeekStageTitelLabel, "每日寻宝");

            int currentLevel = Global.PlayerInfo.GetDayofweekClearStage(data.SpawnTableType);
            // Item i is paired with Map_Level i+1, so StageList must be ordered by level. With
            // currentLevel 2, items 0 and 1 (levels 1 and 2) open, and item 2 (level 3) gets the
            // focus in UDayofWeekStageItem.SetInfo.
            for (int i = 0; i < StageList.Count; ++i) {
                int actIndex = data.SpawnTableType;
                int stageLevel = i + 1;
                var stageList = DBC_Attribute_Stage.First(d => d.StageTableName == actIndex && d.Map_Level == stageLevel);
                // An item whose level has no stage row keeps whatever state it had.
                if(stageList != null) {
                    StageList[i].SetInfo(stageList, currentLevel);
                }
            }
        }
    }
    public void SelectCharacterClass(int selectClass) {
        ClientCharacterData websiteData= Global.PlayerInfo.GetCharacterClass(selectClass);
        if(websiteData != null)
            Global.UISetSprite(CharSprite, websiteData.AttributeChar.Icon_Name);
    }

    public void OnHighlight_Center(){
        NGUITools.SetActive(Highlight_Center, true);
    }
    public void OnoffHighlight_Center(){
        NGUITools.SetActive(Highlight_Center, false);
    }

    public void OnTween() {
        if (null == TweenScript)
            return;
        // A Forward direction means the panel is sliding in, so nothing is hidden. After
        // PlayReverse in OnBackButton the direction is reversed, and this call deactivates the
        // panel.
        if (TweenScript.direction == AnimationOrTween.Direction.Forward)
            return;
        if(gameObject != null)
            NGUITools.SetActive(gameObject, false);
    }

    public bool IsTweenPlay() {
        if(null == TweenScript)
            return false;
        if(TweenScript.enabled == true)
            return true;
        return false;
    }

    public void OnBackButton() {
        SceneLobby lobbyScene = Global.GetLobbyScene();
        if (lobbyScene != null) {
            // The act is rolled back before the lobby view reopens, and nothing at all happens
            // when no lobby scene is found.
            Global.PlayerInfo.CurrentAct = Global.PlayerInfo.PrevAct;
            lobbyScene.OpenRuneHold();

            TweenPosition tweenStrement = gameObject.GetComponent<TweenPosition>();
            if (tweenStrement != null) {
                tweenStrement.PlayReverse();
            }
        }
    }
}
