/*
 * Runs the rank dungeon lobby panel: a scrolling player ranking list, the player's own rank, a
 * countdown, and the start, reward and back buttons. Awake binds the labels and sets up the list
 * box with OnUpdateList as its row-fill callback. SetInfo stores the reward flag, grade, open flag
 * and end time, then calls RefreshAll. RefreshAll chooses which buttons are shown and scrolls the
 * list near the player's own rank. Each frame, Update drives the list box and rewrites the
 * remaining time while the dungeon is open.
 */
using System;
using UnityEngine;

public class URankDungeonList : MonoBehaviour 
{
	public GameObject CompensationButton;
	public GameObject GameStartButton;
	public GameObject RemainTimeObject;
	public GameObject ReadyObject;
	public URankDungeonListBox RankDungeonListBoxInfo;

	private TweenPosition TweenScript;
	private UILabel ThisweekGroupLabel;
	private UILabel RemainTimeLabel;

	private bool Reward;
	private int Grade;
	private bool IsOpen;
	private float EndSecond;
	private DateTime EndTime;

	void Awake()
	{
		Init();
		// Init has to run first so the labels and the tween are bound before the list is built.
		// The list then starts scrolled to row 0.
		RankDungeonListBoxInfo.Init(this.OnUpdateList);
		RankDungeonListBoxInfo.ChangeItemPosition(0, GameRankDungeonPlayerListManager.Get.GetCount());
	}

	void OnEnable()
	{
		// These three objects stay hidden each time the panel is enabled, until RefreshAll decides
		// which of them to show. GameStartButton is not touched here.
		NGUITools.SetActive(CompensationButton, false);
		NGUITools.SetActive(RemainTimeObject, false);
		NGUITools.SetActive(ReadyObject, false);
	}

	void Update()
	{
		RankDungeonListBoxInfo.Update();
		UpdateRemainTime();
	}
	
	/// <summary>
	/// Row-fill callback for the grid helper. It returns false when the index has no player entry,
	/// including rows past the end of the list, or when the row object has no URankDungeonItem. The
	/// helper then returns that row to its pool.
	/// </summary>
	bool OnUpdateList(int index, GameObject itemObject, bool forceUpdate)
	{ 
		ClientUserScoreInfo info = GameRankDungeonPlayerListManager.Get.GetAtByIndex(index);
		if( info == null )
			return false;

		URankDungeonItem item = itemObject.GetComponent<URankDungeonItem>();
		if( null == item )
			return false;
		
		item.ChangeInfo(info);
		return true;
	}

	void Init()
	{
		UILabel[] pLabels = GetComponentsInChildren<UILabel>(true);
		for(int i=0; i<pLabels.Length; ++i)
		{
			switch(pLabels[i].name)
			{
			// 텍스트
			case "CompensationLabel":
				pLabels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_133);
				break;
				
			case "GameStartButtonLabel":
				pLabels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_134);
				break;
				
			case "MyRankDescLabel":
				pLabels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_135);
				break;
				
