/*
 * Lobby UI behaviours driven by NGUI widgets, with five screens: a paid slot-open dialog, a daily
 * task list, a summary reward box, a reward-result popup and a terms-consent screen with two
 * embedded web views. UTaskViewManager.onTaskRes builds the task rows from a RES_ActivityPage and
 * stores a running total in the static huoyuedu, which UTaskHuoyueLingqu later reads to pick each
 * row's button state. A claim from UTaskItem or UTaskHuoyueLingqu first writes lingquType and
 * lingquID on the manager and then sends SendTaskGet. The manager's onlingquOK uses those two
 * fields to fill UTaskLingquOK, whose onclose requests the task page again. UTerms shows its OK
 * button only while both consent toggles are on.
 */
using UnityEngine;
using Protocol;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// Dialog that asks to confirm opening one slot, showing the price and the icon of the item that
/// pays for it.
/// </summary>
public class USymbolSlotOpen : MonoBehaviour
{
    int SlotIndex;
    UILabel PriceLabel;
    UILabel SymbolSlotOpenDescLabel;
    UISprite ItemSprite;
    // Use this for initialization

    private void Awake()
    {
        Init();
    }

    /// <summary>
    /// Collects child labels by GameObject name, including inactive children, so the dialog can be
    /// set up while hidden. The fixed captions are filled here, and PriceLabel,
    /// SymbolSlotOpenDescLabel and ItemSprite are kept for SetInfo; a child whose name matches no
    /// case is left untouched.
    /// </summary>
    private void Init()
    {
        UILabel[] label = GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < label.Length; i++)
        {
            switch (label[i].name)
            {
                case "CancelLabel":
                    label[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_BUTTON_12);
                    break;
                case "OkLabel":
                    label[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_BUTTON_13);
                    break;
                case "SymbolSlotOpenDlgTitleLabel":
                    label[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_TITLE_03);
                    break;

                case "PriceLabel":
                    PriceLabel = label[i];
                    break;
                case "SymbolSlotOpenDescLabel":
                    SymbolSlotOpenDescLabel = label[i];
                    break;
            }
        }

        UISprite[] sprite = GetComponentsInChildren<UISprite>(true);
        foreach (UISprite s in sprite)
        {
            switch (s.name)
            {
                case "ItemSprite":
                    ItemSprite = s;
                    break;
            }
        }

    }

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// Must be called after Awake has run Init, because it writes into the labels and the sprite
    /// found there.
    /// </summary>
    public void SetInfo(int slotIndex)
    {
        SlotIndex = slotIndex;
        // The format string gets a one-based slot number: slot index 0 shows as 1 and index 2 as
        // 3.
        string s = string.Format(Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_07), SlotIndex + 1);
        Global.UISetLabelText(SymbolSlotOpenDescLabel, s);
        // Looks up the price row whose Slot_Num equals the zero-based index. The row's PriceType
        // is the item id used both for the icon and for the affordability check in OnOkButton.
        DBC_ArtifactSlot_Price data = DBC_ArtifactSlot_Price.First(d => d.Slot_Num == SlotIndex);
        if (data != null)
        {
            DBC_Item item = DBC_Item.GetById(data.PriceType);
            if (item != null)
            {
                Global.UISetSprite(ItemSprite, item.Icon);
            }

            Global.UISetLabelText(PriceLabel, data.Price.ToString());
        }
    }

    /// <summary>
    /// Looks up the same price row again from SlotIndex, so SetInfo must have run first to choose
    /// the slot.
    /// </summary>
    public void OnOkButton()
    {
        DBC_ArtifactSlot_Price data = DBC_ArtifactSlot_Price.First(d => d.Slot_Num == SlotIndex);

        Debug.Log("----------price=" + data);
        if (data != null)
        {
            DBC_Item item = DBC_Item.GetById(data.PriceType);

            Debug.Log("----------item=" + item);
            if (item != null)
            {
                Debug.Log("----------" + Global.IsBuyItem(item, data.Price));
                // When the player can pay, the open request goes to the server. When they can't,
                // the shortage message for that item is shown. The dialog closes in both cases,
                // and it also stays open if no row or item is found.
                if (Global.IsBuyItem(item, data.Price) == true)
                {
                    GameNetSendWrapperManager.Get.SendArtifactSlotOpen(SlotIndex);

                    NGUITools.SetActive(gameObject, false);
                }
                else
                {
                    //---------------------크리스탈 부족 매시지 박스
                    Global.ItemLackMessageBox(item);

                    NGUITools.SetActive(gameObject, false);
                }
            }
        }
    }

    public void OnCancelButton()
    {
        NGUITools.SetActive(gameObject, false);
    }


}

/// <summary>
/// Summary reward box. It has three reward rows, each with up to three award icons and three
/// mutually exclusive button-state objects indexed by row.
/// </summary>
public class UTaskHuoyueLingqu : MonoBehaviour {

	public UILabel[] huoyuedu ;
	public UISprite[] spriteicon ;
	public UILabel[] numlabel ;
	
	public GameObject[] lingquok ;
	public GameObject[] lingqunotok ;
	public GameObject[] lingquguole ;

