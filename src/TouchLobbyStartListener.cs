/*
 * Lobby start screen component that on Awake fills its ScreenTouchLabel with the TITLE_08 UI
 * string, and keeps a TouchDown handler on EasyTouch's touch-down event while enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class TouchLobbyStartListener : MonoBehaviour 
{
    static Dictionary<string, int> vc;

    private void OnEnable()
    {
        // Unsubscribed on both disable and destroy, so the static event does not keep calling a
        // disabled or destroyed object.
        EasyTouch.On_TouchDown += TouchDown;
    }
    
    private void OnDisable()
    {
        UnsubScriptEvent();
    }

    private void OnDestroy()
    {
        UnsubScriptEvent();
    }

    private void UnsubScriptEvent()
    {
        EasyTouch.On_TouchDown -= TouchDown;
    }

    private void TouchDown(Gesture gesture)
    {


    }

    private void Awake()
    {
        Init();
    }

    private void Init()
    {
        UILabel[] array = this.GetComponentsInChildren<UILabel>();

        for (int i=0; i<array.Length; ++i)
        {
            switch(array[i].name)
            {
                case "ScreenTouchLabel":
                    {
                        array[i].text = Global.GetUITableString(Type_UIText.TITLE_08);
                    }
                    break;
            }
        }
    }
}
