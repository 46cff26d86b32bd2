/*
 * Drives one tile in a pet selection list. ChangeInfo takes a ClientPetData and decides whether
 * the tile must redraw. It then fills the labels, sprites, progress bar and button visibility for
 * one of three states: the player's current pet, an owned pet, or a pet not yet owned, whose
 * level-1 record decides the buy, invite or event option. Awake runs Init, which binds the private
 * child widgets by GameObject name, and the drawing code depends on those bindings. Button
 * handlers act on the stored CurrentPetData, and a purchase goes through a confirm box whose
 * answer reaches OnBuyResult, using the price chosen by the bChangeBuy flag that NotOwnedOption
 * sets.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

/// <summary>
/// The public GameObjects below are serialized fields assigned on the component; the private
/// widgets are found by child name in Init.
/// </summary>
public class UPetListSelectItem : MonoBehaviour 
{
	
	//////////////////////////////////////////////////////////////////////////////
	// 外部参考数据
	
	public GameObject ReinforcementButton;					// 强化(宠物、符文)按钮物件
	public GameObject BuyButton;							// 购买按钮
	public GameObject BuyButton2;                           // 购买按钮2
	public GameObject UnLockCharacter;						// 未解锁角色
	public GameObject UpgradeCharacterObject;				// 升级角色框
	public GameObject InviteButton;                         // 邀请按钮
	public GameObject MaxLevelCharacter;                    // 最大等级按钮
	public GameObject StarObject;							// 显示星星个数的物体
	public GameObject ChoiceSprite;							// 选上宠物纹理
	
	/// <summary>
	/// Spun by EffectUpdate while this tile shows the player's current pet; ChangeInfo hides it
	/// when the player has no current pet.
	/// </summary>
	public GameObject LoopSpriteObject;						// 循环纹理物件
	
	public GameObject ProgressForeground;					// 强化条前景物件
	public GameObject EventObject;							// 活动求助物件
	
	/// <summary>
	/// Found by GameObject name in Init; stays null if no object named SceneLobby exists, and then
	/// OnReinforcementButton does nothing.
	/// </summary>
	private SceneLobby SceneLobbyScript = null;

	/// <summary>
	/// Set only by ChangeInfo. ToBuy, OnSelectButton and selectOrReinforcementButton dereference it
	/// without a null check, so they expect ChangeInfo to have run first.
	/// </summary>
	private ClientPetData CurrentPetData = null;			// 显示中的宠物数据
	
	/// <summary>
	/// Degrees per second about the z axis; at 72 a full 360-degree turn takes 5 seconds.
	/// </summary>
	private float RotateSpeed = 72.0f;						// 选上的效果旋转强化

	private UISprite PetSprite;								// 宠物纹理
	private UISprite BuyItemSprite;							// 购买物品纹理
	
	private UISprite BackGround;							// 背景
	private UISprite TopLeftBorder;							// 上左
	private UISprite TopRightBorder;						// 上右
	private UISprite bottomLeft;							// 下左
	private UISprite bottomright;							// 下右
	private UISprite BottomBorder;							// 下边框
	private UISprite QualitySprite;							// 品质识别图片
	
	private UILabel BuyPriceLabel;							// 购买价格标签
	private UILabel BuyPriceLabel2;							// 购买价格标签2
	private UILabel UnLockCharacterDescLabel;				// 未解锁角色说明
	private UILabel NameLabel;								// 名字标签
	private UILabel AttackLabel;							// 攻击力标签
	private UILabel ShotLabel;								// 射击力标签
	private UILabel LevelLabel;								// 等级标签
	private UILabel StarCountLabel;							// 显示星星个数的Label
	
	private UISlider ReinforcementProgressBar;				// 强化进度条

	/// <summary>
	/// True only while the shown pet has the same ID as the player's current pet; Update runs the
	/// spin effect only then.
	/// </summary>
	private bool bChoiceCharacter = false;					// 是否选择
	/// <summary>
	/// Assigned only in NotOwnedOption for GiveType 1 pets. ToBuy uses it to pick
	/// ChangePrice/ChangePriceType over Price/PriceType, and OnBuyResult sends it with the buy
	/// request. On other paths it keeps its last value.
	/// </summary>
	private bool bChangeBuy = false;
	/// <summary>
	/// Level-1 record of the shown pet's class, stored by NotOwnedOption.
	/// </summary>
	private DBC_Attribute_Pet pet = null;
	//////////////////////////////////////////////////////////////////////////////
	// 外部函数
	
	public UPetListSelectItem()
	{
	}
	private void Awake() 
	{
		// Binding the widgets in Awake means they are in place when the component wakes, before
		// the first ChangeInfo call can use them.
		Init();
    }
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
		if (bChoiceCharacter == true)
        {
            EffectUpdate();
        }
    }
    /// <summary>
    /// 选中效果旋转
    /// </summary>
    void EffectUpdate()
    {
        // No spin target assigned means no effect, not an error.
        if (null == LoopSpriteObject)
        {
            return;
        }

        // 旋转 
        LoopSpriteObject.transform.Rotate( 0.0f, 0.0f, -RotateSpeed * UnityEngine.Time.deltaTime);
    }

    public void OnBuyButton()
	{
		ToBuy();
	}

    /// <summary>
    /// Starts a purchase for the shown pet's class. Names and prices are read from that class's
    /// level-1 record, looked up from CurrentPetData's Class, not from CurrentPetData itself.
    /// </summary>
    public void ToBuy()
    {
        int level = 1;
        int classChar = CurrentPetData.AttributePet.Class;
        //有一些宠物不再有Level1,所以采用下面的方式甄选
        DBC_Attribute_Pet pet = DBC_Attribute_Pet.First(d => d.Level == level && d.Class == classChar);

        // One named pet skips all price logic and opens the lobby's event store with type 1.
        if (pet.Name == "小丸子")
        {

            SceneLobby lobby = Global.GetLobbyScene();
            lobby.showEventStoreByType(1);
            return;
        }

        int ItemID = pet.ID;
        // The purchasable item is the DBC_Item whose RefID equals the level-1 pet ID and whose
        // Item_Type is 2.
        DBC_Item item = DBC_Item.First(d => d.RefID == ItemID && d.Item_Type == 2);

        //cat
        if (item!=null && pet.Name.Equals("叮当猫") ) {
            //宠物项目是没有价格列表的，应为找到ItemID，用于购买时生成订单;
            //找到宠物项目对应的ItemID，用于生成购买的订单
            SceneLobby lobby = Global.GetLobbyScene();
            //宠物首先都只能用钱钱;
            lobby.buyID = item.ID;
            lobby.buytype = 4;  //目前买宠物就做一直保留支持钱钱;

            // Fields joined by '#': item ID, Price times 100, name, the constant 1, name again;
            // for item 5 with Price 6 the string is "5#600#<name>#1#<name>".
            string InServer3 = item.ID + "#" + pet.Price * 100 + "#" + pet.Name + "#" + 1 + "#" + pet.Name;  

            lobby.toPay(InServer3);

            return;
        }
		// Other pets pay with the price pair chosen by bChangeBuy. IsBuyItem checks the amount
		// against the item named by the price type. If it passes, a yes/no box with
		// Message_Script1 sends its answer to OnBuyResult; if not, the lack-of-item box is shown.
		// If no price item is found, nothing happens.
		if (bChangeBuy == true)
		{
			DBC_Item libeItem = DBC_Item.GetById(pet.ChangePriceType);
			if (libeItem != null)
			{
				if(Global.IsBuyItem(libeItem, pet.ChangePrice) == true)
				{
					UCommonMessageBoxTypeA.Get.SendMsg(CurrentPetData.AttributePet.Message_Script1, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnBuyResult);
				}
				else
				{
					Global.ItemLackMessageBox(libeItem);	
				}
			}
		}
		else
		{
			DBC_Item libeItem = DBC_Item.GetById(pet.PriceType);
			if (libeItem != null)
			{
				if(Global.IsBuyItem(libeItem, pet.Price) == true)
				{
					UCommonMessageBoxTypeA.Get.SendMsg(CurrentPetData.AttributePet.Message_Script1, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnBuyResult);
				}
				else
				{
					Global.ItemLackMessageBox(libeItem);	
				}
			}
		}
    }
    /// <summary>
    /// 邀请按钮事件
    /// </summary>
    public void OnInviteButton()
    {
        SceneLobby lobby = Global.GetLobbyScene();

        // Does nothing if no lobby scene is returned.
        if (lobby != null)
        {
            lobby.OnFriendInviteOpen();
        }
    }
    
    public void OnReinforcementButton()
	{
        if (SceneLobbyScript != null)
        {
            // Opens the upgrade dialog only when both the lobby script and shown data exist.
            if (null != CurrentPetData)
            {
                SceneLobbyScript.OpenPetUpgrade(CurrentPetData);
            }
        }
    }
    
    public void OnSelectButton()
	{
        // Sends the shown pet's ID to the server as the selected pet.
        GameNetSendWrapperManager.Get.SendSelectPet(CurrentPetData.AttributePet.ID);
    }
    
    public void selectOrReinforcementButton()
    {
        // The class is stored in the dialog's static ClassID before either branch, so an upgrade
        // dialog opened next sees this pet's class. Owned pets are selected; pets not owned go to
        // the upgrade dialog through OnReinforcementButton.
        UPetUpgradeDlg.ClassID = CurrentPetData.AttributePet.Class;
        if (Global.PlayerInfo.IsOwnedPet(CurrentPetData.AttributePet.ID) == true)
        {
            OnSelectButton();
        }
        else
        {
            OnReinforcementButton();
        }
    }
	
	//////////////////////////////////////////////////////////////////////////////
	// 内部函数
	
	private void OnBuyResult(bool result) 
	{
        // Only a yes answer continues. The level-1 record and its Item_Type 2 item are looked up
        // again as in ToBuy, and the buy request sends that item's ID together with bChangeBuy.
        if (result == true)
        {
            int level = 1;
            int classChar = CurrentPetData.AttributePet.Class;
            DBC_Attribute_Pet pet = DBC_Attribute_Pet.First(d => d.Level == level && d.Class == classChar);


            //设置好订单
            DBC_Item libeItem = DBC_Item.First(d => d.RefID == pet.ID && d.Item_Type == 2);

			//talking data 统计 
			if (libeItem!=null)
			{
				// Analytics payload keyed by the pet's name; it is reported through TalkingDataGA
				// under one of two event names chosen by the item's type.
				Dictionary<string,object> dic7=new Dictionary<string,object>(); 
				dic7.Add("宠物"+pet.Name,"点击购买");
				
				if (libeItem.Item_Type == 7)
				{
					TalkingDataGA.OnEvent("金币消耗",dic7);
				}
				else 
				{
					TalkingDataGA.OnEvent("钻石消耗",dic7);
				}	

				GameNetSendWrapperManager.Get.SendBuyPet(libeItem.ID,bChangeBuy);
			}
        }		
	}
    
    /// <summary>
    /// Returns false only when the call is not forced, the data is not flagged bRefresh, and it is
    /// the same instance already shown; if any of these differs, the tile redraws.
    /// </summary>
    private bool IsUpdate(ClientPetData data, bool forceUpdate)
    {
        /// 更新判断
        if (forceUpdate == false)
        {
            if (data.bRefresh == false)
            {
                if (CurrentPetData == data)
                {
                    return false;
                }
            }
        }
        return true;
    }
    
    public void ChangeInfo(ClientPetData data, bool forceUpdate)
    {
        if (data == null)
        {
            return;
        }
        if (!IsUpdate(data, forceUpdate))
        {
            return;
        }
        // Clearing the flag means the next unforced call with this same object is skipped until
        // bRefresh is set again.
        data.bRefresh = false;
        CurrentPetData = data;
		bChoiceCharacter = false;
        if (null != NameLabel)
        {
			Global.UISetLabelText(NameLabel,CurrentPetData.AttributePet.Name);
        }
        Global.UISetSprite(PetSprite, CurrentPetData.AttributePet.Icon);

		// Matching by ID with the player's current pet marks the tile selected and scales it to
		// 0.9; any other pet gets 0.8.
		ClientPetData pet = Global.PlayerInfo.GetCurrentPet();
		if (pet != null)
		{
			if (pet.AttributePet.ID == CurrentPetData.AttributePet.ID)
			{
				bChoiceCharacter = true;
				gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
			}
			else
			{
				bChoiceCharacter = false;
				gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			}
		}
		else
		{
			// With no current pet the spin object is hidden, and bChoiceCharacter stays false from
			// the reset above.
			NGUITools.SetActive(LoopSpriteObject, false);
			gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		}
        
		// Exactly one of the three view builders runs, and each sets its own button visibility.
		if (bChoiceCharacter == true)
        {
            ChoiceCharacter(CurrentPetData);
        }
		else
		{
			if (Global.PlayerInfo.IsOwnedPet(CurrentPetData.AttributePet.ID) == true)
			{
				OwnedOption(CurrentPetData);
			}
			else
			{
				NotOwnedOption(CurrentPetData);
			}
		}

        // Runs for every state, so the quality frame always follows the shown pet.
        SetQuality();
    }
    /// <summary>
    /// 选中的宠物信息
    /// </summary>
    /// <param name="data">宠物信息数据</param>
    void ChoiceCharacter(ClientPetData data)
    {
        NGUITools.SetActive(UpgradeCharacterObject, true);
        NGUITools.SetActive(ChoiceSprite, true);
        NGUITools.SetActive(BuyButton, false);
        NGUITools.SetActive(BuyButton2, false);
        NGUITools.SetActive(UnLockCharacter, false);
        NGUITools.SetActive(InviteButton, false);
		NGUITools.SetActive(EventObject, false);
        NGUITools.SetActive(StarObject,false);

        // Level 10 and above also shows the max-level marker; otherwise both branches set the same
        // labels and keep the reinforcement button visible.
        if (data.AttributePet.Level >= 10)
        {
            NGUITools.SetActive(MaxLevelCharacter, true);
            NGUITools.SetActive(ReinforcementButton, true);
            Global.UISetLabelText(LevelLabel, string.Format("Lv{0}",data.AttributePet.Level));
            Global.UISetLabelText(AttackLabel, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_29), data.AttributePet.Dmg));
            Global.UISetLabelText(ShotLabel, data.AttributePet.Script_Shot);
        }
        else
        {
            NGUITools.SetActive(MaxLevelCharacter, false);
            NGUITools.SetActive(ReinforcementButton, true);
            Global.UISetLabelText(LevelLabel, string.Format("Lv{0}", data.AttributePet.Level));
            Global.UISetLabelText(AttackLabel, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_29), data.AttributePet.Dmg));
            Global.UISetLabelText(ShotLabel, data.AttributePet.Script_Shot);
        }
        
        // Progress is level over 10: level 4 gives 0.4 and level 10 gives 1.0.
        float percentage = data.AttributePet.Level / 10.0f;
        Global.UISetProgress(ReinforcementProgressBar, percentage);
        NGUITools.SetActive(ProgressForeground, true);
    }
    /// <summary>
    /// 没有解锁宠物信息
    /// </summary>
    /// <param name="data">宠物信息数据</param>
    void NotOwnedOption(ClientPetData data)
    {
        NGUITools.SetActive(ChoiceSprite, false);
        NGUITools.SetActive(UpgradeCharacterObject, false);
        NGUITools.SetActive(ReinforcementButton, false);
        NGUITools.SetActive(InviteButton, false);
        NGUITools.SetActive(MaxLevelCharacter, false);
        NGUITools.SetActive(EventObject, false);
        NGUITools.SetActive(StarObject,false);
        int level = 1;
        int classChar = data.AttributePet.Class;
        // Not-owned tiles show the level-1 record of the class, not the passed data's own stats.
        pet = DBC_Attribute_Pet.First(d => d.Level == level && d.Class == classChar);
        if (pet != null)
        {
            // A non-empty acquire condition shows the unlock text. An empty one hides it and shows
            // the reinforcement button.
            if (!string.IsNullOrEmpty(pet.Acq_Condition))
            {
                NGUITools.SetActive(UnLockCharacter, true);
                Global.UISetLabelText(UnLockCharacterDescLabel, pet.Acq_Condition);
            }
            else
            {
                NGUITools.SetActive(UnLockCharacter, false);
                NGUITools.SetActive(ReinforcementButton, true);
            }
			// GiveType 1 is buyable, GiveType 2 shows only the invite button, and GiveType 3 shows
			// only the event object. Any other value leaves the buy and invite buttons as they
			// were.
			if (pet.GiveType == 1)
			{
				// The condition manager decides whether the alternate ChangePrice pair applies;
				// this also hides the unlock text.
				bChangeBuy = GamePetConditionBuyManager.Get.BuyGoldCondition(pet);
				if (bChangeBuy == true)
				{
					NGUITools.SetActive(UnLockCharacter, false);
					NGUITools.SetActive(BuyButton, true);
					NGUITools.SetActive(InviteButton, false);

					DBC_Item item = DBC_Item.GetById(pet.ChangePriceType);
					if (item != null)
					{
						// Item ID 3004 switches to the second buy button, shows the price followed
						// by 元 and hides the item icon. Other items use the first button, put the
						// price into the stage text, and show the item's icon.
						if (item.ID == 3004)
						{
							NGUITools.SetActive(BuyButton, false);
							NGUITools.SetActive(BuyButton2, true);
							Global.UISetLabelText(BuyPriceLabel2, pet.ChangePrice.ToString()+"元");
							NGUITools.SetActive(BuyItemSprite.gameObject,false);
						}
						else
						{
							Global.UISetLabelText(BuyPriceLabel, "第"+pet.ChangePrice.ToString()+"关后获得");
							NGUITools.SetActive(BuyItemSprite.gameObject,true);
							Global.UISetSprite(BuyItemSprite, item.Icon);	
						}
					}
				}
				else
				{
					// Regular price path. 3004 again picks the second button, and a missing price
					// item falls back to the invite button.
					DBC_Item item = DBC_Item.GetById(pet.PriceType);
					if (item != null)
					{	
						if (item.ID == 3004)
						{
							NGUITools.SetActive(BuyButton, false);
							NGUITools.SetActive(BuyButton2, true);
							NGUITools.SetActive(InviteButton, false);
							NGUITools.SetActive(BuyItemSprite.gameObject, true);
							Global.UISetLabelText(BuyPriceLabel2, pet.Price.ToString()+"元");
							Global.UISetSprite(BuyItemSprite, item.Icon);
						}
						else
						{
							NGUITools.SetActive(BuyButton, true);
							NGUITools.SetActive(BuyButton2, false);
							NGUITools.SetActive(InviteButton, false);
							NGUITools.SetActive(BuyItemSprite.gameObject, true);
							Global.UISetLabelText(BuyPriceLabel, "第"+pet.Price.ToString()+"关后获得");
							Global.UISetSprite(BuyItemSprite, item.Icon);
						}
					}
					else
					{
						NGUITools.SetActive(BuyButton, false);
						NGUITools.SetActive(BuyButton2, false);
						NGUITools.SetActive(InviteButton, true);
					}
				}
                // Reached on every GiveType 1 path, so BuyItemSprite must have been bound in Init.
                BuyItemSprite.MakePixelPerfect();
                // Condition type 3 shows the star object with the player's total cleared-stage
                // star count.
                if (pet.PriceChange_ConditionType == 3)
                {
                    Global.UISetLabelText(StarCountLabel, Global.PlayerInfo.GetStageAllClearStarCount().ToString());
                    NGUITools.SetActive(StarObject, true);
                }
                else
                {
                    NGUITools.SetActive(StarObject, false);
                }
			}
			else if (pet.GiveType == 2)
			{
				NGUITools.SetActive(BuyButton, false);
				NGUITools.SetActive(BuyButton2, false);
				NGUITools.SetActive(InviteButton, true);
			}
			else if (pet.GiveType == 3)
			{
				NGUITools.SetActive(BuyButton, false);
				NGUITools.SetActive(BuyButton2, false);
				NGUITools.SetActive(InviteButton, false);
				NGUITools.SetActive(EventObject, true);

			}
			
			// Uses "Lv:" with a colon here, while the owned views use "Lv".
			Global.UISetLabelText(LevelLabel, string.Format("Lv:{0}", pet.Level));
			Global.UISetLabelText(AttackLabel, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_29), pet.Dmg));
			Global.UISetLabelText(ShotLabel, pet.Script_Shot);
		}
		else
		{
			// With no level-1 record, the buy, second buy and invite buttons are all hidden.
			NGUITools.SetActive(BuyButton, false);
			NGUITools.SetActive(BuyButton2, false);
			NGUITools.SetActive(InviteButton, false);
		}
    }
    /// <summary>
    /// 拥有宠物信息
    /// </summary>
    /// <param name="data">宠物信息数据</param>
    void OwnedOption(ClientPetData data)
    {

        // Same layout as ChoiceCharacter except that the selection sprite is hidden.
        NGUITools.SetActive(ChoiceSprite, false);
        NGUITools.SetActive(UpgradeCharacterObject, true);
        NGUITools.SetActive(BuyButton, false);
        NGUITools.SetActive(BuyButton2, false);
        NGUITools.SetActive(UnLockCharacter, false);
        NGUITools.SetActive(InviteButton, false);
		NGUITools.SetActive(EventObject, false);
        NGUITools.SetActive(StarObject,false);
        if (data.AttributePet.Level >= 10)
        {
            NGUITools.SetActive(MaxLevelCharacter, true);
            NGUITools.SetActive(ReinforcementButton, true);
            Global.UISetLabelText(LevelLabel, string.Format("Lv{0}", data.AttributePet.Level));
            Global.UISetLabelText(AttackLabel, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_29), data.AttributePet.Dmg));
            Global.UISetLabelText(ShotLabel, data.AttributePet.Script_Shot);
        }
        else
        {
            NGUITools.SetActive(MaxLevelCharacter, false);
            NGUITools.SetActive(ReinforcementButton, true);
            Global.UISetLabelText(LevelLabel, string.Format("Lv{0}",data.AttributePet.Level));
            Global.UISetLabelText(AttackLabel, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_29), data.AttributePet.Dmg));
            Global.UISetLabelText(ShotLabel, data.AttributePet.Script_Shot);
        }

        float percentage = data.AttributePet.Level / 10.0f;
        Global.UISetProgress(ReinforcementProgressBar, percentage);
        NGUITools.SetActive(ProgressForeground, true);
    }
    /// <summary>
    /// 获取宠物信息
    /// </summary>
    /// <returns></returns>
    public ClientPetData GetInfo()
    {
		// Null until the first ChangeInfo call that gets past its checks.
		return CurrentPetData;
    }
    void Init()
    {
        // The true argument includes inactive children, so widgets under hidden buttons are bound
        // too. Matching is by exact GameObject name, and a name that is not found leaves its field
        // null. Button labels only receive localized text and are not stored.
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; i++)
        {
            switch (labels[i].name) 
            {
                case "BuyButtonLable":
					labels[i].text = Global.GetUITableString(Type_UIText.PET_BUTTON_04);
                	break;
				case "ReinforcementButtonLable":
					labels[i].text = Global.GetUITableString(Type_UIText.PET_BUTTON_02);
                 	break;
                case "UseRuneEquipLabel":
					labels[i].text = Global.GetUITableString(Type_UIText.PET_TEXT_03);
                	break;
				case "SelectButtonLabel":
					labels[i].text = string.Empty;
				   	break;
                case "InvateButtonLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_30);
                    break;
                case "EventLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_231);
                    break;
				case "UpgradeButtonLabel":
					labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_58);
					break;
                case "BuyPriceLabel":
					BuyPriceLabel = labels[i];
                    break;
				case "BuyPriceLabel2":
					BuyPriceLabel2 = labels[i];
					break;
                case "UnLockCharacterDescLabel":
					UnLockCharacterDescLabel = labels[i];
                    break;
                case "NameLabel":
					NameLabel = labels[i];
                    break;
                case "AttackLabel":
					AttackLabel = labels[i];
                    break;
                case "ShotLabel":
					ShotLabel = labels[i];
                    break;
                case "LevelLabel":
                    LevelLabel = labels[i];
                    break;
                case "StarCountLabel":
                    StarCountLabel = labels[i];
                    break;
            }
        }
        // Same name matching for sprites; BackGround is bound here, while the border and quality
        // sprites are filled by SetQuality.
        UISprite[] sprites = GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < sprites.Length; i++)
        {
            switch (sprites[i].name)
            {
                case "PetSprite":
                    PetSprite = sprites[i];
                    break;
				case "BuyItemSprite":
					BuyItemSprite = sprites[i];
					break;
                case "BackGround":
                    BackGround = sprites[i];
                    break;
                case "TopLeftBorder":
                    TopLeftBorder = sprites[i];
                    break;
                case "TopRightBorder":
                    TopRightBorder = sprites[i];
                    break;
                case "BottomBorder":
                    BottomBorder = sprites[i];
                    break;
                case "bottomLeft":
                    bottomLeft = sprites[i];
                    break;
                case "bottomright":
                    bottomright = sprites[i];
                    break;
                case "QualitySprite":
                    QualitySprite = sprites[i];
                    break;
            }
        }
        // Only the slider named ReinforcementProgressBar is kept; ChoiceCharacter and OwnedOption
        // drive it.
        UISlider[] sliders = GetComponentsInChildren<UISlider>(true);
        for (int i = 0; i < sliders.Length; i++)
        {
            switch (sliders[i].name)
            {
                case "ReinforcementProgressBar":
                    ReinforcementProgressBar = sliders[i];
                    break;
            }
        }
		// Looks up the lobby once; if no object with this name is active at wake-up, the field
		// stays null.
		GameObject lobby = GameObject.Find("SceneLobby");
		if (lobby != null)
		{
			SceneLobbyScript = lobby.GetComponent<SceneLobby>();
		}
		// Hides the state-specific objects until ChangeInfo picks a state.
		NGUITools.SetActive(UpgradeCharacterObject, false);
		NGUITools.SetActive(BuyButton, false);
		NGUITools.SetActive(BuyButton2, false);
		NGUITools.SetActive(UnLockCharacter, false);
		NGUITools.SetActive(InviteButton, false);
		NGUITools.SetActive(EventObject, false);
    }
    void SetQuality()//设置品级
    {
        // Quality values 1 to 4 each set the bottom border, quality badge and four corner sprites;
        // any other value leaves the previous sprites in place.
        if (CurrentPetData.AttributePet.Quality == 1)//SS
        {
            Global.UISetSprite(BottomBorder,"cheng1");
            Global.UISetSprite(QualitySprite,"Artifact_S");
            Global.UISetSprite(TopLeftBorder,"cheng");
            Global.UISetSprite(TopRightBorder,"cheng");
            Global.UISetSprite(bottomLeft,"cheng");
            Global.UISetSprite(bottomright,"cheng");
        }
        else if (CurrentPetData.AttributePet.Quality == 2)//A
        {
            Global.UISetSprite(BottomBorder,"zise");
            Global.UISetSprite(QualitySprite,"Artifact_A");
            Global.UISetSprite(TopLeftBorder,"zise1");
            Global.UISetSprite(TopRightBorder,"zise1");
            Global.UISetSprite(bottomLeft,"zise1");
            Global.UISetSprite(bottomright,"zise1");
        }
        else if (CurrentPetData.AttributePet.Quality == 3)//B
        {
            Global.UISetSprite(BottomBorder,"lan1");
            Global.UISetSprite(QualitySprite,"Artifact_B");
            Global.UISetSprite(TopLeftBorder,"lan");
            Global.UISetSprite(TopRightBorder,"lan");
            Global.UISetSprite(bottomLeft,"lan");
            Global.UISetSprite(bottomright,"lan");
        }
        else if (CurrentPetData.AttributePet.Quality == 4)//C
        {
            Global.UISetSprite(BottomBorder,"lv");
            Global.UISetSprite(QualitySprite,"Artifact_C");
            Global.UISetSprite(TopLeftBorder,"lv1");
            Global.UISetSprite(TopRightBorder,"lv1");
            Global.UISetSprite(bottomLeft,"lv1");
            Global.UISetSprite(bottomright,"lv1");
        }
    }
}