	/// <summary>
	/// Kept from InitData so that onLingqu1 to onLingqu3 can find the ActivityId of row 0, 1 or 2.
	/// </summary>
	private List<ActivitySumData> activitysundata ;
	// Use this for initialization
	void Awake () {
		Init ();
	}
	
	void Start () {
	}

	void OnEnable(){

	}

	void Update () {
	
	}

	void Init () {
	
	}

	/// <summary>
	/// Each ActivitiesSum entry i is drawn into row i, so huoyuedu, lingquok, lingqunotok and
	/// lingquguole need as many entries as there are summary rows.
	/// </summary>
	public void InitData(RES_ActivityPage data){
		if(data==null)return ;

		// Hides every award slot first, through the parent of each count label, so slots that an
		// award string does not use stay hidden.
		foreach(UILabel label in numlabel){
			NGUITools.SetActive(label.transform.parent.gameObject,false);
		}
		if(data.ActivitiesSum != null){
			activitysundata = data.ActivitiesSum ;
			for(int i=0;i<data.ActivitiesSum.Count;i++){
				ActivitySumData sumdata = data.ActivitiesSum[i];
				DBC_ActivitySum dbdata = DBC_ActivitySum.GetById(sumdata.ActivityId);
				huoyuedu[i].text = "活跃度:" + dbdata.Need_Activity;

				string[] award = dbdata.award.Split(';');
				for(int k=0;k<award.Length;k++){
					string[] award1 = award[k].Split(',');
					// Award slots are three per row and laid out flat: entry k of row i uses index
					// i*3+k, so the third award of row 1 is slot 5. An award string with more than
					// three entries would write into the next row's slots.
					NGUITools.SetActive(spriteicon[i*3+k].transform.parent.gameObject,true);
					numlabel[i*3+k].text = "x"+award1[2];
					// Each award entry is "type,id,count". The type picks where the icon comes
					// from: the item table for Weapon, the artifact table for Artifact, and fixed
					// sprite names for Gold and Crystal. An unlisted type keeps the previous
					// sprite name.
					switch((Type_Item)(int.Parse(award1[0]))){
					case Type_Item.Weapon:
                        DBC_Item itemdata = DBC_Item.GetById(int.Parse(award1[1]));
						spriteicon[i*3+k].spriteName =itemdata.Icon;
						break;
					case Type_Item.Artifact :
                        DBC_Attribute_Artifact artidata = DBC_Attribute_Artifact.GetById(int.Parse(award1[1]));
						spriteicon[i*3+k].spriteName = artidata.Icon;
						break;
					case Type_Item.Gold:
						spriteicon[i*3+k].spriteName = "Game_Coin";
						break ;
					case Type_Item.Crystal:
						spriteicon[i*3+k].spriteName ="Icon_sendbox_crystal2";
						break;
					}
					spriteicon[i*3+k].MakePixelPerfect();
				}

				// Exactly one of the three state objects ends up active. Claimed takes priority;
				// otherwise the row is shown as not reached when the static total is below
				// Need_Activity (for example 40 against 50) and as claimable otherwise.
				NGUITools.SetActive(lingquok[i],false);
				NGUITools.SetActive(lingqunotok[i],false);
				NGUITools.SetActive(lingquguole[i],false);
				if(sumdata.HasGet){
					NGUITools.SetActive(lingquguole[i],true);
				}else{
					if(UTaskViewManager.huoyuedu < dbdata.Need_Activity){
						NGUITools.SetActive(lingqunotok[i],true);
					}else{
						NGUITools.SetActive(lingquok[i],true);
					}

				}

			}
		}
		//-----重设大小
		for(int i=0;i<9;i++){
			// Resizes all nine icons to their sprite size, so spriteicon must hold at least nine
			// entries.
			spriteicon[i].MakePixelPerfect();
		}
		
	}

	public void onCloseBtn(){
		NGUITools.SetActive(this.gameObject,false);
	}

	/// <summary>
	/// Claims summary row 0. lingquType 0 and lingquID are stored on the manager before the request
	/// is sent, so that onlingquOK can later find this row's award. This needs InitData to have run
	/// with a non-empty ActivitiesSum.
	/// </summary>
	public void onLingqu1(){
		SceneLobby sceneLobby = Global.GetLobbyScene();
		sceneLobby.taskViewManagerscript.lingquType = 0;
		ActivitySumData data = activitysundata[0];
		sceneLobby.taskViewManagerscript.lingquID = data.ActivityId;
		GameNetSendWrapperManager.Get.SendTaskGet(0,data.ActivityId);
		onCloseBtn ();
	}
	public void onLingqu2(){
		SceneLobby sceneLobby = Global.GetLobbyScene();
		sceneLobby.taskViewManagerscript.lingquType = 0;
		ActivitySumData data = activitysundata[1];
		sceneLobby.taskViewManagerscript.lingquID = data.ActivityId;
		GameNetSendWrapperManager.Get.SendTaskGet(0,data.ActivityId);
		onCloseBtn ();
	}
	public void onLingqu3(){
		SceneLobby sceneLobby = Global.GetLobbyScene();
		sceneLobby.taskViewManagerscript.lingquType = 0;
		ActivitySumData data = activitysundata[2];
		sceneLobby.taskViewManagerscript.lingquID = data.ActivityId;
		GameNetSendWrapperManager.Get.SendTaskGet(0,data.ActivityId);
		onCloseBtn ();
	}
}

