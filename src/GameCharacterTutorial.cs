/*
 * Singleton tutorial stepper. OnTouch advances TutorialState by one enum value per touch; from
 * CLOSE_WND it finishes by saving the CharTutorial flag and ending the popup event. After every
 * step, both lobby panels refresh their tutorial buttons.
 */
using UnityEngine;

// 로비 캐릭터 강화 튜토리얼
public class GameCharacterTutorial : MonoBehaviour
{
    private static GameCharacterTutorial _instance = null;
    public static GameCharacterTutorial Get
    {
        get
        {
            if (null == _instance)
            {
                // Reuses an object named GameCharacterTutorial in the scene before creating one,
                // and adds the component only when it is missing.
                GameObject find_obj = GameObject.Find("GameCharacterTutorial");
                if (null == find_obj)
                    find_obj = new GameObject("GameCharacterTutorial");

                _instance = find_obj.GetComponent<GameCharacterTutorial>();
                if (null == _instance)
                    _instance = find_obj.AddComponent<GameCharacterTutorial>();
            }
            return _instance;
        }
    }

    public eCharTutorialState TutorialState { get; set; }

    void OnDestroy()
    {
        // Clearing the static reference lets Get build a fresh instance after this one is
        // destroyed.
        if (_instance == this)
            _instance = null;
    }

    public bool IsTutorial()
    {
        return TutorialState != eCharTutorialState.NONE;
    }

    // 다음 단계로
    public void OnTouch()
    {
        if (IsTutorial() == false)
            return;

        if (TutorialState == eCharTutorialState.CLOSE_WND)
        {
            TutorialState = eCharTutorialState.NONE;
            GameDataSerializeManager.SetBoolUserID("CharTutorial", true);
            PopupManager.Get.PopupEventEnd();
        }
        else
        {
            // Relies on the steps being consecutive enum values ending at CLOSE_WND.
            TutorialState = (eCharTutorialState)((int)TutorialState + 1);
        }

        SceneLobby lobby = Global.GetLobbyScene();
        if (lobby != null)
        {
            if (lobby.CharacterStatePanelScript != null) lobby.CharacterStatePanelScript.SetTutorialButtonCheck();
            if (lobby.CharacterListPanelScript != null) lobby.CharacterListPanelScript.SetTutorialButtonCheck();
        }
    }
}
