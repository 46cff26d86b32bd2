using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class GameTutorialManager : MonoBehaviour {
	public Vector3 tempPos;  // 풀릴 때의 카메라 위치  

	static private GameTutorialManager _instance = null;
	static public GameTutorialManager Get
	{
		get
		{
			if(null == _instance)
			{
				_instance = FindObjectOfType(typeof(GameTutorialManager)) as GameTutorialManager;
				if(null == _instance)
				{
					GameObject go = new GameObject("GameSpawnManager");
					_instance = go.AddComponent(typeof(GameTutorialManager)) as GameTutorialManager;
				}
			}
			return _instance;
		}
	}

	private GameActor myEntity;

	#region UI
	public GameObject Talk_Imgae_UI;						// 캐릭터 상태 대화 이미지  
	public GameObject MinimapHighlight_UI;					// 미니맵 하이라이트 UI 
	public GameObject Indicate_UI;							// 지시선 화살표 바닥에서 UI 
	public GameObject HandUI;								// UI 위치 지시선  
	public GameObject GameActorIndicate_UI;					// 화살표 지시선 
	public GameObject PlayerMoveIndicate_UI;				// 캐릭터 이동 지시선  
	public GameObject Indicate_Hand_UI;						// 구울 힐바타임 조건 UI 위치지시선 
	public GameObject Gauage_Indicate_UI;					// 게이지UI 
	public GameObject Move_Indicate_UI;						// 이동 UI 지시선 
	public GameObject MoveTutorial_UI;						// 이동 튜토리얼 
	private Vector3 Hand_Base_Pos;							// Hand_UI 초기화용 
	#endregion

	public int StateStep { get; set; } 
	public Type_Tutorial Reserve_State { get; set; }
	private Dictionary<Type_Tutorial, List<DBC_Message_Tutorial>> Type_Talk_Datas = new Dictionary<Type_Tutorial, List<DBC_Message_Tutorial>>();	// [DB] 튜토리얼 텍스트 리스트  
	private Dictionary<Type_Tutorial, bool> Complete_Dic = new Dictionary<Type_Tutorial, bool>();											// 튜토리얼 완료 리스트  
	public bool IsSpawn { get; set; }						// 사용할 엔티티가 스폰 했는지  
	public bool IsSpawnActorClick { get; set; }				// 클리어를 하기위해서 조건을 만족 했다는 것  
	public bool IsDeath { get; set; }						// 사용할 엔티티가 죽었는지 		
	private int Death_Count;								// 사용할 엔티티가 몇마릿수 죽었는지 체킹 
	public List<GameActor> Tutorial_Actors { get; set; }    // 현재 튜토리얼에 사용할 엔티티  
	protected FSMMachine FSM = new FSMMachine();
	public float TypingGap = 5.0f;							// 튜토리얼에서 캐릭터 상태 텍스트 타이핑 속도  

	private float DOMoveTime = 2.0f;						// 몬스터 튜토리얼 시 카메라 이동 시간  

	private float DOMoveAddTime = 1.0f;						// 추가 딜레이 시간  

	/// <summary>
	/// 튜토리얼 스킬 사용 가능여부  
	/// </summary>
	public bool IsSkillEnable() {
		if ( GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing) {
			MoveTutorial kComponent = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
			if ( null != kComponent ) {
				return kComponent.Is_Skill_Enable;		// 특수스킬  
			}
		}

		return true;
	}

	/// <summary>
	/// 엔티티 등장 스텝 처리  
	/// </summary>
	public void SetSpawnStep(GameActor actor) {
		if ( GetCurrentState() == Type_Tutorial.Tuto_Kael ||
			 GetCurrentState() == Type_Tutorial.Tuto_Victoria ||
			 GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing ||
			 GetCurrentState() == Type_Tutorial.Tuto_Zaha || 
			 GetCurrentState() == Type_Tutorial.Tuto_Eri ||
			 GetCurrentState() == Type_Tutorial.Tuto_Zyden ) {
			IsSpawn = true;		// 엔티티가 등장 했다  

			if ( !Tutorial_Actors.Contains(actor) ) {
				Tutorial_Actors.Add(actor);
			} else {
				return;
			}

			// 등장 시 클리어 조건이 되는 녀석들  
			if ( GetCurrentState() == Type_Tutorial.Tuto_Victoria ) { 
				if ( 4 == StateStep || //구울 
					 6 == StateStep ) { 			//힐바 
					if ( Tutorial_Actors.Count < 2 ) {
						return;
					}
				}
			} else if ( GetCurrentState() == Type_Tutorial.Tuto_Eri && 3 == StateStep ) {
				if ( Tutorial_Actors.Count < 2 ) {
					return;
				}
			} else if ( GetCurrentState() == Type_Tutorial.Tuto_Eri && 5 == StateStep ) {
				if ( Tutorial_Actors.Count < 3 ) {
					return;
				}
			} else if ( GetCurrentState() == Type_Tutorial.Tuto_Zyden && 3 == StateStep ) {
				if ( Tutorial_Actors.Count < 2 ) {
					return;
				}
			} else if ( GetCurrentState() == Type_Tutorial.Tuto_Zyden && 5 == StateStep ) {
				if ( Tutorial_Actors.Count < 4 ) {
					return;
				}
			} else if ( GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing ) {
				MoveTutorial kComponent = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
				if ( null != kComponent ) {
					kComponent.SpawnActor(actor);
				}
			}

			if ( GetCurrentState() != Type_Tutorial.Tuto_Vanhelsing ) {
				ChangeState(GetCurrentState());
			}
		}
	}
	/// <summary>
	/// 공격 시작  
	/// </summary>
	public void SetActorAttack()
	{
		if ( GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing ) {
			MoveTutorial kComponent = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
			if ( null != kComponent ) {
				kComponent.ActorAttack();
			}
		}
	}

	/// <summary>
	/// 게임에서 아이템 오픈  
	/// </summary>
	public void SetLootItem() {
		if ( GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing ) {
			MoveTutorial kComponent = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
			if ( null != kComponent ) {
				kComponent.SpawnLootItem();
			}
		}
	}

	/// <summary>
	/// 게임에서 회복 아이템 열기 
	/// </summary>
	public void SetBubbleItem() {
		if ( GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing ) {
			MoveTutorial kComponent = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
			if ( null != kComponent ) {
				kComponent.SpawnBubbleItem();
			}
		}
	}

	/// <summary>
	/// 웨이브 클리어 보너스 획득  
	/// </summary>
	public void SetClearBonus() {
		if ( GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing ) {
			MoveTutorial kComponent = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
			if ( null != kComponent ) {
				kComponent.ClearBonus();
			}
		}
	}

	/// <summary>
	/// 보스 클리어  
	/// </summary>
	public void SetStageEnd() {
		if ( GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing ) {
			MoveTutorial kComponent = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
			if ( null != kComponent ) {
				kComponent.StageEnd();
			}
		}
	}

	/// <summary>
	/// 2타 조작법을 보여주기 위한 준비  
	/// </summary>
	public void SetMoveAttackReady() {
		if ( GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing ) {
			MoveTutorial kComponent = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
			if ( null != kComponent ) {
				kComponent.MoveAttack();
			}
		}
	}

	/// <summary>
	/// 특수 스킬 클리어  
	/// </summary>
	public void SetSpeclaiSkillStart() {
		if ( GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing ) {
			MoveTutorial kComopnent = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
			if ( null != kComopnent ) {
				kComopnent.SetSkillStart();
			}
		}
	}

	public void SetSpecialSkillEnd() {
		if ( GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing ) {
			MoveTutorial kComopnent = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
			if ( null != kComopnent ) {
				kComopnent.SetSkilEnd();
			}
		}
	}

	/// <summary>
	/// 2타 클리어  
	/// </summary>
	public void SetMoveAttack() {
		if ( GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing ) {
			MoveTutorial kComponent = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
			if ( null != kComponent ) {
				int curStepA = kComponent.GetCurStepA(-1);
				if ( 5 == curStepA ) {
					Invoke("fifthEndDialog", 1.0f);
				}
			}
		}
	}

	/// <summary>
	/// 다음스텝으로 넘어가기 위해  
	/// </summary>
	public void fifthEndDialog() {
		MoveTutorial kComponent = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
		++kComponent.CurrentStep;
		kComponent.SetTutorial(kComponent.CurrentStep);

	}

	/// <summary>
	/// 엔티티 클릭 튜토리얼 스텝 처리  
	/// </summary>
	public void SetSpawnActorClick(GameObject obj) {
		if (GetCurrentState() == Type_Tutorial.Tuto_Kael ||
			GetCurrentState() == Type_Tutorial.Tuto_Zaha 	) {

			if ( obj == null ) return;
			if ( IsSpawnActorClick ) return;

			ActorPart part = obj.GetComponent<ActorPart>();
			if (null == part)
				return;

			GameActor actor = part.parentObject.GetComponent<GameActor>();
			foreach( GameActor it in Tutorial_Actors ) {
				if (actor == it) {
					IsSpawnActorClick = true;
				}
			}

			ChangeState(GetCurrentState());
		}
	}

	/// <summary>
	/// 엔티티 사망에 대한 튜토리얼 스텝 처리  
	/// </summary>
	public void SetSpawnActorDeath(GameActor actor) {
		if ( GetCurrentState() == Type_Tutorial.Tuto_Kael ||
			 GetCurrentState() == Type_Tutorial.Tuto_Victoria || 
			 GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing || 
			 GetCurrentState() == Type_Tutorial.Tuto_Zaha || 
			 GetCurrentState() == Type_Tutorial.Tuto_Eri ||
			 GetCurrentState() == Type_Tutorial.Tuto_Zyden	) {
			foreach( GameActor it in Tutorial_Actors ) {
				if (actor == it) {
					++Death_Count;
				}
			}

			if (Death_Count >= Tutorial_Actors.Count) {
				IsSpawnActorClick = false;
				Death_Count = 0;
				IsDeath = true;
				if (GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing) {
					MoveTutorial kComponent = Get.MoveTutorial_UI.GetComponent<MoveTutorial>();
					if ( null != kComponent ) {
						kComponent.ActorDeath();
					}
				} else {
					ChangeState(GetCurrentState());
				}
			}
		}
	}

    private void Start() {
    }

    void OnEnable() {
        Init(); 
    }

    private void Update() {
        FSM.Update();
    }

	/// <summary>
	/// 튜토리얼 초기화
	/// </summary>
	public void Init() {
        Complete_Dic.Clear();
		FSM.Unregister();
        FSM.Configure(new StateTutorialNone(), Type_Tutorial.None);
        FSM.Configure(new StateTutorialLootItem(), Type_Tutorial.Tuto_GetItem);                 // 아이템 얻기 튜토리얼
        FSM.Configure(new StateTutorialBubbleItem(), Type_Tutorial.Tuto_BubbleItem);            // 물방울 회복 튜토리얼
        FSM.Configure(new StateTutorialRuneMark(), Type_Tutorial.Tuto_RuneMark);                // 룬석 튜토리얼
        FSM.Configure(new StateTutorialJewelMark(), Type_Tutorial.Tuto_JewelMark);              // 보석 심을 곳 튜토리얼
        FSM.Configure(new StateTutorialStarMark(), Type_Tutorial.Tuto_StarMark);                // 눈꽃 세공 튜토리얼
        FSM.Configure(new StateTutorialHeartStage(), Type_Tutorial.Tuto_DropHeart);             // 진혈 튜토리얼
        FSM.Configure(new StateTutorialRescueChild(), Type_Tutorial.Tuto_Child);                // 아이 구출 튜토리얼
        FSM.Configure(new StateTutorialVanhelsing(), Type_Tutorial.Tuto_Vanhelsing);            // 반헬싱 튜토리얼
        FSM.Configure(new StateTutorialKael(), Type_Tutorial.Tuto_Kael);                        // 와라마 튜토리얼
        FSM.Configure(new StateTutorialZaha(), Type_Tutorial.Tuto_Zaha);                        // 치세 튜토리얼
        FSM.Configure(new StateTutorialVictoria(), Type_Tutorial.Tuto_Victoria);                // 구울 튜토리랼
		FSM.Configure(new StateTutorialEri(), Type_Tutorial.Tuto_Eri);							// 바루레이나 튜토리얼
		FSM.Configure(new StateTutorialZyden(), Type_Tutorial.Tuto_Zyden);						// 티안나 튜토리얼

        FSM.Configure(new StateTutorialMonster(), Type_Tutorial.Intro_EggGhost);
        FSM.Configure(new StateTutorialMonster(), Type_Tutorial.Intro_EggGhost02);
        FSM.Configure(new StateTutorialMonster(), Type_Tutorial.Intro_Goblin);
        FSM.Configure(new StateTutorialMonster(), Type_Tutorial.Intro_DeathAngel);
        FSM.Configure(new StateTutorialMonster(), Type_Tutorial.Intro_Franken);
        FSM.Configure(new StateTutorialMonster(), Type_Tutorial.Intro_Werwolf);
        FSM.Configure(new StateTutorialMonster(), Type_Tutorial.Intro_Firewall);
		FSM.Configure(new StateTutorialMonster(), Type_Tutorial.Intro_SmallWitch);
		FSM.Configure(new StateTutorialMonster(), Type_Tutorial.Intro_Mirra);
		FSM.Configure(new StateTutorialMonster(), Type_Tutorial.Intro_Zombie);
		FSM.Configure(new StateTutorialMonster(), Type_Tutorial.Intro_FrozenCorpse);
		FSM.Configure(new StateTutorialMonster(), Type_Tutorial.Intro_VirginGhost);
		FSM.Configure(new StateTutorialMonster(), Type_Tutorial.Intro_ChinaGhost);
		FSM.Configure(new StateTutorialMonster(), Type_Tutorial.Intro_LittleGoblin);
		FSM.Configure(new StateTutorialMonster(), Type_Tutorial.Intro_Shield);
		FSM.Configure(new StateTutorialMonster(), Type_Tutorial.Intro_Reaper);
		FSM.Configure(new StateTutorialMonster(), Type_Tutorial.Intro_Yeti);
		FSM.Configure(new StateTutorialMonster(), Type_Tutorial.Intro_Dracula);

		Reserve_State = Type_Tutorial.None;
		IsSpawn = false;
		IsSpawnActorClick = false;
		IsDeath = false;
		Death_Count = 0;
		Tutorial_Actors = new List<GameActor>();
		Tutorial_Actors.Clear();
		InitUI();												// UI 초기화
		InitTalk();												// 텍스트 입력		

#if UNITY_EDITOR
		Debug.Log(" TutorialManager Init ");
#endif
	}

	/// <summary>
	/// 튜토리얼 UI 초기화  
	/// </summary>
	public void InitUI() {
		NGUITools.SetActive(Talk_Imgae_UI, false);
		NGUITools.SetActive(MinimapHighlight_UI, false);
		NGUITools.SetActive(Indicate_UI, false);
		NGUITools.SetActive(HandUI, false);
		NGUITools.SetActive(GameActorIndicate_UI, false);
		NGUITools.SetActive(PlayerMoveIndicate_UI, false);
		NGUITools.SetActive(Indicate_Hand_UI, false);
		NGUITools.SetActive(Gauage_Indicate_UI, false);
		NGUITools.SetActive(Move_Indicate_UI, false);
		NGUITools.SetActive(MoveTutorial_UI, false);
		Hand_Base_Pos			= HandUI.transform.localPosition;
	}

	/// <summary>
	/// 튜토리얼 텍스트  
	/// </summary>
	private void InitTalk() {
		Type_Talk_Datas.Clear();
		List<DBC_Message_Tutorial> listTalk = DBC_Message_Tutorial.Select();
		for( int i = 1; i < 37; i++) {
			List<string> talks = new List<string>();
			talks.Clear();

			var targetList = listTalk.FindAll(delegate(DBC_Message_Tutorial d) {
				return d.TutorialType == i;
			} );

			if (targetList.Count > 0) {
				Type_Talk_Datas.Add( (Type_Tutorial)i, targetList );
			}
		}
	}

	/// <summary>
	/// 튜토리얼 캐릭터 상태 대화 타이핑  
	/// </summary> 
	public void TypingImageUI(Type_Tutorial e) {
		NGUITools.SetActive(Talk_Imgae_UI, true);
		string spriteName = "Tut_01";

		switch (e) {
			case Type_Tutorial.Tuto_Vanhelsing:
				{
					if( 4 == StateStep ) { spriteName = "Tut_09"; }
					else if( 5 == StateStep ) { spriteName = "Tut_08"; }
					else if( 6 == StateStep ) { spriteName = "Tut_10"; }
				}
				break;
			case Type_Tutorial.Tuto_RuneMark: spriteName = "Tut_09"; break;
			case Type_Tutorial.Tuto_StarMark: spriteName = "Tut_10"; break;
			case Type_Tutorial.Tuto_JewelMark: spriteName = "Tut_08"; break;
			case Type_Tutorial.Tuto_DropHeart: spriteName = "Bubble_Heart"; break;
			case Type_Tutorial.Tuto_Child: spriteName = "Tut_11"; break;
			default:
				{
					if ( Type_Talk_Datas.ContainsKey(e) ) {
						DBC_Message_Tutorial tuto = Type_Talk_Datas[e].Find(delegate(DBC_Message_Tutorial d) {
							return d.MentOder == StateStep;
						} );
						if (null != tuto) {
							if (!string.IsNullOrEmpty(tuto.Image)) {
								spriteName = tuto.Image;
							}
						} else {
							spriteName = "Tut_01";
						}
					}
				}
				break;
		}

		NGUITools.SetActive(HandUI, true);
		HandUI.transform.localPosition = Hand_Base_Pos;


		UISprite[] listSprites = Talk_Imgae_UI.GetComponentsInChildren<UISprite>();
		foreach( UISprite it in listSprites ) {
			if (it.name.Equals("Icon")) {
				it.spriteName = spriteName;
				TweenAlpha kTweenAlpha = it.gameObject.GetComponent<TweenAlpha>();
				if ( null != kTweenAlpha ) {
					kTweenAlpha.ResetToBeginning();
					kTweenAlpha.Toggle();
				}
			}
		}

		if( Type_Talk_Datas.ContainsKey(e) ) {
			UILabel label = Talk_Imgae_UI.GetComponentInChildren<UILabel>();
			DBC_Message_Tutorial data = Type_Talk_Datas[e].Find(delegate(DBC_Message_Tutorial d) {
				return d.MentOder == StateStep;
			} 	);
			
			if( data != null ) {
				Global.PlayerActor().MoveSkip = true;		// 이동 불가
				label.text = data.Ment;
			}	
		}
	}

	private IEnumerator UpdateTypeText(string text, UILabel label) {
		Global.PlayerActor().MoveSkip = true;		// 이동 불가
		label.text = string.Empty;
		foreach (char letter in text.ToCharArray())
		{
			yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(TypingGap));
			label.text += letter;
		}
		Global.PlayerActor().MoveSkip = false;		// 이동 가능
	}

	public void OnMinimapHighlight() {
		NGUITools.SetActive(MinimapHighlight_UI, true);		// 크롬 액트 미니맵 하이라이트 
		
		TweenAlpha kTweenAlpha = MinimapHighlight_UI.GetComponent<TweenAlpha>();
		if ( null != kTweenAlpha ) {
			kTweenAlpha.ResetToBeginning();
			kTweenAlpha.Toggle();
		}
	}

	public void OffMinimapHighlight() {
		NGUITools.SetActive(MinimapHighlight_UI, false);	// 크롬 액트 미니맵 하이라이트 
	}

	#region State
	public virtual void ChangeState(Type_Tutorial state, int arg = 0) {
        if (Complete_Dic.ContainsKey(state) && Complete_Dic[state]) return;

		if ( (int)state == (int)Type_Tutorial.None ) {
			FSM.ChangeState(state, arg);
			return;
		}

		if ( ((int)GetCurrentState() != (int)Type_Tutorial.None) && (state != GetCurrentState()) ) return;

		PlayerActor player = Global.PlayerActor();	// 플레이어
		// 와라마다 보여준다  
		if (state == Type_Tutorial.Tuto_Victoria) {
			if ( null != player && player.Attribute.Class != 9) return;
		} else if (state == Type_Tutorial.Tuto_Zaha) {
			if ( null != player && player.Attribute.Class != 7) return;
		} else if (state == Type_Tutorial.Tuto_Kael) {
			if ( null != player && player.Attribute.Class != 1) return;
		} else if (state == Type_Tutorial.Tuto_Eri) {
			if ( null != player && player.Attribute.Class != 5) return;
		} else if (state == Type_Tutorial.Tuto_Zyden) {
			if ( null != player && player.Attribute.Class != 6) return;
		}


        if (state != Type_Tutorial.Tuto_Vanhelsing) {
            bool isData = GameDataSerializeManager.GetBoolUserID(state.ToString(), false);
            if (isData) {
                if (!Complete_Dic.ContainsKey(state)) Complete_Dic.Add(state, isData);
                return;
            }
        }
        else {
            if (GameStageManager.Get.GetStageData().StageTableName != 15) return; // 튜토리얼 스테이지만 통과
        }

		if (GetCurrentState() != state) {
			StateStep = 1;
		}
		FSM.ChangeState(state, arg);
	}

	public Type_Tutorial GetCurrentState() {
		return FSM.GetState();
	}

	public FSMTutorialState GetState(Type_Tutorial state = Type_Tutorial.None) {
		if ( (int)state == (int)Type_Tutorial.None )  {
			state = GetCurrentState();
		}
		return FSM.GetState(state);
	}

	public void RevertToPreviousState() 
	{
		FSM.RevertToPreviousState();
	}

	/// <summary>
	/// 몬스터가 내려가는 연출 완료  
	/// </summary>
	public void DOMoveEnd() {
		GameObject kMainCamera = GameObject.Find("Main Camera");
		GameStageManager.Get.WaveMng.IsFeature = false;
		Debug.Log( "恢复镜头" );

		if ( kMainCamera != null ) {
			kMainCamera.transform.DOMove(new Vector3(tempPos.x, tempPos.y, tempPos.z), 0.1f);

			GameObject kBackVanhel = Global.GetChild(kMainCamera, "Van Helsing(Clone)");
			if ( null != kBackVanhel ) {
				kBackVanhel.active = true;
			}
		}

		GameObject kUIGameRoot = GameObject.Find("UIGameRoot");
		if ( kUIGameRoot != null ) {
			GameObject kGameCamera = Global.GetChild(kUIGameRoot, "Camera");
			GameObject kGamePanel = Global.GetChild(kGameCamera, "GamePanel");

			GameObject objCharFrame = Global.GetChild(kGameCamera, "CharStatePanel");
			if ( null != objCharFrame ) { 
				objCharFrame.active = true;
			}
			//몬스터 이름에 대한 정보를 지운다  
			UILabel[] labels = kGamePanel.GetComponentsInChildren<UILabel>(true);
			foreach( var it in labels ) {
				if (it.name == "EnemyInfo") {
					it.text = string.Empty;
					it.active = false;
				}
			}
		}

		Time.timeScale = 1;
	}

	/// <summary>
	/// 해당 몬스터 한테 내려가게끔 한다  
	/// </summary>
	/// <param name="entity"></param>
	public void DOMoveEnemy(GameActor entity) {
		if ( !entity.Tips.Equals(string.Empty) ) {
			myEntity				= entity;
	
			GameObject kMainCamera	= GameObject.Find( "Main Camera" );
			Debug.Log( "移动镜头" );
			if ( kMainCamera != null ) {
				GameObject kBackVanhel = Global.GetChild(kMainCamera, "Van Helsing(Clone)");
				if ( null != kBackVanhel ) {
					kBackVanhel.active = false;
				}
				tempPos = new Vector3( kMainCamera.transform.position.x, kMainCamera.transform.position.y, kMainCamera.transform.position.z );
				kMainCamera.transform.DOMove(new Vector3(entity.transform.position.x, entity.transform.position.y + 1.0f, entity.transform.position.z - 10), DOMoveTime);
				GameStageManager.Get.WaveMng.IsFeature = true;
				Debug.Log( "真的来了啊。。。" );
				Invoke( "DOMoveEnd", DOMoveTime + DOMoveAddTime );
			}



			GameObject kUIGameRoot = GameObject.Find( "UIGameRoot" );
			if ( kUIGameRoot != null ) {
				GameObject kGameCamera	= Global.GetChild(kUIGameRoot, "Camera");
				GameObject kGamePanel	= Global.GetChild(kGameCamera, "GamePanel");

				GameObject objCharFrame = Global.GetChild(kGamePanel, "CharStatePanel");
				if ( null != objCharFrame ) {
					objCharFrame.active = false;
				}
				UILabel[] labels = kGamePanel.GetComponentsInChildren<UILabel>(true);
				foreach( var it in labels ) {
					if (it.name == "EnemyInfo") {
						it.text = entity.Tips;
						it.active = true;
					}
				}
			}
		}
	}

	#endregion

	public int GetStateStepCount(Type_Tutorial e = Type_Tutorial.None) {
		if ( (int)e == (int)Type_Tutorial.None ) {
			e = GetCurrentState();
		}

		if ( !Type_Talk_Datas.ContainsKey(e) ) return 0;
		return Type_Talk_Datas[e].Count;
	}

	#region Reset 
	
	public void ResetSaveTutorial() {
		Complete_Dic.Clear();
        for (int i = 1; i < 37; ++i) {
            Type_Tutorial type = (Type_Tutorial)i;
			GameDataSerializeManager.DeleteKeyUserID(type.ToString());
        }

	}
	#endregion

	#region Touch
	public void OnClickTalkImage() {
		UILabel label = Talk_Imgae_UI.GetComponentInChildren<UILabel>();
		TalkSkip(label);
	}

	private void TalkSkip(UILabel label) {
		Type_Tutorial type = GetCurrentState();
		DBC_Message_Tutorial data = Type_Talk_Datas[type].Find(delegate(DBC_Message_Tutorial d) {
            return d.MentOder == StateStep;
		} );

		if (null == data) return;

		// 스킵 후 타이핑 처리  
		if (!label.text.Equals(data.Ment)) {
			StopAllCoroutines();
			label.text = string.Empty;
			label.text = data.Ment;
			Global.PlayerActor().MoveSkip = false;		// 이동 가능
			return;
		}

		// all ment off : use skip key 
		if (Type_Talk_Datas[type].Count == StateStep) {
			ChangeState(Type_Tutorial.None);
			if (Complete_Dic.ContainsKey(type)) Complete_Dic[type] = true;
			else Complete_Dic.Add(type, true);

            GameDataSerializeManager.SetBoolUserID(type.ToString(), true);
            GameDataSerializeManager.Save();
		}
		else if (Type_Talk_Datas[type].Count > StateStep) {
			Global.PlayerActor().MoveSkip = false;		// 이동 가능
			StateStep++;
			ChangeState(type);
		}
	}
	#endregion
}