/// <summary>
/// One row of the daily task list, built by UTaskViewManager.onTaskRes from a server record and its
/// matching table row.
/// </summary>
public class UTaskItem : MonoBehaviour {

	public UISprite iconSprite ;
	public UILabel numLabel;
	public UILabel srcLabel;
	public UILabel srchuoyueLabel;

	public UILabel jinduLabel ;
	public UISprite jinduSprite ;

	public GameObject lingqu;
	public GameObject qianwang;
	public GameObject ook;

	/// <summary>
	/// Holds the server ActivityID so that Onqianwang can choose which screen to open.
	/// </summary>
	int itemID ;
    DBC_ActivityDaily activitydata;
	// Use this for initialization
	void Awake () {
		Init ();
	}
	
	void Start () {
	}

	void OnEnable(){

	}

	void Update () {
	
	}

	void Init () {
	
	}

    /// <summary>
    /// data1 is the player's progress and data is the table row. The row shows the description, the
    /// points per completion, a progress bar, one of three state objects and a single award.
    /// </summary>
    public void InitData(ActivityData data1, DBC_ActivityDaily data)
    {
        activitydata = data;
		srcLabel.text = data.descript;


		srchuoyueLabel.text = "每次获得活跃度："+data.ActivityPoint;
		// Caps the progress at the table target so the bar never passes full. Server progress 7
		// against a target of 5 becomes 5, giving fillAmount 1.0 and the label "5/5".
		if (data1.FinishCount > data.FinishCount) {
			data1.FinishCount = data.FinishCount;
		}
		// A table FinishCount of zero would make this a division by zero in float, which gives NaN
		// or infinity rather than an exception.
		jinduSprite.fillAmount = (float)(data1.FinishCount)/(float)(data.FinishCount);

		jinduLabel.text = data1.FinishCount+"/"+data.FinishCount;
		itemID = data1.ActivityID;
		NGUITools.SetActive(ook,false);
		NGUITools.SetActive(lingqu,false);
		NGUITools.SetActive(qianwang,false);
		// Only one state object is shown: ook when the reward has been claimed, lingqu when the
		// target is reached but not claimed, and qianwang while still in progress.
		if(data1.HasGet){
			NGUITools.SetActive(ook,true);
		}else{
			if(data1.FinishCount >= data.FinishCount){
				NGUITools.SetActive(lingqu,true);
			}else{
				NGUITools.SetActive(qianwang,true);
			}
		}
		// A daily award holds a single "type,id,count" entry split only on commas, unlike the
		// semicolon-separated lists used by the summary rewards.
		string[] award = data.award.Split(',');

		
		numLabel.text = "x"+award[2];
		switch((Type_Item)(int.Parse(award[0]))){
		case Type_Item.Weapon:
            DBC_Item itemdata = DBC_Item.GetById(int.Parse(award[1]));
			iconSprite.spriteName =itemdata.Icon;
			break;
		case Type_Item.Artifact :
            DBC_Attribute_Artifact artidata = DBC_Attribute_Artifact.GetById(int.Parse(award[1]));
			iconSprite.spriteName = artidata.Icon;
			break;
		case Type_Item.Gold:
			iconSprite.spriteName = "Game_Coin";
			break ;
		case Type_Item.Crystal:
			iconSprite.spriteName ="Icon_sendbox_crystal2";
			break;
		}

    }

	/// <summary>
	/// Closes the task view first and opens the target screen 0.6 seconds later.
	/// </summary>
	public void gotoTask(){
		SceneLobby sceneLobby = Global.GetLobbyScene();
		sceneLobby.closeTaskView ();
		// Invoke finds the method by its name string, so renaming Onqianwang breaks this call
		// silently.
		Invoke("Onqianwang",0.6f);
	}

