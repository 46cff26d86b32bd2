/*
 * Drives the login screen. On Awake it localizes button labels, caches the labels it writes to
 * later, hides the network-state indicator, sends a version request and starts a login at once.
 * Each login path sets a fixed token and an "AOS"-prefixed user ID in Global.PlayerInfo before it
 * sends its requests. Guest login first goes through a confirmation box. Its callback then either
 * authenticates or sends a join request, depending on a saved flag.
 */
using UnityEngine;

public class ULoginPC : MonoBehaviour
{
	public GameObject GuestLoginButtonObject;
	public GameObject NetworkStateObject;
	public GameObject InputLoginButtonObject;

	UILabel InputIDLabel;
	UILabel LoginStateLabel;
	UILabel NetworkStateLabel;

	void Awake()
	{
		Init();
	}

	void Start()
	{
	}

	void OnEnable()
	{
		NGUITools.SetActive(NetworkStateObject, false);
	}

	void Init()
	{
		// The true argument includes inactive children, so labels under hidden objects are still
		// found and cached.
		UILabel [] labelScripts = this.GetComponentsInChildren<UILabel>(true);
		for ( int i = 0; i < labelScripts.Length; ++i )
		{
			switch ( labelScripts[ i ].name )
			{
			case "GuestLoginLabel":
				{
					labelScripts[ i ].text = Global.GetUITableString( Type_UIText.UI_TEXT_164 );
				}
				break;

			case "StartLobbyButtonLabel":
				{
					labelScripts[ i ].text = Global.GetUITableString( Type_UIText.UI_TEXT_324 );
				}
				break;

			case "NetworkStateLabel":
				{
					NetworkStateLabel = labelScripts[ i ];
				}
				break;

			case "InputIDLabel":
				{
					InputIDLabel = labelScripts[ i ];
				}
				break;

			case "LoginStateLabel":
				{
					LoginStateLabel = labelScripts[ i ];
				}
				break;
			}
		}

		// This runs after the loop because InputIDLabel is only assigned inside it.
		Global.UISetLabelText( InputIDLabel, Global.GetUITableString( Type_UIText.UI_TEXT_301 ) );

		NGUITools.SetActive(NetworkStateObject, false);
		GameNetSendWrapperManager.Get.SendVersion();

        // Login starts here without any button press. OnLogin repeats the same sequence.
        newLogin();
	}

	public void OnLogin()
	{
        newLogin();
	}

	public void newLogin()
	{
		// These are the same identity values that ResultGuestLogin writes, so both paths produce
		// the same UserID for a given GetMacAddress result.
		Global.PlayerInfo.UserToken="0000";

        Global.PlayerInfo.UserID = "AOS" + GameManager.Get.GetMacAddress();
		GameNetSendWrapperManager.Get.SendAuth();
		GameNetSendWrapperManager.Get.SendTask2();
	}
    public void OnKakaoLogin()
    {
        ADBrixManager.GetInstance().FirstExperience("KaKaoTalkConnectTry", string.Empty);
    }

	public void OnGuestLogin()
	{
		// ResultGuestLogin is passed as the callback and receives the user's choice from the box.
		UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_178), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, ResultGuestLogin);
	}

	public void OnTutorialStart( bool result )
	{
		{
			Global.AttributeInfo.Player_Weapon										 = DBC_Attribute_Weapon.GetById(4171); // 초기에 지급되는 무기셋을 4171로 클라이언트에서 하드코딩.
			Global.AttributeInfo.Selected_Character_Attribute = DBC_Attribute_Char.GetById(1101);
			Global.AttributeInfo.Selected_Pet_Attribute								 = DBC_Attribute_Pet.GetById( Global.PlayerInfo.PetInfoData.EquipPetID );

			GameFrameManager.Get.ChangeFrame( eFrame.FRAME_GAME, eScene.SCENE_LOAD );

		}
	}
	
	void ResultGuestLogin( bool result )
	{
		// A false result leaves the button, the player info and the network untouched.
		if ( result )
		{
			NGUITools.SetActive(GuestLoginButtonObject, false);

			Global.PlayerInfo.UserToken = "0000";

            Global.PlayerInfo.UserID = "AOS" + GameManager.Get.GetMacAddress();
			Global.GuestLogin		 = true;

			TDGAAccount.SetAccount( TalkingDataGA.GetDeviceId() );
			
			// The stored "SendAuth" flag defaults to false when absent. When it is set, auth and
			// task requests are sent. Otherwise a join request is sent with the new user ID.
			if( GameDataSerializeManager.GetBool( "SendAuth", false ) )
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

	void CheckNetwork()
	{
		// LAN reachability hides the indicator. Carrier data and no connection each show it with
		// their own table string.
		switch ( Application.internetReachability )
		{
		case NetworkReachability.ReachableViaLocalAreaNetwork:
		{
			NGUITools.SetActive(NetworkStateObject, false);
		}
		break;

		case NetworkReachability.ReachableViaCarrierDataNetwork:
		{
			NGUITools.SetActive(NetworkStateObject, true);
			Global.UISetLabelText( NetworkStateLabel, Global.GetUITableString(Type_UIText.UI_TEXT_247) );
		}
		break;

		case NetworkReachability.NotReachable:
		{
			NGUITools.SetActive(NetworkStateObject, true);
			Global.UISetLabelText( NetworkStateLabel, Global.GetUITableString(Type_UIText.UI_TEXT_248) );
		}
		break;

		default:
		{
			NGUITools.SetActive(NetworkStateObject, false);
		}
		break;
		}
	}
}
