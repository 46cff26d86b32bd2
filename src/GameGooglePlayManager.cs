/*
 * A lazily created singleton that signs the player in through Social.localUser. On success it
 * records the login type and then either re-authenticates with the game server or joins it.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;


public class GameGooglePlayManager
{

    private bool WaitingForAuth = false;

    static GameGooglePlayManager _instance = null;
    public static GameGooglePlayManager Get
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameGooglePlayManager();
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

    void Login()
    {
        // Ignores a second request while an authentication is still pending. The flag is cleared
        // in the callback whether sign-in succeeded or failed.
        if (WaitingForAuth)
        {
            return;
        }
        WaitingForAuth = true;

        Social.localUser.Authenticate((bool success) =>
        {
            WaitingForAuth = false;

            if (success)
            {
                string star_key = "login_type";
                GameDataSerializeManager.SetString(star_key, "login_type_gogleplay");

                // The stored "SendAuth" flag picks the path: auth followed by SendTask2 when it is
                // set, otherwise a join with the current UserID.
                if (GameDataSerializeManager.GetBool("SendAuth", false) == true)
                {
                    GameNetSendWrapperManager.Get.SendAuth();
                    GameNetSendWrapperManager.Get.SendTask2();

                }
                else
                {

                    GameNetSendWrapperManager.Get.SendJoin(Global.PlayerInfo.UserID);
                }
            }
        });
    }

    public void Logout()
    {
        
    }
}
