/*
 * Runs a special-attack gauge built from slots. Each entry in Gauge_List is a slot, and a slot
 * counts as filled when its first child (the marker) is active. Init resets the markers and may
 * pre-fill some from an artifact value. IncreaseGauge fills the next empty visible slot and
 * updates the progress sprite. Click requires EnableModeCount filled visible slots, collects
 * filled marker sprites into Rate_Gauge_Sprites and invokes the player's gauge skill; SetGauge
 * then drains those sprites by a rate. A buy panel calls IncreaseGauge five times for players
 * holding at least 10 crystals.
 */
using UnityEngine;
using System.Collections.Generic;

public class USpecialGauge : MonoBehaviour {

	public UIButton Special_Button;
	public GameObject BuyBishaPanel;
	public GameObject Gauges;
	public GameObject TimeStamp;

	public List<GameObject> Gauge_List = new List<GameObject>();
	public UISprite spriteStar;
	public UISprite spriteJindu;
	public GameObject spritebg;

	/// <summary>
	/// Set only by OnStartItem, so if OnStartItem runs before Start, Start skips Init and the
	/// full-gauge state is kept.
	/// </summary>
	bool bInit = false;

	/// <summary>
	/// Number of filled slots needed to fire, and also the divisor for every progress fraction: 5
	/// by default, 3 for class value 5.
	/// </summary>
	int EnableModeCount = 5;

	/// <summary>
	/// Filled by Click with the marker sprites it is about to spend, then read by SetGauge to drain
	/// them.
	/// </summary>
	List<UISprite> Rate_Gauge_Sprites = new List<UISprite>();