	/// <summary>
	/// Compares the stored ActivityID with ActivityDaily values and opens the matching lobby
	/// screen. Some branches also advance a tutorial with OnTouch. An ID that matches no branch
	/// does nothing.
	/// </summary>
	void Onqianwang () {
		SceneLobby sceneLobby = Global.GetLobbyScene();
		if (itemID == (int)ActivityDaily.Story_PVE) {
			sceneLobby.RuneHoldScript.OnStoryDungeonButton ();
		} else if (itemID == (int)ActivityDaily.Infinity_DungeonCount) {
			//----------每日副本
			sceneLobby.RuneHoldScript.OnDayofWeekDungeonButton ();
		} else if (itemID == (int)ActivityDaily.Challenge_DungeonCount) {
			//----------无限挑战
			sceneLobby.RuneHoldScript.OnStartGameButton ();
		} else if (itemID == (int)ActivityDaily.Upgrade_CharCount) {
			//---战士升级
			sceneLobby.CharacterStatePanelScript.OnCharLevelUp ();
			GameCharacterTutorial.Get.OnTouch();
		} else if (itemID == (int)ActivityDaily.Upgrade_WeaponCount) {
			sceneLobby.OnWeaponListOpen ();
			GameWeaponTutorial.Get.OnTouch();
		} else if (itemID == (int)ActivityDaily.Upgrade_PetCount) {
			sceneLobby.CharacterStatePanelScript.OnPetLevelUp ();
		} else if (itemID == (int)ActivityDaily.Gold_Buy_Count) {
			//----------购买金币	
			sceneLobby.OnGoldShopOpen ();
		} else if (itemID == (int)ActivityDaily.Summon_WeaponCount) {
			//----召唤武器
			sceneLobby.CharacterListPanelScript.OnDrawPanel2 ();
			GameWeaponTutorial.Get.OnTouch();
		} else if (itemID == (int)ActivityDaily.summon_CharCount) {
			//----召唤战士
			sceneLobby.CharacterListPanelScript.OnDrawPanel ();
		} else if (itemID == (int)ActivityDaily.upgrade_SymbolCount) { 
			//-------符石升级
			sceneLobby.OnSymbolListOpen ();
		} else {
			//--------升级装备
		}
	}

	/// <summary>
	/// Daily claims use type 1 and the table row ID. The manager keeps both so that onlingquOK can
	/// look up the award text when it is called.
	/// </summary>
	public void onAwardGet(){
		SceneLobby sceneLobby = Global.GetLobbyScene();
		sceneLobby.taskViewManagerscript.lingquType = 1;
        sceneLobby.taskViewManagerscript.lingquID = activitydata.ID;

        GameNetSendWrapperManager.Get.SendTaskGet(1, activitydata.ID);

        // Reports a fixed amount of 300 whatever the actual award of this task is.
        TDGAVirtualCurrency.OnReward(300, "每日任务奖励");
	}

}

/// <summary>
/// Popup that shows the rewards just claimed, using up to three icon and count slots.
/// </summary>
public class UTaskLingquOK : MonoBehaviour {

	public GameObject titilebg;
	public GameObject[] itemobj;
	public UISprite[] icon;
	public UILabel[] num;
	// Use this for initialization
	void Awake () {
	}
	
	void Start () {
	
	}

	void OnEnable(){

	}

	void Update () {
	
	}

	/// <summary>
	/// type is the manager's lingquType: 0 for a summary reward, which hides the title background,
	/// and 1 for a daily reward, which shows it. award is a semicolon-separated list of
	/// "type,id,count" entries.
	/// </summary>
	public void Init(int type,string award){

		if(type==0){
			NGUITools.SetActive(titilebg,false);
		}else{
			NGUITools.SetActive(titilebg,true);
		}

		string[] awards = award.Split(';');
		// A single award is centred: slots 0 and 2 are hidden and slot 1 is filled. Here Gold and
		// Crystal icons come from the item table instead of fixed sprite names.
		if(awards.Length==1){
			NGUITools.SetActive(itemobj[0],false);
			NGUITools.SetActive(itemobj[2],false);
			string[] award1 = awards[0].Split(',');
			
			num[1].text = "x"+award1[2];
			switch((Type_Item)(int.Parse(award1[0]))){
			case Type_Item.Weapon:
                DBC_Item itemdata = DBC_Item.GetById(int.Parse(award1[1]));
				icon[1].spriteName =itemdata.Icon;
				break;
			case Type_Item.Artifact :
                DBC_Attribute_Artifact artidata = DBC_Attribute_Artifact.GetById(int.Parse(award1[1]));
				icon[1].spriteName = artidata.Icon;
				break;
			case Type_Item.Gold:
                DBC_Item itemdata1 = DBC_Item.GetById(int.Parse(award1[1]));
				icon[1].spriteName = itemdata1.Icon;
				break ;
			case Type_Item.Crystal:
                DBC_Item itemdata2 = DBC_Item.GetById(int.Parse(award1[1]));
				icon[1].spriteName =itemdata2.Icon;
				break;
				
			}
		}else{
            // Several awards fill slots 0 upward in order. Three slots exist, so a longer list
            // would index past the arrays, and with two awards slot 2 keeps whatever state it had
            // before.
            for (int i = 0; i < awards.Length; i++)
            {
				NGUITools.SetActive(itemobj[i],true);
				string[] award1 = awards[i].Split(',');
				
				num[i].text = "x"+award1[2];
				switch((Type_Item)(int.Parse(award1[0]))){
				case Type_Item.Weapon:
                    DBC_Item itemdata = DBC_Item.GetById(int.Parse(award1[1]));
					icon[i].spriteName =itemdata.Icon;
					break;
				case Type_Item.Artifact :
                    DBC_Attribute_Artifact artidata = DBC_Attribute_Artifact.GetById(int.Parse(award1[1]));
					icon[i].spriteName = artidata.Icon;
					break;
				case Type_Item.Gold:
					icon[i].spriteName = "Game_Coin";
					break ;
				case Type_Item.Crystal:
					icon[i].spriteName ="Icon_Reward_Crystal";
					break;
					
				}

			}
		}

	}
	
