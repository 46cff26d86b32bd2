/*
 * Runs the iOS login screen. Awake localizes the button labels, caches the network label and shows
 * a notice that matches current reachability. The Facebook and Game Center buttons start their
 * managers. The guest button asks for confirmation first, and only a confirmed answer hides the
 * button, stores guest credentials and then authenticates or joins based on the saved SendAuth
 * flag.
 */
using UnityEngine;

public class ULoginIOS : MonoBehaviour
{
    public GameObject GuestLoginButtonObject;
    public GameObject NetworkStateObject;

    private UILabel NetworkStateLabel;


    // Use this for initialization
    void Awake()
    {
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
        UILabel[] LabelArray = this.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < LabelArray.Length; i++)
        {
            switch (LabelArray[i].name)
            {
                case "GuestLoginLabel":
                    LabelArray[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_164);
                    break;
                case "LoginGameCenterLabel":
                    LabelArray[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_327);
                    break;
                case "LoginFacebookLabel":
                    LabelArray[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_325);
                    break;
                case "NetworkStateLabel":
                    NetworkStateLabel = LabelArray[i];
                    break;
            }
        }
        // Runs after the label loop so NetworkStateLabel is cached before any text is written to
        // it.
        CheckNetwork();
    }

    public void OnFacebookLogin()
    {
        GameFacebookManager.Get.Init();
    }

    public void OnGameCenterLogin()
    {
        GameCenterManager.Get.Init();
    }

    public void OnGuestLogin()
    {
        UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_178), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, ResultGuestLogin);
    }

    /// <summary>
    /// A declined confirmation changes nothing and leaves the guest button visible.
    /// </summary>
    private void ResultGuestLogin(bool result)
    {
        if (result)
        {
            NGUITools.SetActive(GuestLoginButtonObject, false);
            Global.PlayerInfo.UserToken = "0000";
            // The user ID is a fixed prefix followed by the MAC address that GameManager reports.
            Global.PlayerInfo.UserID = "AOS" + GameManager.Get.GetMacAddress();

            Global.GuestLogin = true;

            TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());

            // The preference defaults to false, so a device where SendAuth was never saved sends a
            // join request instead of auth.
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
    }

    /// <summary>
    /// LAN and any state not listed hide the notice. Carrier data and no connection show it, each
    /// with its own table text.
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
