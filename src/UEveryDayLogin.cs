/*
 * Shows the daily login reward screen: a progress bar and three milestone boxes driven by
 * Global.signCount and Global.conRewards, plus a grid with one item per entry of
 * Global.dayRewards. Init must run first, because it builds the grid and records which item is
 * today. UpdateInfo and OnTakeEveryDay both rely on that item. Claiming today's reward sends a
 * sign request, and if the item was not yet drawn it also opens the take panel. OnClose hides the
 * screen and destroys the grid items, so the next Init builds them again.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using Protocol;

public class UEveryDayLogin : MonoBehaviour {

	public GameObject		awardItem					= null;
	public GameObject		parentObject				= null;
	public GameObject		scrollPanel					= null;
	public GameObject		CountPanel					= null;
	public GameObject		takePanel					= null;
	
	public GameObject		cLabel1						= null;
	public GameObject		cLabel2						= null;
	public GameObject		cLabel3						= null;
	public GameObject		cSprite1					= null;
	public GameObject		cSprite2					= null;
	public GameObject		cSprite3					= null;
	
	public GameObject		CountDay					= null;
	public GameObject 		Box1 						= null;
	public GameObject 		Box2 						= null;
	public GameObject 		Box3				 		= null;
	
	/// <summary>
	/// Holds the spawned reward items in the same order as Global.dayRewards, because UpdateInfo
	/// pairs them by index. When the list is empty, Init builds the grid.
	/// </summary>
	private List<GameObject> 	DestroyList				= new List<GameObject>();
	/// <summary>
	/// Set only while Init creates the items, and it keeps its value after ClearGrid. UpdateInfo
	/// and OnTakeEveryDay read it without a null check.
	/// </summary>
	private UEveryDayAwardItem 	today					= null;
	public UISlider ReinforcementProgressBar			= null;
	private int takeNumber								= default(int);
	private string takeSpName							= string.Empty;
	
	void Awake()
	{
	}

	void Start()
	{
		NGUITools.SetActive(CountPanel, true);
	}
	
	// Update is called once per frame
	void Update ()
	{					
	}

	/// <summary>
	/// Inits the everyday login.
	/// </summary>
	public void Init()
	{
		
		UILabel c1 						= cLabel1.GetComponent<UILabel>();
		UILabel c2 						= cLabel2.GetComponent<UILabel>();
		UILabel c3 						= cLabel3.GetComponent<UILabel>();
		
		UISprite s1 					= cSprite1.GetComponent<UISprite>();
		UISprite s2 					= cSprite2.GetComponent<UISprite>();
		UISprite s3 					= cSprite3.GetComponent<UISprite>();
		
		UILabel[] cLabel 				= new UILabel[3]{c1,c2,c3};
		UISprite[] cSprite 				= new UISprite[3]{s1,s2,s3};

		// Finds the slider by child name, including inactive children. If no child has that name,
		// the field keeps its earlier value.
		UISlider[] sliders = GetComponentsInChildren<UISlider>(true);
		int i;
		for (i=0; i < sliders.Length; i++)
		{
			switch(sliders[i].name)
			{
			case "ReinforcementProgressBar":
				ReinforcementProgressBar = sliders[i];
				break;
			}
		}
		// Stretches the sign count onto a 30-day bar. For example, signCount 2 gives 5/30, 4 gives
		// 8/30, 6 gives 12/30, and 8 or more falls to signCount/30.
		if(Global.signCount <= 1){
			Global.UISetProgress(ReinforcementProgressBar, (Global.signCount + 1) / 30f);
		}else if(Global.signCount <= 3){
			Global.UISetProgress(ReinforcementProgressBar, (Global.signCount + 3) / 30f);
		}else if(Global.signCount <= 5 && Global.signCount > 3){
			Global.UISetProgress(ReinforcementProgressBar, (Global.signCount + 4) / 30f);
		}else if(Global.signCount <= 7 && Global.signCount > 3){
			Global.UISetProgress(ReinforcementProgressBar, (Global.signCount + 6) / 30f);
		}else{Global.UISetProgress(ReinforcementProgressBar, Global.signCount / 30f);}
		
		
		
		/* Box Ani Setting*/
		int width 					= 454;
		int offset 					= 50;
		// Integer division gives 15 units per day. A first milestone of 7 days puts Box1 at x 105,
		// and Box3 always sits at 15 * 30 - 50 = 400.
		int unitW 					= width / 30;
		Box1.transform.localPosition = new Vector3(unitW * Global.conRewards[0].dayCount,Box1.transform.localPosition.y,Box1.transform.localPosition.z);
		Box2.transform.localPosition = new Vector3(unitW * Global.conRewards[1].dayCount + offset ,Box2.transform.localPosition.y,Box2.transform.localPosition.z);
		Box3.transform.localPosition = new Vector3(unitW * 30 - offset ,Box3.transform.localPosition.y,Box3.transform.localPosition.z);
		// Reads exactly three conRewards entries. The third label is replaced by a whole-month
		// text, and each sprite shows its drawn variant once that reward is drawn.
		for(int i1 = 0; i1 < 3; i1++ )
		{
			cLabel[i1].text 				= Global.conRewards[i1].dayCount.ToString() + "天";
			if(i1 == 2)
			{
				cLabel[i1].text 			= "全月";
			}
			if(Global.conRewards[i1].isDraw)
			{
				cSprite[i1].spriteName 		= "ui_gameout2";
			}
			else
			{
				cSprite[i1].spriteName 		= "ui_gameout";
			}
		}
		UILabel day 					= CountDay.GetComponent<UILabel>();
		day.text 						= Global.signCount.ToString();			
		
		List<DayRewards> rewardList = Global.dayRewards;
		List<ConRewards> conList	= Global.conRewards;
		int index					= Global.signCount;
		
		int i2;
		// Items are created only while the list is empty, so calling Init twice without ClearGrid
		// reuses the existing items and does not refresh them.
		if(DestroyList.Count == 0)
		{
			for(i2 = 0; i2 < rewardList.Count; i2++)
			{
				GameObject item 				= NGUITools.AddChild(parentObject,awardItem);
				item.transform.localPosition 	= Vector3.zero;
				UEveryDayAwardItem awardScript 	= item.GetComponent<UEveryDayAwardItem>();
				DayRewards data				= rewardList[i2];
				awardScript.SetInfo(data);
				if(awardScript.isToday)
				{
					today						= awardScript;
				}
				DestroyList.Add(item);
			}
		}
		// The grid is looked up by scene object name. If it is not found, items stay at the zero
		// local position they were added with.
		GameObject tempObj = GameObject.Find("RewardPanel");
		
		if(tempObj != null)
		{
			UIGrid grid = tempObj.GetComponent<UIGrid>();
			grid.Reposition();
		}
		
		float height 					= 0;
			// Scrolls to today's row of 7, 160 units per row. For example, with an integer Index
			// of 15 the row is 2, giving 320, and any result above 433 is capped at 433.
			height 						= today.Index /  7 * 160;
		
		if(height > 433)
			height 							= 433;
		
		ScrollTo(new Vector3(-396, height, 0));
	}

	/// <summary>
	/// Sets the take info.
	/// </summary>
	/// <param name="name">Sprite Name.</param>
	/// <param name="number">Sprite quantity.</param>
	public void SetTakeInfo(string name, int number)
	{
		// OnTakeEveryDay overwrites both values from today before using them.
		takeSpName 					= name;
		takeNumber 					= number;
	}

	/// <summary>
	/// Updates every day info.
	/// </summary>
	public void UpdateInfo()
	{
		// Refreshes the existing items in place and never creates new ones. Global.dayRewards
		// needs at least as many entries as DestroyList, and unlike Init this path requires
		// RewardPanel to exist.
		List<DayRewards> temp = Global.dayRewards;
		for(int i = 0; i < DestroyList.Count; i++)
		{
			GameObject item 				= DestroyList[i];
			UEveryDayAwardItem awardItem 	= item.GetComponent<UEveryDayAwardItem>();
			DayRewards data				= temp[i];
			awardItem.SetInfo(data);
		}
		GameObject tempObj = GameObject.Find("RewardPanel");
		UIGrid grid = tempObj.GetComponent<UIGrid>();
		grid.Reposition();
			
		float height 					= 0;
		height 							= today.Index /  7 * 160;
		if(height > 433)
			height 						= 433;
		
		ScrollTo(new Vector3(-396, height, 0));
	}

	/// <summary>
	/// Scrolls to targetPosition.
	/// </summary>
	/// <param name="pos">Target position.</param>
	public void ScrollTo(Vector3 pos)
	{
		SpringPanel SPManager 			= scrollPanel.GetComponent<SpringPanel>();
		// SpringPanel.Begin animates scrollPanel toward pos with strength 10, instead of jumping
		// there.
		SpringPanel.Begin(scrollPanel, pos, 10);
	}
	
	public void ClearGrid()
	{
		for(int i = 0; i <DestroyList.Count; i++)
		{
			Destroy(DestroyList[i]);
		}
		// Emptying the list is what makes the next Init rebuild the grid.
		DestroyList.Clear();
	}
	
	public void OnTakeEveryDay()
	{
		// The sign request goes out before the drawn check, so it is sent on every press.
		GameNetSendWrapperManager.Get.SendDailySign(1, Global.day);
		bool tempDraw   				= false;
		takeSpName 						= today.spName;
		takeNumber 						= today.spNumber;
		tempDraw 						= today.isDraw;
		
		// Marking today drawn after showing the panel means later presses only resend the request.
		if(tempDraw == false)
		{			
			Dictionary<string,object> someEvent = new Dictionary<string,object>();
			// The analytics event is keyed by the one-based day number, Index + 1.
			someEvent.Add("1~30天分别统计领取登陆奖励人数","第"+ (today.Index+1) +"天");
			TalkingDataGA.OnEvent("登陆奖励", someEvent);
			NGUITools.SetActive(takePanel,true);
			EveryDayLoginTake userScript 	= takePanel.GetComponent<EveryDayLoginTake>();
			userScript.SetInfo(takeSpName, takeNumber);
			today.setDraw(true);
		}
	}
	
	public void OnTakeCountDay()
	{
		NGUITools.SetActive(CountPanel, true);
		UCountAward updateAward 		= CountPanel.GetComponent<UCountAward>();
		updateAward.Init();
	}
	
	public void updateCountDayGetState()
	{
		UCountAward updateAward 		= CountPanel.GetComponent<UCountAward>();
		if(updateAward != null)
			updateAward.setGetAlready();
	}
		
	public void setInfo()
	{
		
	}
	// Delete Obejct
	// And Clear Grid
	public void OnClose()
	{
		NGUITools.SetActive(this.gameObject, false);
		// The libaobool flag is consumed once. The event store opens only when the lobby's
		// isHasHaxihou reports false.
		if(Global.libaobool)
		{
			Global.libaobool = false;
            if(!Global.GetLobbyScene().isHasHaxihou())
            {
                Global.GetLobbyScene().showEventStore1();
            }
		}
		ClearGrid();
	}
}