	/// <summary>
	/// Closing asks the server for the task page again; its reply goes through onTaskRes and
	/// rebuilds the list with the new claim state.
	/// </summary>
	public void onclose(){
		NGUITools.SetActive(this.gameObject,false);
		//---刷新界面
		GameNetSendWrapperManager.Get.SendTask();

	}
}

/// <summary>
/// Task screen controller. It rebuilds the task grid and the summary bar from each server reply and
/// remembers which claim is pending.
/// </summary>
public class UTaskViewManager : MonoBehaviour {
	
	public GameObject uiGrid ;

	public UILabel huoyuelabel ;

	public UISprite huoyueSprite;

	public UISprite sprite1 ;
	public UILabel label1 ;

	public UISprite sprite2 ;
	public UILabel label2 ;
	
	public UISprite sprite3 ;
	public UILabel label3 ;

	public GameObject TaskHuoyueLingqu ;
	public GameObject TaskLingquok ;

	private RES_ActivityPage taskdata;

	/// <summary>
	/// Written by UTaskItem.onAwardGet (type 1) and UTaskHuoyueLingqu.onLingquN (type 0) just
	/// before a claim request. onlingquOK reads them back.
	/// </summary>
	public int lingquType ;
	public int lingquID ;

	/// <summary>
	/// Static total of points, reset and recomputed on every onTaskRes. UTaskHuoyueLingqu reads it,
	/// so the box shows stale states if it opens before a reply has been processed.
	/// </summary>
	public static int huoyuedu =0 ;
	// Use this for initialization
	void Awake () {
		Init ();
	}
	
	void Start () {
	
	}

	void OnEnable(){

	}

	void Update () {
	
	}

	void Init () {
	
	}

	public void OnBackButton() {
		SceneLobby LobbyScene = Global.GetLobbyScene();
		if (LobbyScene != null)
		{
			Global.PlayerInfo.CurrentAct = Global.PlayerInfo.PrevAct;
			LobbyScene.OpenRuneHold();
			
			TweenPosition tw = this.gameObject.GetComponent<TweenPosition>();
			if(tw != null)
			{
				tw.PlayReverse();
			}
		}
	}

    /// <summary>
    /// Runs when the position tween ends. A forward run is the panel opening, so only the reverse
    /// run started by OnBackButton deactivates the object.
    /// </summary>
    public void OnTweenHide()
    {
        TweenPosition tw = this.GetComponent<TweenPosition>();

        if(tw.direction == AnimationOrTween.Direction.Forward)
            return;

        NGUITools.SetActive(this.gameObject, false);
    }

