// Stand-in for the AdBrix ad-tracking SDK wrapper: events are logged.
using UnityEngine;

public class ADBrixManager
{
    static ADBrixManager instance;

    public static ADBrixManager GetInstance()
    {
        if (instance == null) instance = new ADBrixManager();
        return instance;
    }

    public void FirstExperience(string activity, string param)
    {
        Debug.Log("ADBrix FirstExperience " + activity + " " + param);
    }
}
