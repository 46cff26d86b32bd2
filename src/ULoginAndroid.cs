/*
 * Runs the Android login screen. On Awake it requests the version and then logs in right away with
 * a fixed token and user ID. It also sets the analytics account to the device ID and sends the
 * auth and follow-up task requests. The Facebook and guest buttons only log a message, and the
 * Google Play button starts its manager first.
 */
using UnityEngine;

public class ULoginAndroid : MonoBehaviour
{
    public GameObject GuestLoginButtonObject;
    public GameObject NetworkStateObject;

    private UILabel NetworkStateLabel;

    // Use this for initialization
    void Awake()
    {
        Debug.Log( "ULoginAndroid" );
        Init();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void Init()
    {
		// The version request goes out before the auth and task requests that newLogin sends.
		GameNetSendWrapperManager.Get.SendVersion();
		newLogin();
    }

	 public void newLogin()
	{
		Debug.Log("newLogin");
		Global.PlayerInfo.UserToken = "0000";
		Debug.Log("--------");
		Global.PlayerInfo.UserID = "AOS"+"12344234343";
		Debug.Log("----------------888888888");
		TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
		GameNetSendWrapperManager.Get.SendAuth();
		GameNetSendWrapperManager.Get.SendTask2();
	}

    public void OnFacebookLogin()
    {
        NGUIDebug.Log("OnFacebookLogin");
    }

    public void OnGooglePlayLogin()
    {

        GameGooglePlayManager.Get.Init();
        NGUIDebug.Log("OnGooglePlayLogin");
    }

    public void OnGuestLogin()
    {
        NGUIDebug.Log("OnGuestLogin");
    }

    /// <summary>
    /// Marks the session as guest and builds the user ID from the MAC address reported by
    /// GameManager. It then authenticates or joins depending on the stored flag.
    /// </summary>
    private void ResultGuestLogin()
    {
        Global.PlayerInfo.UserToken = "0000";
        Global.PlayerInfo.UserID = "AOS" + GameManager.Get.GetMacAddress();

        Global.GuestLogin = true;

        TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());

        // The SendAuth preference defaults to false, so on a device where it was never saved a
        // join request with the new ID is sent instead of auth.
        if (GameDataSerializeManager.GetBool("SendAuth", false))
        {
            Debug.Log("ResultGuestLogin");
            GameNetSendWrapperManager.Get.SendAuth();
            GameNetSendWrapperManager.Get.SendTask2();
        }
        else
        {
            GameNetSendWrapperManager.Get.SendJoin(Global.PlayerInfo.UserID);
        }
    }

    /// <summary>
    /// Hides the network notice on LAN. Carrier data and no connection each show the notice with
    /// their own table text, and any other state hides it.
    /// </summary>
    private void CheckNetwork()
    {
        switch (Application.internetReachability)
        {
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                NGUITools.SetActive(NetworkStateObject, false);
                break;
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                NGUITools.SetActive(NetworkStateObject, true);
                Global.UISetLabelText(NetworkStateLabel, Global.GetUITableString(Type_UIText.UI_TEXT_247));
                break;
            case NetworkReachability.NotReachable:
                NGUITools.SetActive(NetworkStateObject, true);
                Global.UISetLabelText(NetworkStateLabel, Global.GetUITableString(Type_UIText.UI_TEXT_248));
                break;
            default:
                NGUITools.SetActive(NetworkStateObject, false);
                break;
        }
    }
}