			case "RankDungeonDescLabel":
				pLabels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_136);
				break;
				
			case "RankItemInfoButtonLabel":
				pLabels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_137);
				break;
				
			case "RemainTimeDescLabel":
				pLabels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_138);
				break;
				
			case "RankDungeonTitelLabel":
				pLabels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_139);
				break;
			case "ReadyLabel":
				pLabels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_252);
				break;

			// 오브젝트
			case "ThisweekGroupLabel":
				ThisweekGroupLabel = pLabels[i];
				break;

			case "RemainTimeLabel":
				RemainTimeLabel = pLabels[i];
				break;
								
			default:
				break;
			}
		}
		
		TweenScript = this.GetComponent<TweenPosition>();
		TweenScript.enabled = false;
	}
	
	void UpdateRemainTime()
	{
		if(IsOpen == false)
			return;
		
		// Hours is only the hour part of the span, so whole days drop out. For example, 25 hours
		// 10 minutes left formats as 1 and 10.
		TimeSpan ts = EndTime - DateTime.Now;
		
		string FormatString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_140), ts.Hours, ts.Minutes);
		Global.UISetLabelText(RemainTimeLabel, FormatString);
	}
	
	public void OnStartGameButton()
	{
		// The value 5 selects both the world whose SpawnTableType is 5 and the stage whose
		// StageTableName is 5 at Map_Level 0. CurrentAct is assigned before the stage lookup, so
		// it stays changed even when no stage matches.
		int type =  5;
		DBC_Attribute_World World = DBC_Attribute_World.First( d => d.SpawnTableType == type );
		if(World != null)
		{
			Global.PlayerInfo.CurrentAct = World.ID;
			DBC_Attribute_Stage Stage = DBC_Attribute_Stage.First( d => d.StageTableName == type && d.Map_Level == 0 );
			if(Stage != null)
			{
				Global.PlayerInfo.CurrentStageID = Stage.ID;
				
				SceneLobby LobbyScene = Global.GetLobbyScene();
				if(LobbyScene != null)
				{
					LobbyScene.OnReadyRankDungen();
				}
			}
		}
	}
	
	public void OnRewardButton()
	{
		GameNetSendWrapperManager.Get.SendRankReward();
	}
	
	public void OnRewordItemInfo()
	{
		SceneLobby LobbyScene = Global.GetLobbyScene();
		if(LobbyScene != null)
		{
			LobbyScene.OpenRankDungeonItemInfo(Grade);
		}
	}
	
	/// <summary>
	/// The end time is fixed against the local clock when this is called. For example, endSecond
	/// 3600 gives EndTime one hour from now, and UpdateRemainTime counts down toward it.
	/// </summary>
	public void SetInfo(bool reward, int grade, bool isOpen, int endSecond)
	{
		Reward = reward;
		Grade = grade;
		IsOpen = isOpen;
		
		EndSecond = endSecond;
		EndTime = DateTime.Now + TimeSpan.FromSeconds(EndSecond);
		
		RefreshAll();
	}
	
	/// <summary>
	/// Changes only the reward flag. Grade, IsOpen and EndTime keep the values from the last full
	/// SetInfo call.
	/// </summary>
	public void SetInfo(bool reward)
	{
		Reward = reward;
		RefreshAll();
	}
	
	public void RefreshReward()
	{
		Reward = false;
		RefreshAll();
	}
	
	public void RefreshAll()
	{
		// There are three layouts. A pending reward shows the reward button and the countdown. An
		// open dungeon with no pending reward shows the start button and the countdown. Otherwise
		// only the ready object is shown.
		if(Reward == true)
		{
			NGUITools.SetActive(CompensationButton, true);
			NGUITools.SetActive(GameStartButton, false);
			NGUITools.SetActive(RemainTimeObject, true);
			NGUITools.SetActive(ReadyObject, false);
		}
		else
		{
			if(IsOpen == true)
			{
				NGUITools.SetActive(CompensationButton, false);
				NGUITools.SetActive(GameStartButton, true);
				NGUITools.SetActive(RemainTimeObject, true);
				NGUITools.SetActive(ReadyObject, false);
			}
			else
			{
				NGUITools.SetActive(CompensationButton, false);
				NGUITools.SetActive(GameStartButton, false);
				NGUITools.SetActive(RemainTimeObject, false);
				NGUITools.SetActive(ReadyObject, true);
			}
		}
		
		if(Global.PlayerInfo.MyRanking > 0)
			Global.UISetLabelText(ThisweekGroupLabel, "我的排名：" + Global.PlayerInfo.MyRanking);
		else
			Global.UISetLabelText(ThisweekGroupLabel, "我的排名还没入榜，加油！");
		
		
		DBC_Type_RankingGroup groupinfo = DBC_Type_RankingGroup.GetById(Grade);
		if(groupinfo != null)
		{
		}
		
		// 리스트 아이템 갱신
		if(GameRankDungeonPlayerListManager.Get.GetCount() > 3)
		{
			// With more than three entries the list scrolls so the player's row is in view. For
			// example, with 10 entries: rank 7 starts the view at row 5, rank 10 (the last) starts
			// it at row 7, and rank 0 or ranks 1–2 start it at row 0.
			int nRank = GameRankDungeonPlayerListManager.Get.GetRank(Global.PlayerInfo.UserInfoData.NickName);
			if(nRank == 0)
			{
				RankDungeonListBoxInfo.ChangeItemPosition(0, GameRankDungeonPlayerListManager.Get.GetCount());
			}
			else if(nRank == GameRankDungeonPlayerListManager.Get.GetCount())
			{
				RankDungeonListBoxInfo.ChangeItemPosition(nRank-3, GameRankDungeonPlayerListManager.Get.GetCount());
			}
			else if(nRank > 2)
			{
				RankDungeonListBoxInfo.ChangeItemPosition(nRank-2, GameRankDungeonPlayerListManager.Get.GetCount());
			}
			else
			{
				RankDungeonListBoxInfo.ChangeItemPosition(0, GameRankDungeonPlayerListManager.Get.GetCount());
			}
		}
		else
		{
			RankDungeonListBoxInfo.ChangeItemPosition(0, GameRankDungeonPlayerListManager.Get.GetCount());
		}
	}
	
	public void OnTween()
	{
		if(TweenScript == null)
			return;
		
		if(TweenScript.direction == AnimationOrTween.Direction.Forward)
			return;
	}
	
	public bool IsTweenPlay()
	{
		if(TweenScript == null)
			return false;
		
		if(TweenScript.enabled == true)
			return true;
		
		return false;
	}
	
	public void OnBackButton()
	{
		SceneLobby LobbyScene = Global.GetLobbyScene();
		if(LobbyScene != null)
		{
			// CurrentAct is restored from PrevAct before the rune panel opens. The panel then
			// plays its tween in reverse to slide out.
			Global.PlayerInfo.CurrentAct = Global.PlayerInfo.PrevAct;
			LobbyScene.OpenRuneHold();
			
			TweenPosition Tween = this.gameObject.GetComponent<TweenPosition>();
			if(Tween != null)
			{
				Tween.PlayReverse();
			}
		}
	}
}
