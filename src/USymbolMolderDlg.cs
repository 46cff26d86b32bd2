/*
 * Drives the artifact enhancement dialog. SelectAttributeOne is the artifact being enhanced and
 * SelectAttributeTwo holds the material artifacts. Init caches the named widgets and writes fixed
 * texts, and Setinfo redraws icons, price and the grade progress bar whenever the selection
 * changes or the dialog is enabled. OnEnchantButton1 charges for the materials, sends the
 * enhancement request, opens the result dialog and resets the related lobby panels. Tutorial steps
 * place a guide hand through NewTask, and one step is scheduled by name with Invoke.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class USymbolMolderDlg : MonoBehaviour
{	
	public GameObject StandardSelectDescLabel = null;
	public GameObject StuffSelectDescLabel = null;
	public GameObject MoulderButtonObject = null;
	public GameObject successParticle = null;
	
	private UISprite ItemOneSprite = null;
	private UISprite ItemTwoSprite = null;
	private UISprite ItemPriceSprite = null;
    private UISprite ItemOneBGSprite = null;
    private UISprite ItemTwoBGSprite = null;
	
	private UILabel PriceLabel = null;
	private UILabel OopsScoreProgressBarDescLabel = null;
	
	private UILabel StuffSymbolDescLabel = null;
	private UILabel StandardSymbolDescLabel = null;
	private UILabel OopsScoreDescLabel = null;
	private UILabel StandardSymbolLabel = null;
	
	private UISlider OopsProgressBar = null;
	
	private eWeaponEnchantSlot SelectedWeapoinEnchant = eWeaponEnchantSlot.Weaponenchantslot_none;
	
	/// <summary>
	/// Stays null until chosen; Setinfo then reads its ServerArtifactData without a null check, so
	/// that data must be present.
	/// </summary>
	public ClientArtifactData SelectAttributeOne = null;
	/// <summary>
	/// Material slots by index. Entries may be null, and SetStuffWeapon writes into existing
	/// positions only.
	/// </summary>
	public List<ClientArtifactData> SelectAttributeTwo = new List<ClientArtifactData>();
	
	public USymbolMolderResultDlg resultscript;
	
	// Use this for initialization
	void Awake () 
	{
		this.Init();	
	}
	
	void Start () 
	{

	}
	
	void OnEnable()
	{
		this.Setinfo();	
	}
	
	void Update () 
	{

	}
	
	public void OnMolder()
	{
		this.OnResultMolderSymbol(true);
		NGUITools.SetActive(this.gameObject , false);
	}
	
	public void SetEnchantWeapon(ClientArtifactData weapon)
	{
		this.SelectAttributeOne = weapon;

		this.Setinfo();

		this.OnSelectTwo();
	}
	
	public void OnResultMolderSymbol(bool result)
	{
		if (true == result)
		{
			// First returns the enchant row whose Enchant_Grade equals the artifact's grade. The
			// charge uses that row's PriceType item and Price.
			var info = DBC_Artifact_Enchant.First(d=>d.Enchant_Grade == SelectAttributeOne.AttributeArtifact.Grade);
			if (info != null)
			{
				DBC_Item item = DBC_Item.GetById(info.PriceType);
				if (item != null)
				{
					// Global.IsBuyItem decides whether the purchase goes through. On success the
					// target is handed to the result dialog before Reset clears it here.
					if (Global.IsBuyItem(item, info.Price))
					{
						this.resultscript.SelectAttributeOne = this.SelectAttributeOne;
						var lobby = Global.GetLobbyScene();
						if (lobby != null)
						{
							lobby.CharacterListPanelScript.SymbolScript.Reset();
						}
						this.Reset();
																		
					}
					else
					{
						Global.ItemLackMessageBox(item);
					}
				}
				
			}
		}
	}
	
	public void OnSelectOne()
	{
		// Without artifact base info, a message is shown and the dialog stays open.
		if (false == Global.PlayerInfo.IsArtifactBaseInfo())
		{
			UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_27), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);		
			return;
		}
		var lobby = Global.GetLobbyScene();
		if (lobby != null)
		{
			if (lobby.SymbolMolderSelectListScript != null)
			{
				NGUITools.SetActive(lobby.SymbolMolderSelectListPanel, true);
				lobby.SymbolMolderSelectListScript.OnMolderSelectSlot(eSymbolSlot.SYMBOLSLOT_ONE);
			}
		}
		
		// The dialog hides itself after opening the selection list for slot one.
		NGUITools.SetActive(this.gameObject, false);		
	}
	
	public void OnSelectTwo()
	{
		var lobby = Global.GetLobbyScene();
		if (lobby != null)
		{
			// The material list opens only when a target is already selected.
			if (lobby.WeaponEnchantSelectListScript != null && this.SelectAttributeOne != null)
			{
				NGUITools.SetActive(lobby.WeaponEnchantSelectListPanel, true);
				lobby.WeaponEnchantSelectListScript.SelectSlot1(this.SelectAttributeOne, this.SelectAttributeTwo);
				
				//捞取强化一键选择按钮
				GameObject oneKeyChoice = Global.FindChild(lobby.WeaponEnchantSelectListPanel, "onekeybutton");
				NewTask task = Global.GetNewTask();
				Vector3 p = oneKeyChoice.transform.position;
				// The 60 and 40 offsets are divided by the task object's scale. For a scale of
				// 0.5, the hand lands 120 right and 80 below the button.
				Vector3 newPosition = new Vector3(p.x + 60 / task.gameObject.transform.localScale.x, p.y - 40 / task.gameObject.transform.localScale.y, p.z);
				task.SetNewHandSprite(NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE + 4, oneKeyChoice, newPosition);
				
			}
		}		
	}

	public void OnEnchantButton1()
	{
		NewTask task = Global.GetNewTask();
		if (task.currentID == NewTask.NT_ID_WEAPON_REFINE)
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			dict.Add("引导武器强化", "武器强化");
			TalkingDataGA.OnEvent("引导", dict);
		}
		// The tutorial step is closed before the material check, so it closes even when no
		// material is selected.
		task.closeNewTask(NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE + 6);
		
		bool bExist = false;
		
		if(this.SelectAttributeTwo != null)
		{
			// One non-null entry is enough to proceed.
			for (int i = 0; i < this.SelectAttributeTwo.Count; ++i)
			{
				if (this.SelectAttributeTwo[i] != null)
				{
					bExist = true;
					break;
				}
			}
		}
		
		if (bExist)
		{
				// Both branches end in OnEnchantWeapion1, because OnResultNormalEnchant1(true)
				// calls it directly.
				if (GameWeaponTutorial.Get.IsTutorial())
				{
					Debug.Log("++++++++");
					this.OnEnchantWeapion1();
				}
				else
				{
					Debug.Log("----------------");
					this.OnResultNormalEnchant1(true);
				}	  
		}
		else
		{
			UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_292), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);		
		}
	}
	
	
	private void OnEnchantWeapion1()
	{
		Int32 addExp = 0;
		List<ulong> elementWeapon = new List<ulong>();
		
		Debug.Log("elementWeapon=" + elementWeapon.Count);
		
		// The cost per material is its table Powerup_Power plus its own Point. For example,
		// materials of 10+5 and 20+0 cost 35 in total, and their two UIDs are sent.
		for (int i = 0; i < this.SelectAttributeTwo.Count; ++i)
		{
			if (this.SelectAttributeTwo[i] != null && this.SelectAttributeTwo[i].ServerArtifactData != null)
			{
				addExp += this.SelectAttributeTwo[i].AttributeArtifact.Powerup_Power;
				addExp += this.SelectAttributeTwo[i].ServerArtifactData.Point;
				elementWeapon.Add(this.SelectAttributeTwo[i].ServerArtifactData.UID);
                // Usage is recorded for each material before the purchase check runs.
                TDGAItem.OnUse("宝物强化消耗id：" + this.SelectAttributeTwo[i].ServerArtifactData.ID.ToString(), 1);
			}
		}
		DBC_Item item = DBC_Item.GetById(3001);
		if (item != null)
		{
			if (Global.IsBuyItem(item, addExp))
			{
				// The request is sent only when there is at least one material UID and the target
				// has server data.
				if (elementWeapon.Count > 0 && this.SelectAttributeOne != null && this.SelectAttributeOne.ServerArtifactData != null )
				{
					GameNetSendWrapperManager.Get.SendNewSymbulEnchant(this.SelectAttributeOne.ServerArtifactData.UID, elementWeapon,0);
				}
				
				var lobby = Global.GetLobbyScene();
				if (lobby != null)
				{
					NGUITools.SetActive(lobby.SymbolMolderResultDlg,true);
					// The guide step on the result dialog's OK button is run 3 seconds later by
					// method name, so renaming Tutr_WEAPON_REFINE_7 breaks it.
					this.Invoke("Tutr_WEAPON_REFINE_7",3f);
					if(lobby.CharacterListPanelScript != null && lobby.CharacterListPanelScript.SymbolScript != null)
					{
						lobby.CharacterListPanelScript.SymbolScript.Reset();
						if (lobby.CharacterListPanelScript.SymbolScript.SymbolEquipScript != null)
							lobby.CharacterListPanelScript.SymbolScript.SymbolEquipScript.Reset();
						if (lobby.CharacterListPanelScript.SymbolScript.SymbolInvenScript != null)
							lobby.CharacterListPanelScript.SymbolScript.SymbolInvenScript.Reset();
					}
					
					Dictionary<string, object> dict = new Dictionary<string, object>();
					dict.Add("强化宝物id", this.SelectAttributeOne.AttributeArtifact.ID.ToString());
					dict.Add("强化宝物品质", this.SelectAttributeOne.AttributeArtifact.RankType);
					dict.Add("强化宝物星级", this.SelectAttributeOne.AttributeArtifact.Grade);
					TalkingDataGA.OnEvent("宝物强化", dict);
				}
			
				// Clearing the selection after the request means the next open of the dialog
				// starts empty.
				this.Reset();
				NGUITools.SetActive(this.gameObject, false);
				NGUITools.SetActive(lobby.WeaponEnchantSelectListPanel, false);
			}
			else
			{
				Global.ItemLackMessageBox(item);
			}
		}
	
	}
	
	public void Tutr_WEAPON_REFINE_7()
	{
		//武器强化完成后选中确认按钮
		var lobby = Global.GetLobbyScene();
		if (lobby != null)
		{
			GameObject obj = Global.FindChild(lobby.SymbolMolderResultDlg, "OKButton");
			NewTask task = Global.GetNewTask();
			Vector3 p = obj.transform.position;
			Vector3 newPosition = new Vector3(p.x + 60 / task.gameObject.transform.localScale.x, p.y - 40 / task.gameObject.transform.localScale.y, p.z);
			task.SetNewHandSprite(NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE + 7, obj, newPosition);
		}
	}
	
	
	private void OnResultNormalEnchant1(bool result)
	{
		if (true == result)
		{
			// A false result does nothing.
			this.OnEnchantWeapion1();
		}
	}
	
	private void Init()
	{
		//强化等级
		var labelAll = this.GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < labelAll.Length; ++i)
		{
			switch(labelAll[i].name)
			{
			case "MoulderButtonLabel":
				// Some labels only receive fixed table text. Others are cached because Setinfo
				// rewrites them.
				labelAll[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_30);
				break;
			
			//现在有多少值
			case "OopsScoreDescLabel":
				this.OopsScoreDescLabel = labelAll[i];
				break;
			
			case "MoulderSymbolTitleLabel":
				labelAll[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_32);
				break;
			
			case "MolderSymbolDlgDescLabel":
				labelAll[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_29);
				break;
			
			//包2描述
			case "StandardSymbolLabel":
				this.StandardSymbolLabel = labelAll[i];
				break;
			
			//武器1相关描述
			case "StandardSelectDescLabel":
				labelAll[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_34);
				break;

			//包1相关描述
			case "StuffSymbolLabel":
				labelAll[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_35);
				break;
			
			//包2相关描述
			case "StuffSelectLabel":
				labelAll[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_34);
				break;
			
			//充描
			case "OopsDescLabel":
				labelAll[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_37);
				break;
			
			//所充值
			case "PriceLabel":
				this.PriceLabel = labelAll[i];
				break;
			
			//进度条描述
			case "OopsScoreProgressBarDescLabel":
				this.OopsScoreProgressBarDescLabel = labelAll[i];
				break;
			
			case "StuffSymbolDescLabel":
				labelAll[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_36);
				this.StuffSymbolDescLabel = labelAll[i];
				break;
			
			case "StandardSymbolDescLabel":
				labelAll[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_45);
				this.StandardSymbolDescLabel = labelAll[i];
				break;
			}
		}
		
		//强化图标
		var spriteAll = this.GetComponentsInChildren<UISprite>(true);
		for (int i = 0; i < spriteAll.Length; ++i)
		{
			switch(spriteAll[i].name)
			{
			//所用货币图标
			case "ItemPriceSprite":
				this.ItemPriceSprite = spriteAll[i];
				break;
			//武器图标
			case "ItemOneSprite":
				this.ItemOneSprite = spriteAll[i];
				break;
			//自动添加的包1图标
			case "ItemTwoSprite":
				this.ItemTwoSprite = spriteAll[i];
				break;
			//武器图标底图
			case "ItemOneBGSprite":
				this.ItemOneBGSprite = spriteAll[i];
				break;
			//包1图标底图
			case "ItemTwoBGSprite":
				this.ItemTwoBGSprite = spriteAll[i];
				break;
			}
		}
		
		
		//进度条
		var barScriptAll = this.GetComponentsInChildren<UISlider>(true);
		for (int i = 0; i < barScriptAll.Length; ++i)
		{
			switch(barScriptAll[i].name)
			{
			case "OopsProgressBar":
				this.OopsProgressBar = barScriptAll[i];
				break;
			
			default:
				break;
			}
		}
		
		// Setinfo runs here and again in OnEnable, so the first display reflects whatever was
		// selected before Awake.
		this.Setinfo();
	}
	
	private void Setinfo()
	{
		Int32 addExp = 0;
		Int32 price = 0;
		
		Int32 destGrade = 0;
		// The material total goes into price and is shown on PriceLabel further down. Progress
		// starts from the target's own Point only.
		for (int i = 0; i < this.SelectAttributeTwo.Count; ++i)
		{
			if (this.SelectAttributeTwo[i] != null && this.SelectAttributeTwo[i].ServerArtifactData != null)
			{
				price += this.SelectAttributeTwo[i].AttributeArtifact.Powerup_Power;
				price += this.SelectAttributeTwo[i].ServerArtifactData.Point;
			}
		}
		DBC_Attribute_Artifact attrWeapon = null;
		
		if (this.SelectAttributeOne != null)
		{
			attrWeapon = this.SelectAttributeOne.AttributeArtifact;
			addExp += this.SelectAttributeOne.ServerArtifactData.Point;
			
			Global.UISetSprite(this.ItemOneSprite, this.SelectAttributeOne.AttributeArtifact.Icon);
			switch(this.SelectAttributeOne.AttributeArtifact.Icon_Base)
			{
				case "Artifact_BG_D":
				Global.UISetSprite(this.ItemOneBGSprite, "Artifact_C");
					break;
				case "Artifact_BG_C":
				Global.UISetSprite(this.ItemOneBGSprite, "Artifact_B");
					break;
				case "Artifact_BG_B":
				Global.UISetSprite(this.ItemOneBGSprite, "Artifact_A");
					break;
				case "Artifact_BG_A":
				Global.UISetSprite(this.ItemOneBGSprite, "Artifact_S");
					break;
				case "Artifact_BG_F":
				Global.UISetSprite(this.ItemOneBGSprite, "Artifact_F");
					break;
			}
			
			NGUITools.SetActive(this.StandardSelectDescLabel, false);
			
			var artifactType = DBC_Type_Artifact.GetById(this.SelectAttributeOne.AttributeArtifact.ArtifactSort);
			string script = this.SelectAttributeOne.AttributeArtifact.Summons_script;
			
			// The text between the full-width brackets is shown, so Summons_script must contain
			// "（" before "）". For example, "ab（xyz）" gives Substring(3, 6-2-1) = "xyz".
			Global.UISetLabelText(this.StandardSymbolLabel, script.Substring(script.IndexOf("（") + 1, script.IndexOf("）") - script.IndexOf("（") - 1));
			Global.UISetLabelText(this.StandardSymbolDescLabel, artifactType.Name);
			Global.UISetLabelText(this.OopsScoreDescLabel, this.SelectAttributeOne.AttributeArtifact.Grade.ToString());
		}
		else
		{
			Global.UISetSprite(this.ItemOneSprite, string.Empty);
            Global.UISetSprite(this.ItemOneBGSprite, string.Empty);
			NGUITools.SetActive(this.StandardSelectDescLabel, true);
		}
		
		if (this.SelectAttributeOne != null && this.SelectAttributeTwo != null)
		{
			// Because SelectAttributeTwo is never null here, this depends only on a target being
			// selected.
			var info = DBC_Artifact_Enchant.First(d=>d.Enchant_Grade == this.SelectAttributeOne.AttributeArtifact.Grade);
			if (info != null)
			{
				DBC_Item item = DBC_Item.GetById(info.PriceType);
				if (item != null)
				{
					Global.UISetSprite(this.ItemPriceSprite, item.Icon);
				}
				Global.UISetLabelText(this.PriceLabel, info.Price.ToString());
			}
		}
		else
		{
			Global.UISetSprite(this.ItemPriceSprite, string.Empty);
			Global.UISetLabelText(this.PriceLabel, string.Empty);
		}
		//升级
		if (attrWeapon != null)
		{
			destGrade = attrWeapon.Grade;
			// Experience is spent one grade at a time. For example, grade 3 with 250 and
			// Powerup_Exp 100 goes to grade 4 with 150, then grade 5 with 50, and stops.
			while(true)
			{
				// A level-up needs strictly more than Powerup_Exp, so an equal amount stays at the
				// current grade. Grade 10 is the ceiling.
				if (addExp > attrWeapon.Powerup_Exp && attrWeapon.Grade < 10)
				{
					destGrade++;
					addExp -= attrWeapon.Powerup_Exp;
					// The lambda reads attrWeapon before the assignment replaces it, so the lookup
					// stays within the same ArtifactSort. The row for the next grade must exist.
					attrWeapon = DBC_Attribute_Artifact.First(d=>(d.Grade == destGrade && d.ArtifactSort == attrWeapon.ArtifactSort));
				}
				else
				{
					break;
				}
			}
			
			var destinationInfo = DBC_Type_WeaponGrade.GetById(attrWeapon.Grade);
			
			if (destinationInfo != null)
			{
				// The remainder is shown as a fraction of the current row's Powerup_Exp. The
				// 50/100 case above gives 0.5, and the result is capped at 1.
				float levelUp = (float)addExp / (float)attrWeapon.Powerup_Exp;

				if (levelUp > 1.0f)
				{
					levelUp = 1.0f;
				}
				
				Global.UISetProgress(this.OopsProgressBar, levelUp, 0);
			}
			else
			{
				Global.UISetProgress(this.OopsProgressBar, 0, 0);
			}
			
			var result = string.Format("{0}/{1}", addExp, attrWeapon.Powerup_Exp);
			Global.UISetLabelText(this.OopsScoreProgressBarDescLabel, result);
			
			Global.UISetLabelText(this.PriceLabel, price.ToString());
			
			Global.UISetLabelText(this.OopsScoreProgressBarDescLabel, string.Format("{0}/{1}", SelectAttributeOne.ServerArtifactData.Point, 200));
		}
	}
	
	public void  SetStuffWeapon(ClientArtifactData weapon, bool isSelect,int index)
	{
		if (this.SelectedWeapoinEnchant != eWeaponEnchantSlot.Weaponenchantslot_none)
		{
			// With isSelect the slot index is the enum value minus one, so a slot value of 2
			// writes index 1. Otherwise the given index is used. The list must already be long
			// enough.
			this.SelectAttributeTwo[(isSelect)?((int)this.SelectedWeapoinEnchant-1):index] = weapon;
		}
	    this.Setinfo();
	}
	
	public void OnClose()
	{
		NGUITools.SetActive(this.gameObject , false);
		
		var lobby = Global.GetLobbyScene();
		if (lobby != null)
		{
			lobby.CharacterListPanelScript.SymbolScript.Reset();
		}
		this.Reset();
		
		NGUITools.SetActive(lobby.WeaponEnchantSelectListPanel, false);
	}
	
	/// <summary>
	/// A fresh list is assigned rather than clearing the old one, so the earlier list object is
	/// left unchanged.
	/// </summary>
	public void Reset()
	{
		this.SelectAttributeOne = null;
		this.SelectAttributeTwo = null;
		this.SelectAttributeTwo = new List<ClientArtifactData>();
	}
	
	public void OnSelectSymbol(ClientArtifactData symbol, eSymbolSlot symbolSlotType)
	{
		// Only SYMBOLSLOT_ONE changes the selection. Every value still triggers a redraw.
		switch(symbolSlotType)
		{
		case eSymbolSlot.SYMBOLSLOT_NONE:
			break;
				
		case eSymbolSlot.SYMBOLSLOT_ONE:
			SelectAttributeOne = symbol;
	        break;
		}
		this.Setinfo();	
	}

	
}
