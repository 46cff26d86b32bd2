/*
 * Signs the local user in through Unity's Social API. On success it stores the user id and name,
 * records the login type, and sends either an auth request plus a task request or a join request,
 * depending on the saved SendAuth flag. Get lazily creates one plain instance.
 */
using UnityEngine;
using CTypes;

public class GameCenterManager
{

    private static GameCenterManager _instance = null;
    public static GameCenterManager Get
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameCenterManager();
            }
            return _instance;
        }
    }

	// Use this for initialization
	void Start () 
    {
	    
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    public void Init()
    {        
        Login();
    }

    public void Login()
    {
        Social.localUser.Authenticate(ProcessAuthentication);
    }

    /// <summary>
    /// Authentication callback; on failure it only logs, and the player info and saved login type
    /// are left unchanged.
    /// </summary>
    void ProcessAuthentication(bool success)
    {
        if (success)
        {
            Global.PlayerInfo.UserID = Social.localUser.id;
            Global.PlayerInfo.UserName = Social.localUser.userName;

            string login_type = "login_type";
            GameDataSerializeManager.SetString(login_type, "login_type_apple");


            if (GameDataSerializeManager.GetBool("SendAuth", false))
            {
                GameNetSendWrapperManager.Get.SendAuth();

                GameNetSendWrapperManager.Get.SendTask2();
            }
            else
            {
                GameNetSendWrapperManager.Get.SendJoin(Global.PlayerInfo.UserID);
            }
        }
        else
        {
            Debug.Log("Failed to authenticate");
        }    
    }

    public void Logout()
    {
    }
}
