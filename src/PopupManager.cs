/*
 * Shows lobby popups one at a time in a fixed priority: finish rewards, event rewards, pet
 * purchase message, tutorial, review prompt, upgrade check, buy-event message. A busy flag blocks
 * ShowPopup while one is open. OnClose clears the flag and calls ShowPopup again, so closing one
 * popup brings up the next pending one. PopupEventEnd clears the flag without showing anything.
 */
using UnityEngine;

public class PopupManager : MonoBehaviour
{
	
	private static PopupManager _instance = null;
	/// <summary>
	/// Finds an existing PopupManager in the scene, or creates a GameObject carrying a new one.
	/// </summary>
	public static PopupManager Get
	{
		get
		{
			if (null == _instance)
			{
				_instance = FindObjectOfType( typeof( PopupManager ) ) as PopupManager;
				
				if( null == _instance )
				{
					GameObject	Obj	=	new GameObject( "PopupManager" );
					_instance	=	Obj.AddComponent( typeof( PopupManager ) ) as PopupManager;
				}
			}
			return _instance;
		}
	}
	
	
	bool	Is_Popup = false;
	
	public void PopupEventEnd()
	{
		Is_Popup = false;
	}

	void Start()
	{

	}

	void Update()
	{

	}
	
	public void ShowPopup()
	{
		if (Is_Popup)
			return;

		if (Global.FinishRewards != null && Global.FinishRewards.Count > 0)
		{
			if (ShowFinishRewards())
				Is_Popup = true;
		}
		else if (Global.EventRewards != null && Global.EventRewards.Count > 0)
		{
			if (ShowEventRewars())
				Is_Popup = true;
		}
		else if (ShowPetBuyMessage())
		{
			Is_Popup = true;
		}
		else if (ShowTutorial())
		{
			Is_Popup = true;
		}
		else if (ShowReview())
		{
			Is_Popup = true;
		}
		else if (ShowUpgrade())
		{
			Is_Popup = true;
		}
		else if (ShowBuyEventMessage())
		{
			Is_Popup = true;
		}
		
	}
	
	public void OnClose()
	{
		Is_Popup = false;
		ShowPopup();
	}
	
	bool ShowFinishRewards()
	{
		// The first reward is removed whether or not it could be shown. When it could not,
		// ShowPopup runs again to try the next pending item.
		if (Global.Reward.ShowItem(Global.FinishRewards[0]))
		{
			Global.FinishRewards.RemoveAt(0);
			return true;
		}
		else
		{
			Global.FinishRewards.RemoveAt(0);
			ShowPopup();
			return false;
		}
	}
	
	bool ShowEventRewars()
	{
		SceneLobby lobby = Global.GetLobbyScene();
		if (null == lobby)
			return false;
		
		if (lobby.OnShowDailyEvent(Global.EventRewards[0]))
		{
			Global.EventRewards.RemoveAt(0);
			return true;
		}
		else
		{
			Global.EventRewards.RemoveAt(0);
			ShowPopup();
			return false;
		}
	}

	bool ShowBuyEventMessage()
	{
		SceneLobby lobby = Global.GetLobbyScene();
        if (null != lobby && lobby.ShwoEventMessage())
            return true;

        return false;
	}

	bool ShowBeginerSetStore()
	{
		SceneLobby lobby = Global.GetLobbyScene();
        if (null != lobby && lobby.ShowBiginerSetStore())
            return true;
        
        return false;
	}
	
	bool ShowPetBuyMessage()
	{
		ClientPetData pet = GamePetConditionBuyManager.Get.CheckBuy();

		if (pet != null)
        {
			string msg = string.Empty;
			string key = string.Empty;

			msg = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_117), pet.AttributePet.Name) ;
			key = string.Format("CheckBuy={0}", pet.AttributePet.Name) ;
			// Marks this pet's CheckBuy key in per-user storage before showing the message.
			GameDataSerializeManager.SetBoolUserID(key, true);
            UCommonMessageBoxTypeA.Get.SendMsg( msg, UCommonMessageBoxTypeA.eMessageType.Message_OK, ResultPetConditionMessage );
            return true;
        }
        return false;
	}

	/// <summary>
	/// Callback for the OK button. It shows the message again while CheckBuy still returns a pet,
	/// then continues the chain through OnClose.
	/// </summary>
	public void ResultPetConditionMessage(bool result)
	{
		ClientPetData pet = GamePetConditionBuyManager.Get.CheckBuy();
		
		if (pet != null)
		{
			string msg = string.Empty;
			string key = string.Empty;
			
			msg = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_117), pet.AttributePet.Name) ;
			key = string.Format("CheckBuy={0}", pet.AttributePet.Name) ;
			GameDataSerializeManager.SetBoolUserID(key, true);
			UCommonMessageBoxTypeA.Get.SendMsg( msg, UCommonMessageBoxTypeA.eMessageType.Message_OK, ResultPetConditionMessage );
		}
		else
		{
			OnClose();
		}
	}
	
	
	bool ShowTutorial()
	{
		// Passes the player's cleared-stage value for the current act to the lobby, which decides
		// whether a tutorial starts.
		int currentAct	=	Global.PlayerInfo.GetClearStage(Global.PlayerInfo.CurrentAct);
		SceneLobby lobby = Global.GetLobbyScene();
		
		if (null != lobby)
			return lobby.StartTutorial(currentAct);
		
		return false;
	}

	bool ShowReview()
	{

		return false;
	}

	/// <summary>
	/// Accepting opens the address from UI text 319 and sends the review two seconds later;
	/// declining stores a per-user ReviewCancel flag.
	/// </summary>
	void OnResultReview(bool result)
	{
		if (result)
		{
			string url = Global.GetUITableString(Type_UIText.UI_TEXT_319);
			Application.OpenURL(url);
			Invoke("ReviewSend", 2.0f);
		}
		else
		{
			GameDataSerializeManager.SetBoolUserID("ReviewCancel", true);
		}
	}

	public void ReviewSend()
	{
		GameNetSendWrapperManager.Get.SendReview();
	}
	
	bool ShowUpgrade()
	{
		bool result = GameConditionUpgradeManager.Get.CheckUpgrade();
	
		return result;
	}
}