	/// <summary>
	/// Keeps the reply in taskdata, and onOpenBox and onlingquOK use it later. The reply's lists
	/// are changed in place and then stored on Global.PlayerInfo.
	/// </summary>
	public void onTaskRes(RES_ActivityPage task){
		taskdata = task;
		huoyuedu = 0;

		// Clears old rows. Destroy takes effect at the end of the frame, so the old children are
		// still counted while this loop runs.
		for (int i = 0; i < uiGrid.transform.childCount; i++) {
			GameObject a = uiGrid.transform.GetChild(i).gameObject;
			Destroy(a);
		}

		long count = 0 ;
        // Table row count. Activity IDs are taken as 0 to count-1, and each is looked up with
        // GetById by that number.
        count = DBC_ActivityDaily.RawCount();
		if(task.Activities != null){
			for(int i=0;i<count;i++){
				bool falg = false;
				for(int k=0;k<task.Activities.Count;k++){
					ActivityData data = task.Activities[k];
					if(data.ActivityID == i){
						falg = true ; 
						break;
					}
				}
				if(falg){
					continue;
				}
				// A missing ID is filled with a zero-progress record unless its feature is still
				// locked by stage count. IDs 1, 2 and 5, the pair 8 and 9, and the pair 4 and 7
				// each have their own threshold. When the reply has no list at all, every ID is
				// added with no stage check.
				if(i==1 && Global.GetLobbyScene().getStageCount() < SceneLobby.daymodelopenCount){
					continue ;
				}
				if(i==2 && Global.GetLobbyScene().getStageCount() < SceneLobby.wuxianopenCount){
					continue ;
				}
				if(i==5 && Global.GetLobbyScene().getStageCount() < SceneLobby.petopenCount){
					continue ;
				}
				if((i==8 ||i==9) && Global.GetLobbyScene().getStageCount() < SceneLobby.symbolopenCount){
					continue ;
				}
				if((i==4 ||i==7) && Global.GetLobbyScene().getStageCount() < SceneLobby.weaponopenCount){
					continue ;
				}


				ActivityData data1 = new ActivityData();
				data1.ActivityID = i ;
				data1.FinishCount =0 ;
				data1.HasGet = false;
				task.Activities.Add(data1);
				Debug.Log("=================");

			}
		}else{
			task.Activities = new List<ActivityData>();
			for(int i=0;i<count;i++){
				ActivityData data1 = new ActivityData();
				data1.ActivityID = i ;
				data1.FinishCount =0 ;
				data1.HasGet = false ; 
				task.Activities.Add(data1);
			}
			Debug.Log("=================11111");
		}
		// First pass: rows that are complete and unclaimed go to the top of the grid. Each adds
		// target times points to huoyuedu; for example a target of 5 at 10 points adds 50.
		for(int i=0;i<task.Activities.Count;i++){
			ActivityData data = task.Activities[i];
			DBC_ActivityDaily dbdata = DBC_ActivityDaily.GetById(data.ActivityID);
			if(data.FinishCount >= dbdata.FinishCount && (!data.HasGet)){
				GameObject itemobj = NGUITools.AddChild(uiGrid,(GameObject)Resources.Load("Prefabs/taskItem/taskItem"));
				UTaskItem taskitem = itemobj.GetComponent<UTaskItem>();
				taskitem.InitData(data,dbdata);
				huoyuedu += dbdata.FinishCount * dbdata.ActivityPoint; 
				
			}
			Debug.Log("===============2222==");
		}
		// Second pass: rows still in progress, each adding progress times points. With 3 of 5 done
		// at 10 points each, this adds 30.
		for(int i=0;i<task.Activities.Count;i++){
			ActivityData data = task.Activities[i];
			DBC_ActivityDaily dbdata = DBC_ActivityDaily.GetById(data.ActivityID);
			if(data.FinishCount < dbdata.FinishCount ){
				GameObject itemobj = NGUITools.AddChild(uiGrid,(GameObject)Resources.Load("Prefabs/taskItem/taskItem"));
				UTaskItem taskitem = itemobj.GetComponent<UTaskItem>();
				taskitem.InitData(data,dbdata);
				huoyuedu += data.FinishCount * dbdata.ActivityPoint; 
			}
			Debug.Log("=============33333====");
		}
		// Third pass: rows already claimed go to the bottom. The three passes together place every
		// record exactly once, because their conditions don't overlap.
		for(int i=0;i<task.Activities.Count;i++){
			ActivityData data = task.Activities[i];
			DBC_ActivityDaily dbdata = DBC_ActivityDaily.GetById(data.ActivityID);
			if(data.FinishCount >= dbdata.FinishCount && data.HasGet){
				GameObject itemobj = NGUITools.AddChild(uiGrid,(GameObject)Resources.Load("Prefabs/taskItem/taskItem"));
				UTaskItem taskitem = itemobj.GetComponent<UTaskItem>();
				taskitem.InitData(data,dbdata);
				huoyuedu += data.FinishCount * dbdata.ActivityPoint; 
			}
			Debug.Log("===============4444==");
		}
		//活跃度
		if(task.ActivitiesSum == null){
			task.ActivitiesSum = new List<ActivitySumData>();
		}

		// Makes sure summary IDs 0, 1 and 2 exist, adding unclaimed entries whose ActivityPoint is
		// the table's Need_Activity.
		for(int i=0;i<3;i++){
			bool flag = false ;
			for(int k=0;k<task.ActivitiesSum.Count;k++){
				ActivitySumData data = task.ActivitiesSum[k];
				if(data.ActivityId == i){
					flag = true ;
					break;
				}
			}
			if(flag){
				continue ;
			}
			ActivitySumData data1 = new ActivitySumData();
            DBC_ActivitySum data2 = DBC_ActivitySum.GetById(i);
			data1.ActivityId = i;
			data1.ActivityPoint = data2.Need_Activity;
			data1.HasGet = false;
			task.ActivitiesSum.Add(data1);
		}

		UISprite sprite = sprite1 ;
		UILabel label = label1 ;
		// Entries 0, 1 and 2 use the matching sprite and label; any entry past the third reuses
		// sprite3 and label3. The sprite name shows the claimed state, and the colour changes when
		// the threshold is below the total.
		for(int i=0;i<task.ActivitiesSum.Count;i++){
			ActivitySumData data = task.ActivitiesSum[i];
            DBC_ActivitySum data1 = DBC_ActivitySum.GetById(data.ActivityId);
			if(i==0){
				sprite = sprite1 ;
				label = label1 ;
			}else if(i==1){
				sprite = sprite2 ;
				label = label2 ;
			}else if(i==2){
				sprite = sprite3 ;
				label = label3;
			}
			
			
			label.text = ""+data.ActivityPoint;
			
			if(data.HasGet){
				sprite.spriteName = "Conmon3";
			}else{
				sprite.spriteName = "Conmon2";
			}
			
			if(data.ActivityPoint < huoyuedu){
				sprite.color = new Color(122,122,122,255);
			}
		}

		huoyuelabel.text = "" + huoyuedu;

		UIGrid grid = uiGrid.GetComponent<UIGrid>();

		grid.repositionNow = true;

        DBC_ActivitySum data3 = DBC_ActivitySum.GetById(2);

		// The bar is measured against summary row 2's requirement. A total of 60 against 120 gives
		// 0.5; it is not clamped, so a larger total goes past 1.
		huoyueSprite.fillAmount =  (float)huoyuedu/data3.Need_Activity;

		Global.PlayerInfo.ActivityData = task.Activities;
		Global.PlayerInfo.ActivitySumData = task.ActivitiesSum;

	}

