/*
 * Hands the mode-selection panel's button and tutorial calls to the URuneHold component on the
 * same GameObject. The component is looked up on first use and cached, and while none is attached
 * every call does nothing.
 */
using UnityEngine;

// 모드 선택 패널(룬홀드) 버튼 처리: 같은 패널의 URuneHold 로 넘긴다
public class UMapJLManager : MonoBehaviour
{
    URuneHold RuneHold;

    URuneHold Hold
    {
        get
        {
            if (RuneHold == null)
                RuneHold = GetComponent<URuneHold>();
            return RuneHold;
        }
    }

    public void OnDayofWeekDungeonButton()
    {
        if (Hold != null) Hold.OnDayofWeekDungeonButton();
    }

    public void OnStoryDungeonButton()
    {
        if (Hold != null) Hold.OnStoryDungeonButton();
    }

    public void OnStartGameButton()
    {
        if (Hold != null) Hold.OnStartGameButton();
    }

    public void SetStartTutorial(bool active)
    {
        if (Hold != null) Hold.SetStartTutorial(active);
    }
}
