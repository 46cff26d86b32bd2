/*
 * A single lazily created instance reached through Get. It is a plain class, not a component, so
 * Unity never calls its Start or Update; the only method that does work logs whether the game is
 * shown.
 */
using UnityEngine;
using Facebook.MiniJSON;


public class GameFacebookManager
{
   
    static GameFacebookManager _instance = null;
    public static GameFacebookManager Get
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameFacebookManager();
            }
            return _instance;
        }
    }

    void Start()
    {
    }

    void Update()
    {

    }

    public void Init()
    {
        
    }

    public void OnInitComplete()
    {
    }

    void OnHideUnity(bool isGameShown)
    {
        Debug.Log("Is game showing? " + isGameShown);
    }

    void Login()
    {
    }

    public void Logout()
    {
    }
}