	public void onOpenBox(){
		NGUITools.SetActive(TaskHuoyueLingqu,true);
		UTaskHuoyueLingqu taskHuoyueLingqu = TaskHuoyueLingqu.GetComponent<UTaskHuoyueLingqu>();
		taskHuoyueLingqu.InitData(taskdata);

	}
	
	/// <summary>
	/// Called after a claim, and looks up the award text for the pending lingquID in the daily list
	/// or the summary list depending on lingquType. If no record matches, the popup stays hidden.
	/// </summary>
	public void onlingquOK(){
		if(lingquType == 1){
			for(int i=0;i<taskdata.Activities.Count;i++){
				ActivityData data = taskdata.Activities[i];
				if(data.ActivityID == lingquID){
                    DBC_ActivityDaily dbdata = DBC_ActivityDaily.GetById(data.ActivityID);
					Debug.Log ("------------lingquok:");	
					NGUITools.SetActive(TaskLingquok,true);
					UTaskLingquOK taskLingquOK = TaskLingquok.GetComponent<UTaskLingquOK>();
					taskLingquOK.Init(lingquType,dbdata.award);
					break;
				}
			}
		}else{
			for(int i=0;i<taskdata.ActivitiesSum.Count;i++){
				ActivitySumData data = taskdata.ActivitiesSum[i];
				if(data.ActivityId == lingquID){
                    DBC_ActivitySum dbdata = DBC_ActivitySum.GetById(data.ActivityId);
					
					NGUITools.SetActive(TaskLingquok,true);
					UTaskLingquOK taskLingquOK = TaskLingquok.GetComponent<UTaskLingquOK>();
					taskLingquOK.Init(lingquType,dbdata.award);
					break;
				}
			}
		}

	}


	
}

/// <summary>
/// Terms screen with two documents shown in web views and one consent toggle for each. The OK
/// button appears only while both toggles are on.
/// </summary>
public class UTerms : MonoBehaviour
{
	public UTermsWebView LeftView;
	public UTermsWebView RightView;
	public GameObject TermsOKButtonObject;
	
	private UIToggle ToggleLeft;
	private UIToggle ToggleRight;
	
	private bool bConsentLeft = false;
	private bool bConsentRight = false;

	void Awake()
	{
		Init();
	}

	private void Init()
	{
		UILabel[] label = GetComponentsInChildren<UILabel>(true);
		
		for(int i = 0; i < label.Length; i++)
		{
			switch(label[i].name)
			{
			case "TermsOKButtonLabel":
				label[i].text = Global.GetUITableString(Type_UIText.CONTRACT_06);
				break;
			case "TermsTitleLabel":
				label[i].text = Global.GetUITableString(Type_UIText.CONTRACT_TITLE_01);
				break;
			case "ConsentLeftLabel":
				label[i].text = Global.GetUITableString(Type_UIText.CONTRACT_05);
				break;
			case "ConsentRightLabel":
				label[i].text = Global.GetUITableString(Type_UIText.CONTRACT_05);
				break;
			}
		}

		UIToggle[] toggle = GetComponentsInChildren<UIToggle>(true);

		for(int i = 0; i < toggle.Length; i++)
		{
			switch(toggle[i].name)
			{
			case "ToggleLeft":
				ToggleLeft = toggle[i];
				break;
			case "ToggleRight":
				ToggleRight = toggle[i];
				break;
			}
		}

		// Starts with the OK button hidden, since both consent flags start false.
		NGUITools.SetActive(TermsOKButtonObject, false);

	}


	/// <summary>
	/// Copies the left toggle's value into the flag and re-evaluates both flags, so unticking
	/// either box hides OK again. Nothing happens if the toggle was not found during Init.
	/// </summary>
	public void OnLeftToggle()
	{
		if(ToggleLeft != null)
		{
			bConsentLeft = ToggleLeft.value;

			if(IsConsent())
			{
				NGUITools.SetActive(TermsOKButtonObject, true);
			}
			else
			{
				NGUITools.SetActive(TermsOKButtonObject, false);
			}
		}
	}

	public void OnRightToggle()
	{
		if(ToggleRight != null)
		{
			bConsentRight = ToggleRight.value;

			if(IsConsent())
			{
				NGUITools.SetActive(TermsOKButtonObject, true);
			}
			else
			{
				NGUITools.SetActive(TermsOKButtonObject, false);
			}
		}
	}

	/// <summary>
	/// True only when both the left and the right consent flags are set.
	/// </summary>
	public bool IsConsent()
	{
		if(bConsentLeft == true && bConsentRight == true)
		{
			return true;
		}

		return false;
	}

	public void ActivateWebView()
	{
		if(LeftView != null)
		{
			LeftView.ActivateWebView();
		}

		if(RightView != null)
		{
			RightView.ActivateWebView();
		}


	}

	public void DeactivateWebView()
	{
		if(LeftView != null)
		{
			LeftView.DeactivateWebView();
		}
		
		if(RightView != null)
		{
			RightView.DeactivateWebView();
		}

	}
};

/// <summary>
/// Shows a local page in a native web view sized to the screen rectangle between two anchor
/// objects.
/// </summary>
public class UTermsWebView : MonoBehaviour {

	public string	Url;
	public GameObject	LeftTop;
	public GameObject	RightBottom;

