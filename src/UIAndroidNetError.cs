/*
 * Keeps one persistent instance, set in Awake and returned by Get, that survives scene loads.
 * SetOk hides it and ToSet raises ToSendSet. Update clears that flag and asks SceneLogin to
 * recheck the network whenever IsBackGame reports true.
 */
using UnityEngine;

public class UIAndroidNetError : MonoBehaviour
{
    private static UIAndroidNetError instance;
    public static UIAndroidNetError self;
    public bool ToSendSet = false;

    public static UIAndroidNetError Get()
    {
        return instance;
    }

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        instance = this;
    }

    public void ToSet()
    {
        ToSendSet = true;
    }

    public bool IsBackGame()
    {
        return false;

    }

    public void SetBackGame(bool b)
    {
    }

    public void SetOk(string type)
    {
        NGUITools.SetActive(this.gameObject, false);
    }

   private void Update()
    {
        if(IsBackGame())
        {
            SetBackGame(false);
            ToSendSet = false;
            SceneLogin.CheckNetwork();
        }
    }
}