	// Use this for initialization
	void Start () {
		if( !bInit ) {
			Init();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void Init() {
		NGUITools.SetActive(TimeStamp, false);

		// Class value 3 hides the button and gauge and returns early, leaving EnableModeCount at
		// whatever it held before.
		if( Global.AttributeInfo.Selected_Character_Attribute.Class == 3 ) {
			NGUITools.SetActive(Special_Button.gameObject, false);
			NGUITools.SetActive(Gauges, false);			
			return;
		}

		EnableModeCount = 5;

		if( Global.AttributeInfo.Selected_Character_Attribute.Class == 5 ) {
			EnableModeCount = 3;
		}
		NGUITools.SetActive(Special_Button.gameObject, true);
		NGUITools.SetActive(Gauges, true);

		spriteStar.spriteName = "xing2";
		NGUITools.SetActive(spritebg, false);
		spriteJindu.fillAmount = 0;

		// With no player actor the slots may be pre-filled; a relay player always starts with zero
		// pre-filled slots.
		bool bInfacedMode = (Global.PlayerActor() == null) ? true : !Global.PlayerActor().Is_Relay_Player;
		// The artifact value is truncated to an int and gives the count of slots that start
		// filled.
		int enableGaugeCount = bInfacedMode ? (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.SpecialPoint) : 0;
		for(int i = 0; i < Gauge_List.Count; i++) {
			// Slots at index 5 and above are hidden, and the counting loops skip hidden slots, so
			// they never count even if their marker is switched on below.
			if ( i >= 5 )
				Gauge_List[i].gameObject.SetActive(false);
			Transform gauge = Gauge_List[i].transform.GetChild(0);
			// Every marker is switched off first, then the first enableGaugeCount are switched on;
			// for example, a count of 2 leaves slots 0 and 1 filled.
			gauge.gameObject.SetActive(false);
			if(i < (enableGaugeCount))
				gauge.gameObject.SetActive(true);
		}

		//购买大招功能
		BuyBishaPanel.gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows the gauge as full without touching any slot markers, and sets bInit so a later Start
	/// does not reset this.
	/// </summary>
	public void OnStartItem() {
		if( Global.AttributeInfo.Selected_Character_Attribute.Class == 3 ) {
			return;
		}

		EnableModeCount = 5;

		if( Global.AttributeInfo.Selected_Character_Attribute.Class == 5 ) {
			EnableModeCount = 3;
		}
		NGUITools.SetActive(TimeStamp, false);
		NGUITools.SetActive(Special_Button.gameObject, true);

		spriteStar.spriteName = "xing";
		spriteJindu.fillAmount = 1;

		bInit = true;
	}

	/// <summary>
	/// Returns the marker of the first visible slot whose marker is off, or null when every visible
	/// slot is filled.
	/// </summary>
	public GameObject GetEmpty() {
		for(int i = 0; i < Gauge_List.Count; i++) {
			if( !Gauge_List[i].activeSelf )
				continue;
			Transform gauge = Gauge_List[i].transform.GetChild(0);
			if( !gauge.gameObject.activeSelf ) {
				// 비워있는 것을 발견했다
				
				return gauge.gameObject;
			}
		}

		return null;
	}

	public void IncreaseGauge() {
		// Counts filled visible slots up to and including the one filled now; the loop stops after
		// filling one, so slots past it are not counted.
		int gauge_count = 0;
		for( int i = 0; i < Gauge_List.Count; i++ ) {
			if( !Gauge_List[i].activeSelf )
				continue;
			Transform gauge = Gauge_List[i].transform.GetChild(0);
			if( gauge.gameObject.activeSelf ) {
				// 켜져 있으면 무시다! 다음것으로 넘어간닷!
				gauge_count++;
				continue;
			}
			else {
				// 비워있는 것을 발견했다
				gauge.gameObject.SetActive(true);
				gauge_count++;
				break;
			}
		}

		// Example: with EnableModeCount 5 and slots 0–1 filled, slot 2 is filled, gauge_count is
		// 3, and the else branch sets the fill to 3/5 = 0.6.
		if ( gauge_count >= EnableModeCount ) {
			
			// The icon swap and particle only happen when the button is inactive at the moment the
			// threshold is reached.
			if( !Special_Button.gameObject.activeSelf ) {
				GameObject buttonimg = Global.GetChild(Special_Button.gameObject, "Character");
				if ( null != buttonimg ) {
					UISprite changespr = buttonimg.GetComponent<UISprite>();
					if( null != changespr ) {
						// The sprite name is "Special_" followed by the enum name of the player's
						// class.
						string nameStr = "Special_" + ((Type_Class)Global.PlayerActor().Attribute.Class).ToString();
						if( !changespr.spriteName.Equals(nameStr) ) {
							changespr.spriteName = nameStr;
						}
					}
				}

				GameParticleManager.Get.Spawner("Special_Button_Start", Special_Button.transform.position);
			}

			spriteStar.spriteName = "xing";
			spriteJindu.fillAmount = 1;
			NGUITools.SetActive(spritebg, true);
		}
		else {
			spriteJindu.fillAmount = ((float)(1) * gauge_count) / EnableModeCount;
			spriteStar.spriteName = "xing2";
			NGUITools.SetActive(spritebg, false);
		}
	}
	
	/// <summary>
	/// For collected sprite i, fill = clamp((rate − (N−1−i)/N)·N, 0, 1). Because Click collects
	/// from the list's end, index 0 is the highest slot, so it empties first. With N=5 and rate
	/// 0.5, i=0 gives −1.5→0, i=2 gives 0.5, and i=4 gives 2.5→1.
	/// </summary>
	public void SetGauge(float rate) {
		for( int i = 0; i < Rate_Gauge_Sprites.Count; i++ ) {
			float itemRate = Mathf.Min(1,
			               Mathf.Max(
				0, (rate - (((EnableModeCount - 1) - i) * (1.0f / EnableModeCount))) * EnableModeCount ));

			Rate_Gauge_Sprites[i].fillAmount = itemRate;

			// A sprite that reaches zero has its marker switched off, so its slot counts as empty
			// again, and its fill is reset to 1 for the next time it fills.
			if( itemRate == 0 ) {
				Rate_Gauge_Sprites[i].gameObject.SetActive(false);
				Rate_Gauge_Sprites[i].fillAmount = 1;
			}
		}
		spriteJindu.fillAmount = rate;
		// Only an exact rate of 0 restores the not-ready star and hides the background.
		if( rate == 0 ) {
			spriteStar.spriteName = "xing2";
			NGUITools.SetActive(spritebg, false);
		}
	}
	
	public void SetTimeStamp(int time) {
		UILabel lbl = TimeStamp.GetComponent<UILabel>();
		lbl.text = time.ToString();
	}
	
	public void TimeStampEnable(bool b) {
		NGUITools.SetActive(TimeStamp, b);
	}
	
	public void Click() {
		// Not Gameover
		if( GameStageManager.Get.gameOver )
			return;
		
		if( GameStageManager.Get.WaveMng == null )
			return;

		PlayerActor pa = Global.PlayerActor();
		if( null == pa )
			return;

		if( pa.IsSpecialMode() )
			return;

		if( !GameTutorialManager.Get.IsSkillEnable() ) 
			return;
		
		// ShotSkip blocks firing except while the tutorial is in the Tuto_Vanhelsing state.
		if( GameTutorialManager.Get.GetCurrentState() != Type_Tutorial.Tuto_Vanhelsing && pa.ShotSkip )
			return;

		// 종료 중이면 돌지 않는다.
		if( GameClearManager.Get.bGameEnd )
			return;

		// Cleared on every click that passes the guards above, even if a later check returns.
		Rate_Gauge_Sprites.Clear();

		// Despite its name, this counts visible slots whose marker is on.
		int empty_count = 0;
		for( int i = 0; i < Gauge_List.Count; i++ ) {
			if( !Gauge_List[i].activeSelf )
				continue;
			Transform gauge = Gauge_List[i].transform.GetChild(0);
			if( gauge.gameObject.activeSelf ) {
				// 켜져 있으면 동작
				empty_count++;
				continue;
			}
			else {
				// 비워있는 것을 발견했다

			}
		}

		// 아직 게이지가 다 안찼다.
		if ( empty_count < EnableModeCount ) {
			return;
		}

		// 필살기를 날려보아야지 :-)
		PlayerGaugeSkill skill = pa.GetGaugeSkill();
		if( null == skill ) {
			return;
		}

		// Walks backward from the list's end without checking whether a slot is visible,
		// collecting up to EnableModeCount active marker sprites.
		for( int i = Gauge_List.Count - 1; i >= 0; i-- ) {
			Transform gauge = Gauge_List[i].transform.GetChild(0);
			if( gauge.gameObject.activeSelf ) {
				UISprite sp = gauge.GetComponent<UISprite>();
				if( null != sp ) {
					Rate_Gauge_Sprites.Add(sp);
				}
			}
			if( Rate_Gauge_Sprites.Count == EnableModeCount )
				break;
		}

		// Invoked after the sprites are collected, so SetGauge has them to drain.
		skill.OnInvoke();

		// Sends an analytics event through TalkingDataGA only during the Tuto_Vanhelsing tutorial
		// state.
		if(GameTutorialManager.Get.GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing)
		{
			//Analytics
			Dictionary<string, object> eventVal = new Dictionary<string, object>();
			eventVal.Add("新手引导施展大招",  "大招");
			TalkingDataGA.OnEvent("引导", eventVal);
		}
	}

	//购买必杀
	public void onClickBuySkill()
	{
		BuyBishaPanel.gameObject.SetActive(true);
	}

	//点击购买确认
	public void onClickBuySkillSure()
	{
		// With fewer than 10 crystals, a message box is shown, the panel closes, and no slot is
		// filled.
		if( Global.PlayerInfo.UserInfoData.Crystal < 10 ) {
			UCommonMessageBoxTypeA.Get.SendMsg("钻石数量不足，请前往商店购买！", UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
			BuyBishaPanel.gameObject.SetActive(false);
			return;
		}

		// Each IncreaseGauge call fills at most one slot, so five calls fill up to five.
		for( int i = 0; i < 5; i++ ) {
			IncreaseGauge();
		}

		GameNetSendWrapperManager.Get.SendCrystal();
		//取消
		BuyBishaPanel.gameObject.SetActive(false);
	}
	//关闭购买面板
	public void onCloseSkillPannel()
	{
		BuyBishaPanel.gameObject.SetActive(false);
	}
}
