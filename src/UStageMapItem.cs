/*
 * Controls one stage node on the stage map. SetInfo takes the stage row and the player's clear
 * level and decides the node's look: open with a star slider, closed, locked, or focused as the
 * next stage to try. OnLevelSelect allows choosing stages up to one past the clear level; Ready
 * then records the choice and opens the lobby's ready screen. The node also shows up to four
 * pictures of friends currently at this stage. OnPhotoOpen fans the pictures out, and they fold
 * back two seconds after the forward tween ends.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UStageMapItem : MonoBehaviour
{
	/// <summary>
	/// 토치 오브젝트
	/// </summary>
	public GameObject TutorialObject;
	SceneLobby SceneLobbyScript;
	/// <summary>
	/// 현재 레벨
	/// </summary>
	int ClearLevel;
	/// <summary>
	/// 현재 도전 가능한 레벨
	/// </summary>
	public int ChallengeLevel;
	/// <summary>
	/// 레벨 라벨 
	/// </summary>
	public UILabel LevelLabel;
	/// <summary>
	///  포커스 스프라이트
	/// </summary>
	public GameObject FocusSpriteObject;
	/// <summary>
	/// 캐릭터 스프라이트 
	/// </summary>
	GameObject CharSpriteObject;
	/// <summary>
	/// 오픈 level 스프라이트
	/// </summary>
	GameObject OpenLevelSpriteObject;
	/// <summary>
	/// 닫힌 level  스프라이트
	/// </summary>
	GameObject CloseLevelSpriteObjet;
	/// <summary>
	/// 잠김 Stage스프라이트
	/// </summary>
	GameObject StageLockSpriteObject;
	/// <summary>
	/// 해당  Stage 에 플레이어가 기록한  기록 정보
	/// </summary>
	public DBC_Attribute_Stage CurrentStageData;
	/// <summary>
	/// 스테이지 잠금 테이블 정보
	/// </summary>
	DBC_Attribute_StageLock StageLockData;
	/// <summary>
	/// 카카오 친구들의 이미지 
	/// </summary>
	List<UITexture> KakaoImageList = new List<UITexture>();
	/// <summary>
	/// 카카오 친구들의 이미지 이동
	/// </summary>
	List<TweenPosition> KakaoImageTweenPosList = new List<TweenPosition>();
	/// <summary>
	/// 카카오 친구들의 이미지 확대
	/// </summary>
	List<TweenScale> KakaoImageTweenScaleList = new List<TweenScale>();
	/// <summary>
	/// 카카오 친구들의 정보
	/// </summary>
	List<ClientFriendData> StageFriendList = new List<ClientFriendData>();
	/// <summary>
	/// 카카오 친구들의 기본 이미지
	/// </summary>
	Texture KakaoNoneImage;
	/// <summary>
	/// 다운로드가 끝난 이미지의 갯수
	/// </summary>
	int KakaoImageComplateCount = 0;
	/// <summary>
	/// 별 그림 슬라이더
	/// </summary>
	UISlider StarCount;
	/// <summary>
	/// 카카오 친구 이미지 버튼 활성 여부
	/// </summary>
	bool KakaoImageButtonActive = true;
	
	void Awake()
	{
		Init();
	}
	
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Recounts from zero while some downloads are pending and writes each finished picture
		// into the matching slot. Once every friend's picture is done, the recount stops.
		if(KakaoImageComplateCount < StageFriendList.Count)
		{
			KakaoImageComplateCount = 0;
			for(int i=0; i< StageFriendList.Count; ++i)
			{
				if(StageFriendList[i].IsImageDownloadComplete() == true)
				{
					KakaoImageComplateCount++;
					KakaoImageList[i].mainTexture = StageFriendList[i].KakaoImage;
				}
			}
		}
	}
	
	/// <summary>
	/// 켜저있는 동안 
	/// </summary>
	void OnEnable()
	{
		// Each time the node is enabled, the pictures are hidden and their placeholders restored,
		// and every tween is put back at its from pose so a new animation starts folded.
		for(int i=0; i<KakaoImageList.Count; ++i)
		{
			NGUITools.SetActive(KakaoImageList[i].gameObject, false);
			KakaoImageList[i].mainTexture = KakaoNoneImage;
		}
		KakaoImageComplateCount = 0;
		
		for(int i=0; i<KakaoImageTweenPosList.Count; ++i)
		{
			KakaoImageTweenPosList[i].transform.localPosition = KakaoImageTweenPosList[i].from;
		}
		
		for(int i=0; i<KakaoImageTweenScaleList.Count; ++i)
		{
			KakaoImageTweenScaleList[i].transform.localScale = KakaoImageTweenScaleList[i].from;
		}
		// 새 튜토리얼
		NGUITools.SetActive(TutorialObject, false);
	}
	
	void Init()
	{
		UILabel[] labels = GetComponentsInChildren<UILabel>(true);
		for(int i=0 ; i< labels.Length ; ++i)
		{
			switch (labels[i].name) 
			{
				case "LevelLabel":
					LevelLabel = labels[i];
					break;
			}
		}
		
		// Looks for up to four picture slots, from KakaoImage_01 to KakaoImage_04. Slots that are
		// missing are skipped, so the list may hold fewer than four.
		for(int i=1; i<5; ++i)
		{
			string str = string.Format("KakaoImage_0{0}", i);
			GameObject obj = Global.FindChild(gameObject, str);
			
			if(obj != null)
				KakaoImageList.Add(obj.GetComponent<UITexture>());
		}
		
		UISlider[] sliders = GetComponentsInChildren<UISlider>(true);
		for( int i=0 ; i< sliders.Length ; ++i)
		{
			switch (sliders[i].name) 
			{
			// The star slider is picked up only if its child is named exactly StartCount.
			case "StartCount":
				StarCount = sliders[i];
				break;

			default:
				break;
			}
		}
		
		// The first slot's starting texture becomes the placeholder for all slots.
		if(KakaoImageList.Count > 0)
			KakaoNoneImage = KakaoImageList[0].mainTexture;
		
		FocusSpriteObject			= Global.FindChild(gameObject, "FocusSprite");
		OpenLevelSpriteObject		= Global.FindChild(gameObject, "OpenLevelSprite");
		CloseLevelSpriteObjet		= Global.FindChild(gameObject, "CloseLevelSprite");	
		CharSpriteObject			= Global.FindChild(gameObject, "CharSpriteObject");	
		StageLockSpriteObject		= Global.FindChild(gameObject, "StageLockSprite");
		
		GameObject lobbyObj = GameObject.Find("SceneLobby");
		if(lobbyObj != null)
			SceneLobbyScript = lobbyObj.GetComponent<SceneLobby>();

		// 역삼각혁명 연출효과 리스트들 연결
		for(int i=0; i<KakaoImageList.Count; ++i)
		{
			NGUITools.SetActive(KakaoImageList[i].gameObject, false);
			
			TweenPosition tweenPos = KakaoImageList[i].gameObject.GetComponent<TweenPosition>();
			if(tweenPos != null)
			{
				// Tweens start disabled; OnPhotoOpen starts them and OnTween disables them again.
				tweenPos.enabled = false;
				KakaoImageTweenPosList.Add( tweenPos );
			}
			
			TweenScale tweenScale = KakaoImageList[i].gameObject.GetComponent<TweenScale>();
			if(tweenScale != null)
			{
				tweenScale.enabled = false;
				KakaoImageTweenScaleList.Add( tweenScale );
			}
		}

		NGUITools.SetActive(OpenLevelSpriteObject, false);
		NGUITools.SetActive(CloseLevelSpriteObjet, true);
		NGUITools.SetActive(FocusSpriteObject, false);	
		NGUITools.SetActive(StageLockSpriteObject, false);	
		NGUITools.SetActive(TutorialObject, false);
	}
	
	/// <summary>
	/// 스테이지 정보를 포인터로 넘김
	/// </summary>
	void Ready()
	{
		if(CurrentStageData == null)
		{
			UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_02), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);					
		}
		else
		{
			// Saves the chosen map level under a key that includes the current act.
			GameDataSerializeManager.SetIntUserID(string.Format("ActSelectPosiont_{0}", Global.PlayerInfo.CurrentAct), CurrentStageData.Map_Level);
			
			// 현재 스테이지 ID
			Global.PlayerInfo.CurrentStageID = CurrentStageData.ID;	
			
			if(SceneLobbyScript != null)
			{
				// On level 1, with the focus marker showing, the hand hint is hidden before the
				// tutorial is finished.
				if(FocusSpriteObject.active == true &&
					CurrentStageData.Map_Level == 1)
				{
					NewTask newTask = Global.GetNewTask();
					newTask.SetNewHandHide();
				}
				GameStartTutorial.Get.FinishTutorial();
				SceneLobbyScript.OnReadyOpen();
			}

			Global.setCurStage(CurrentStageData.Map_Level);
		}
	}
	
	/// <summary>
	/// 레벨 선택 
	/// </summary>
	public void OnLevelSelect()
	{		
		if(CurrentStageData != null)
		{
			// Example: after SetInfo with clearLevel 5, levels 1 to 6 open Ready, and level 7 or
			// higher shows a message.
			if(CurrentStageData.Map_Level > ChallengeLevel)
			{
				UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText. WOLRD_TEXT_02), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
			}
			else
			{
				Ready();
			}
		}
		else
		{
			UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_02), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);					
		}
	}
	
	/// <summary>
	/// 초기화
	/// </summary>
	public void Reset()
	{
		NGUITools.SetActive(OpenLevelSpriteObject, false);
		NGUITools.SetActive(CloseLevelSpriteObjet, true);
		NGUITools.SetActive(FocusSpriteObject, false);
		NGUITools.SetActive(StageLockSpriteObject, false);
		NGUITools.SetActive(TutorialObject, false);

		CurrentStageData = null;
	}
	
	/// <summary>
	/// 스테이지 정보 셋팅
	/// </summary>
	public void SetInfo(DBC_Attribute_Stage stage, int clearLevel, ref int startnum)
	{
		ClearLevel = clearLevel;
		ChallengeLevel = clearLevel+1;
		CurrentStageData = stage;

		NGUITools.SetActive(CharSpriteObject, false);
		if(CurrentStageData != null)
			Global.UISetLabelText( LevelLabel , CurrentStageData.Map_Level.ToString());
		
		if(CurrentStageData != null)
		{
			// 오픈 빌 레벨보다 낮을 경우.
			if(CurrentStageData.Map_Level <= ClearLevel)
			{
				NGUITools.SetActive(OpenLevelSpriteObject, true);
				NGUITools.SetActive(CloseLevelSpriteObjet, false);
				NGUITools.SetActive(StageLockSpriteObject, false);

				StageLockData = null;
				startnum = RefreshScore();
			}		
			else
			{
				NGUITools.SetActive(OpenLevelSpriteObject, false);
				NGUITools.SetActive(CloseLevelSpriteObjet, true);
				NGUITools.SetActive(FocusSpriteObject, false);	

				if(CurrentStageData != null)
				{
					// A lock row for this stage ID puts the lock sprite on. The lock is ignored
					// once the player has unlocked the stage.
					StageLockData = DBC_Attribute_StageLock.First(d => d.StageID ==  CurrentStageData.ID);
					if( StageLockData != null )
						if( Global.PlayerInfo.CheckUnlockStage( CurrentStageData.ID ) == true )
							StageLockData = null;
				}
				
				if(StageLockData != null)
				{					
					NGUITools.SetActive(StageLockSpriteObject, true);
				}
				else
				{					
					NGUITools.SetActive(StageLockSpriteObject, false);
				}
			}
			
			// The focus marker goes only on the stage whose level equals ChallengeLevel, which is
			// the next one to try.
			if(CurrentStageData.Map_Level == ChallengeLevel)
			{
				NGUITools.SetActive(FocusSpriteObject, true);	
				//새 튜토리얼
				if(ChallengeLevel == 1)
				{
					// Invoke finds the method by its name after half a second, so renaming
					// ntStorySelectLevel_Tutorial would stop this call.
					Invoke("ntStorySelectLevel_Tutorial",0.5f);				
				}
				if(ChallengeLevel > 0)
				{					
					NewTask newTask = Global.GetNewTask();
					
					// Example: with ChallengeLevel 1, addNT equals NT_TYPEHEAD_AFTSCENES. Each
					// higher level adds one.
					int addNT = (ChallengeLevel + NewTask.NT_TYPEHEAD_AFTSCENES-1);
					
					newTask.openNewTask(addNT);
					newTask.clearNewTask(addNT);
					newTask.setNewTask(addNT,0,null);
				}
			}
			else
			{
				NGUITools.SetActive(FocusSpriteObject, false);
			}
		}
		else
		{
			NGUITools.SetActive(OpenLevelSpriteObject, false);
			NGUITools.SetActive(CloseLevelSpriteObjet, true);
			NGUITools.SetActive(FocusSpriteObject, false);	
		}
	}

	public void ntStorySelectLevel_Tutorial()
	{
		int count = Global.GetLobbyScene().getStageCount();
		// The nhSprite hint shows only while the lobby reports a stage count of zero.
		if(count == 0)
		{
			GameObject nhSprite = Global.FindChild(gameObject, "nhSprite");
			nhSprite.SetActive(true);
		}
		else
		{
			GameObject nhSprite = Global.FindChild(gameObject, "nhSprite");
			nhSprite.SetActive(false);
		}
	}

	
	/// <summary>
	/// 스코어 갱신 
	/// </summary>
	public int RefreshScore()
	{		
		if(CurrentStageData != null)
		{
			Protocol.StageData stageData = Global.PlayerInfo.StageList.Find( d => d.StageID == CurrentStageData.ID);
			if(stageData != null)
			{
				Debug.Log("stageData.Score=" + stageData.Score);

				// Star counts 1, 2 and 3 fill the slider to 0.33, 0.67 and 1. Any other count
				// leaves it empty.
				int startnum = Global.PlayerInfo.GetStarCount( stageData.Score , CurrentStageData.PerfectScore);
				
				float fPer = 0.0f;
				
				if(startnum == 1)
				{
					fPer = 0.33f;
				}
				else if(startnum == 2)
				{
					fPer = 0.67f;
				}
				else if(startnum == 3)
				{
					fPer = 1f;
				}
				
				Global.UISetProgress(StarCount, fPer, (int)1);
				
				return startnum;
			}
		}
		// When there is no stage data or no saved record, the slider is emptied and 0 is returned.
		Global.UISetProgress(StarCount, 0, (int)1);	
		
		return 0;
	}
	
	/// <summary>
	/// 카카오 친구 이미지 트윈 시작
	/// </summary>
	public void OnPhotoOpen()
	{
		if(KakaoImageButtonActive == false)
			return;
		
		for(int i=0; i<KakaoImageTweenPosList.Count; ++i)
		{
			KakaoImageTweenPosList[i].PlayForward();
		}
		for(int i=0; i<KakaoImageTweenScaleList.Count; ++i)
		{
			KakaoImageTweenScaleList[i].PlayForward();
		}
		
		KakaoImageButtonActive = false;
	}
	
	// Tween_FinishCB
	// 카카오 친구 이미지 트윈 종료
	public void OnTween()
	{		
		// This is the tween-finish callback. It checks the first scale tween: if it was playing
		// forward, the fan-out just ended and the fold-back is scheduled for two seconds later.
		// Otherwise the fold-back has ended, so the tweens are disabled and OnPhotoOpen is allowed
		// again. With no scale tweens, the second path runs at once.
		if(KakaoImageTweenScaleList.Count> 0 
			&& KakaoImageTweenScaleList[0].direction == AnimationOrTween.Direction.Forward)
		{
			Invoke("ReversePhoto", 2.0f);
			return;
		}
		
		for(int i=0; i<KakaoImageTweenPosList.Count; ++i)
		{
			KakaoImageTweenPosList[i].enabled = false;
		}
		for(int i=0; i<KakaoImageTweenScaleList.Count; ++i)
		{
			KakaoImageTweenScaleList[i].enabled = false;
		}
		
		KakaoImageButtonActive = true;
	}
	
	/// <summary>
	/// 카카오 친구 이미지 트윈 반대로 실행
	/// </summary>
	void ReversePhoto()
	{
		for(int i=0; i<KakaoImageTweenPosList.Count; ++i)
		{
			KakaoImageTweenPosList[i].PlayReverse();
		}
		for(int i=0; i<KakaoImageTweenScaleList.Count; ++i)
		{
			KakaoImageTweenScaleList[i].PlayReverse();
		}
	}
	
	/// <summary>
	/// 모든 카카오 친구 이미지 삭제
	/// </summary>
	public void ClearKakaoImage()
	{
		for(int i=0; i<KakaoImageList.Count; ++i)
		{
			NGUITools.SetActive(KakaoImageList[i].gameObject, false);
		}
		
		StageFriendList.Clear();
	}
	
	/// <summary>
	/// 카카오 친구 이미지 갱신
	/// </summary>
	public void RefreshKakaoImage()
	{
		StageFriendList.Clear();
		// Picks friends whose HighStage + 1 equals this stage's ID, in the dictionary's
		// enumeration order, and stops at four.
		foreach(var user in Global.PlayerInfo.FriendInfo.FriendDataList)
		{
			if(CurrentStageData != null
				&& user.Value.HighStage+1 == CurrentStageData.ID)
			{
				if(StageFriendList.Count < 4)
				{
					StageFriendList.Add(user.Value);
				}
				else
				{
					break;
				}
			}
		}
		
		for(int i=0; i<StageFriendList.Count; ++i)
		{
			Debug.Log(StageFriendList[i].szName);
			Debug.Log(StageFriendList[i].ProfileImageUrl);
		}
		
		// Resetting the count makes Update assign the pictures again. Only one slot per chosen
		// friend is shown; the remaining slots are hidden.
		KakaoImageComplateCount = 0;
		for(int i=0; i<KakaoImageList.Count; ++i)
		{
			if(i<StageFriendList.Count)
			{
				NGUITools.SetActive(KakaoImageList[i].gameObject, true);
			}
			else
			{
				NGUITools.SetActive(KakaoImageList[i].gameObject, false);
			}
		}
	}

	public void SetStartTutorial(bool active)
	{
		// The tutorial marker changes only on the level 1 node, and only while the start tutorial
		// is running.
		if(CurrentStageData != null 
		   && GameStartTutorial.Get.IsTutorial()
		   && CurrentStageData.Map_Level == 1)
		{
			NGUITools.SetActive(TutorialObject, active);
		}
	}
}