	UniWebView WebView;
	string		ErrorMessage = null;

	void Awake () {
	}
		
	//run it when the camera is initialized
	public void ActivateWebView()
	{
		// Needs a camera tagged GUICamera. If no object has that tag, FindWithTag returns null and
		// the GetComponent call throws before the null check is reached.
		Camera GUI_Camera = GameObject.FindWithTag("GUICamera").GetComponent<Camera>();
		
		if(GUI_Camera != null)
		{
			if(LeftTop != null && RightBottom != null)
			{
				Vector3 a = GUI_Camera.WorldToScreenPoint(LeftTop.transform.position);
				Vector3 b = GUI_Camera.WorldToScreenPoint(RightBottom.transform.position);
				
				
				float screenWidth = Screen.width;
				float screenHeight = Screen.height;
				
				Debug.Log(LeftTop.transform.position);
				Debug.Log(RightBottom.transform.position);
				
				// Screen y grows upward, so top and right are distances from the opposite screen
				// edges. On a 1280x720 screen with anchors at (100,620) and (1180,100), every
				// inset comes out as 100.
				int left = (int)(a.x);
				int top = (int)(screenHeight - a.y);
				int right = (int)((screenWidth - b.x));
				int bottom = (int)(b.y);
				
				CreateWebView(top, left, bottom, right);
			}
		}
	}

	//method for creating webview
	void	CreateWebView(int top, int left, int bottom, int right) {

		// Reuses an existing UniWebView component. Event handlers are attached only when the
		// component is newly added here, so repeated calls don't attach them twice.
		WebView = GetComponent<UniWebView>();
		
		if(WebView == null) {
			//add uniwebview component to this game object
			WebView = gameObject.AddComponent<UniWebView>();
			//set webview event delegate
			WebView.OnReceivedMessage += OnReceivedMessage;
			WebView.OnLoadComplete += OnLoadComplete;
			WebView.OnWebViewShouldClose += OnWebViewShouldClose;
			WebView.OnEvalJavaScriptFinished += OnEvalJavaScriptFinished;
		}

		// Loads the file from the Android asset folder, clears any earlier error and shows the
		// view with a spinner until loading finishes.
		if(WebView != null) {
			//set the showed webpage area with insets(top,left,bottom,right)
			WebView.insets = new UniWebViewEdgeInsets(top, left, bottom, right);
			
			//show some url
			WebView.url = "file:///android_asset/" + Url;
			WebView.Load();
			ErrorMessage = null;
			
			//show a waiting message
			WebView.SetSpinnerLabelText("Wait...");
			WebView.Show();
		}
	}


	/// <summary>
	/// Hides the view, removes the component and the handlers, and clears the reference so the next
	/// ActivateWebView adds a fresh component. Destroy runs at the end of the frame, so
	/// unsubscribing right after it still reaches the live object.
	/// </summary>
	public void DeactivateWebView()
	{
		if (WebView != null) {
			WebView.Hide();
			Destroy(WebView);
			WebView.OnReceivedMessage -= OnReceivedMessage;
			WebView.OnLoadComplete -= OnLoadComplete;
			WebView.OnWebViewShouldClose -= OnWebViewShouldClose;
			WebView.OnEvalJavaScriptFinished -= OnEvalJavaScriptFinished;
			
			WebView = null;
		}
	}

	//load complete event handler
	void OnLoadComplete(UniWebView webView, bool success, string errorMessage) {

		// On success the reported view becomes the current one. On failure the message is kept in
		// ErrorMessage, which is cleared again on the next load.
		if (success) {

			if(webView != WebView)
			{
				WebView = webView;
			}
		} else {

			Debug.Log("Something wrong in webview loading: " + errorMessage);
			ErrorMessage = errorMessage;
		}
	}

	//received message event handler
	void OnReceivedMessage(UniWebView webView, UniWebViewMessage message) {
	
		// A page message with path "close" tears the view down the same way DeactivateWebView
		// does. This is the path by which a page closes itself, since OnWebViewShouldClose always
		// refuses.
		if (string.Equals(message.path, "close"))
		{
			webView.Hide();
			Destroy(webView);
			
			webView.OnReceivedMessage -= OnReceivedMessage;
			webView.OnLoadComplete -= OnLoadComplete;
			webView.OnWebViewShouldClose -= OnWebViewShouldClose;
			webView.OnEvalJavaScriptFinished -= OnEvalJavaScriptFinished;
			
			
			WebView = null;
		}
	}
			
	/// <summary>
	/// Calls the page's sample function with the given time, and only when first is true. WebView
	/// must exist, meaning ActivateWebView has run and the view has not been torn down.
	/// </summary>
	public void ShowAlertInWebview(float time, bool first)
	{
		if(first)
		{
			WebView.EvaluatingJavaScript("sample(" + time + ")");
		}
	}
	
	void OnEvalJavaScriptFinished(UniWebView webView, string result) {
		Debug.Log("js result: " + result);
	}
	
	//should close event handler
	bool OnWebViewShouldClose(UniWebView webView) {
		//return true to close the webview or false to keep the webview
		return false;
	}
}
