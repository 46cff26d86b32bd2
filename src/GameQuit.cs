/*
 * Lazily creates one GameQuit object on first access to Get, kept across scene loads, whose Quit
 * asks the application to exit.
 */
using UnityEngine;

public class GameQuit : MonoBehaviour
{
    static GameQuit _instance = null;
    public static GameQuit Get
    {
        get
        {
            if (null == _instance)
            {
                GameObject obj = new GameObject("GameQuit");
                _instance = obj.AddComponent<GameQuit>();
                DontDestroyOnLoad(obj);
            }
            return _instance;
        }
    }

    public void Quit()
    {
        Application.Quit();
    }
}
