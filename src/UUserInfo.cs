/*
 * Runs the account info panel. Each time it is enabled, Init caches the USetup component, writes
 * fixed literal captions into named labels, and then the nickname and ID from PlayerInfo are
 * written. The panel also opens the settings and help panels, sends options when it closes and can
 * quit the application.
 */
using System.Collections.Generic;
using UnityEngine;

public class UUserInfo : MonoBehaviour
{
	public GameObject SetupPanel;
	public GameObject HelpPanel;
	public GameObject ExitPanel;

	public UILabel NicknameValue;
	public UILabel myIdValue;

	/// <summary>
	/// Set from SetupPanel during Init. It stays null when SetupPanel is unassigned or has no
	/// USetup component.
	/// </summary>
	public USetup SetupPanelScript{ get; protected set; }

	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void Init()
	{
		InitClass();
		
		UILabel[] labelArray = GetComponentsInChildren<UILabel>(true);
		int arraySize = labelArray.Length;
		
		for(int i = 0; i < arraySize; ++i)
		{
			switch(labelArray[i].name)
			{
				case "SetupTitleLabel":
					labelArray[i].text = "账户信息";
					break;
				case "Nickname":
					labelArray[i].text = "玩家昵称";
					break;
				case "NicknameValue":
					labelArray[i].text = "玩家昵称";
					break;
				case "myId":
					labelArray[i].text = "玩家ID";
					break;
				case "myIdValue":
					labelArray[i].text = "1234";
					break;
			}
		}
	}

	private void InitClass()
	{
		if(SetupPanel != null)
		{
			SetupPanelScript = SetupPanel.GetComponent<USetup>();
		}
	}

	private void OnEnable()
	{
		// Init writes literal text into the labels named NicknameValue and myIdValue, so it must
		// run before the player's nickname and ID are written. When the public fields point at
		// those same children, the player data is what remains on screen.
		Init();
		Debug.Log("================>>>>>" +Global.PlayerInfo.UserInfoData.NickName+"     "+Global.PlayerInfo.UserInfoData.ID);

		Global.UISetLabelText(NicknameValue,Global.PlayerInfo.UserInfoData.NickName);
		Global.UISetLabelText(myIdValue,Global.PlayerInfo.UserInfoData.ID);
	}

	public void OnTween()
	{

	}

	public void OnClose()
	{
		// 옵션 저장
		GameNetSendWrapperManager.Get.SendOption();
		// The options request is sent before the panel is hidden.
		NGUITools.SetActive(gameObject, false);
	}

	public void openSettingPanel()
	{
		//点击设置设置模块打点
		Dictionary<string, object> userData = new Dictionary<string, object>();
		// The analytics event records the button name and the lobby's stage count before the
		// settings panel is shown.
		userData.Add("按钮名字", "设置按钮");
		userData.Add("关卡进度", Global.GetLobbyScene().getStageCount());
		TalkingDataGA.OnEvent("主界面各个入口", userData);
		Global.SetUIActive(SetupPanel, true);
	}

	public void openHelpPanel()
	{
		Global.SetUIActive(HelpPanel,true);
	}

	public void ExitGame()
	{
		Global.GetLobbyScene().toExit();
	}

	public void Exit(bool b)
	{
		// Only true quits the application; false does nothing.
		if(b)
		{
			Application.Quit();
		}
	}
}
