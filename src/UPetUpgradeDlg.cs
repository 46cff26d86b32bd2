/*
 * Drives a pet upgrade and purchase dialog. SetInfo takes a pet, resets all per-pet counters and
 * calls UpdateInfo, which fills the labels from the pet's level row and the next-level row and
 * picks which of the Upgrade, buy or invite controls are visible. Owned pets (non-null
 * ServerPetData) get the upgrade view. Unowned pets are shown as their class's level-1 row, with
 * price and buy controls. While an upgrade button is held, Update moves runes from a per-side pool
 * into ServerRunePoint each frame and spins an effect; a release or click sends the upgrade
 * request, with side 1 for left and 0 for right. Buy buttons lead to an event store, an external
 * payment string, or a currency confirmation that ends in SendBuyPet.
 */
using UnityEngine;
using System.Collections.Generic;

public class UPetUpgradeDlg : MonoBehaviour {

    /// <summary>
    /// Object spun by EffectUpdate while an upgrade button is held and runes are still being moved;
    /// when null, the effect is skipped.
    /// </summary>
    public UnityEngine.GameObject LoopSpriteObject;
    /// <summary>
    /// Action roots. UpdateInfo leaves at most one of these four active, chosen by ownership, give
    /// type and whether a next level exists.
    /// </summary>
    public UnityEngine.GameObject Upgrade;
    public UnityEngine.GameObject BuyOption;
    public UnityEngine.GameObject BuyOption2;
    public UnityEngine.GameObject InviteButton;

	/// <summary>
	/// Shown when a next-level row exists and hidden at max level.
	/// </summary>
	public UnityEngine.GameObject NextSprite;
	
	/// <summary>
	/// Pet being shown. SetInfo sets it and nearly every method reads it, so UpdateInfo and the
	/// button handlers need SetInfo to have run first.
	/// </summary>
	ClientPetData CurrentPetData = null;
    
    /// <summary>
    /// Init finds each widget below by GameObject name; a widget whose name is absent from the
    /// hierarchy stays null.
    /// </summary>
    UILabel EnhanceProgressLabel = null;
    UILabel LeftCurrentRuneLabel = null;
    UILabel RightCurrentRuneLabel = null;
    UILabel PriceLabel = null;
    UILabel PriceLabel2 = null;
    UILabel CurrentOptionLabel = null;
    UILabel CurrentAttackDescLabel = null;
    UILabel CurrentLevelLabel = null;
    UILabel NextLevelLabel = null;
    UILabel LastUpgradeLabel = null;
    UILabel NextOptionLabel = null;
    UILabel NextAttackDescLabel = null;
    UILabel PetDescLabel = null;
    UILabel SpecialAttackLabel = null;
    UILabel RightRuneLabel = null;
    
    UISlider EnhanceProgressBar = null;
    UISprite PetSprite = null;
    UISprite LeftRuneSprite = null;
    UISprite RightRuneSprite = null;
    UISprite PriceItemSprite = null;
    UISprite PriceItemSprite2 = null;
    UISprite RuneSprite = null;
    UISprite RightRuneIconSprite = null;

    UILabel Label_level = null;
    UILabel Label_getAttack = null;
    UILabel Label_name = null;
    UILabel Label_skillname = null;

    UISprite Sprite_level = null;
    UISprite Sprite_people = null;

	/// <summary>
	/// Static, so every instance shares it. ToBuy and OnBuyResult look the pet up by this class ID,
	/// not by CurrentPetData.
	/// </summary>
	[HideInInspector]
	public static int ClassID = 0;
    
    /// <summary>
    /// ID of the pet row the upgrade request is sent for; it is refreshed from CurrentPetData just
    /// before each send.
    /// </summary>
    int UpgradeCharID = 0;
    int UpgradeItemID = 0;
    
    /// <summary>
    /// Hold state of the two upgrade buttons. The press handlers keep at most one of them true, and
    /// Update checks the left one first.
    /// </summary>
    bool bLeftBtnPress = false;
    bool bRightBtnPress = false;
    
    /// <summary>
    /// Runes still waiting to be moved on each side while a button is held. SetInfo zeros them, and
    /// RuneAddLeft/RuneAddRight count them down.
    /// </summary>
    int ServerLeftRuneCount = 0;
    int ServerRightRuneCount = 0;
    /// <summary>
    /// Points gathered toward Upgrade_Point for the current level. UpdateInfo loads it from
    /// ServerPetData.RunePoint, and each rune moved raises it.
    /// </summary>
    int ServerRunePoint = 0;
    
    int LeftRunePoint = 0;
    int RightRunePoint = 0;
    
    /// <summary>
    /// Runes moved during the current hold on each side; cleared on release and by SetInfo and
    /// UpdateInfo.
    /// </summary>
    int LeftUpgradeItemCount = 0;
    int RightUpgradeItemCount = 0;
    
    /// <summary>
    /// Ratio last stored by SetProgress, which is the level divided by 10. Runes only move while it
    /// is below 1.
    /// </summary>
    float EnhancePer = 0.0f;
    
    /// <summary>
    /// True when ServerRunePoint has reached Upgrade_Point. It lets RuneAddLeft/RuneAddRight act
    /// once the bar is full, and they clear it.
    /// </summary>
    bool bSendUpgrade = false;
    
    /// <summary>
    /// Set in UpdateInfo from BuyGoldCondition for item-priced unowned pets. It selects
    /// ChangePrice/ChangePriceType over Price/PriceType in the display, in ToBuy and in SendBuyPet.
    /// </summary>
    bool bChangeBuy = false;

    /// <summary>
    /// Degrees per second for the effect spin; 360 gives one full turn each second.
    /// </summary>
    float RotateSpeed = 360.0f;
    /// <summary>
    /// Hold timer that sets how many runes move per frame. It starts at 1 so the first frame
    /// already moves one rune, and it grows while the button stays down.
    /// </summary>
    float AddCountDeltaTime = 1.0f;
    
    
	// Use this for initialization
	void Awake () 
    {
        // Caches the widgets when the object first wakes, so that SetInfo and UpdateInfo can find
        // them.
        Init();
	}
    
    void Start()
    {

    }

    void EffectUpdate()
    {
        if (null == LoopSpriteObject)
            return;

        // Scaling by Time.deltaTime keeps the spin speed independent of frame rate. The negative
        // angle turns the object about Z opposite to a positive rotation.
        LoopSpriteObject.transform.Rotate(0f, 0f, -RotateSpeed * Time.deltaTime);
    }
    
	// Update is called once per frame
	void Update () 
    {
        // Only one side runs per frame, left first. The effect check runs after the rune step, so
        // it sees the counts that step just updated.
        if( bLeftBtnPress)
        {
            RuneAddLeft();

            if(EnhancePer < 1.0f && ServerLeftRuneCount > 0 )
            {
                EffectUpdate();
            }
        }
        else if(bRightBtnPress)
        {
            RuneAddRight();

            if (EnhancePer < 1.0f && ServerRightRuneCount > 0)
            {
                EffectUpdate();
            }
        }
	}
    
    /// <summary>
    /// Moves runes from the left pool into ServerRunePoint, more per frame the longer the button is
    /// held, then refreshes the progress bar and the remaining-rune label.
    /// </summary>
    private void RuneAddLeft()
    {
        // At level 10, with a full bar and no pending upgrade, there is nothing left to add.
        if(CurrentPetData.AttributePet.Level == 10 && bSendUpgrade == false && EnhancePer >= 1.0f)
            return;
        
        if(EnhancePer < 1.0f)
        {
            if(ServerLeftRuneCount > 0)
            {
                AddCountDeltaTime += Time.deltaTime;
                
                // Truncating the timer gives the step size. AddCountDeltaTime starts at 1.0, so
                // the step is 1 until another second of holding pushes the timer past 2.0; then it
                // is 2, and so on.
                int tempCount = (int)AddCountDeltaTime;
                
                int SubPoint = ServerLeftRuneCount - tempCount;
                
                // When the pool is smaller than the step, everything left moves. E.g. with 3 runes
                // left and a step of 4, ServerRunePoint gains 3 and the pool becomes 0.
                if(SubPoint < 0 )
                {
                    ServerRunePoint += ServerLeftRuneCount;
                    LeftUpgradeItemCount += ServerLeftRuneCount;
                    ServerLeftRuneCount = 0;
                }
                else if(CurrentPetData.AttributePet.Upgrade_Point > ServerRunePoint + tempCount)
                {
                    // The whole step still leaves ServerRunePoint below Upgrade_Point, so the full
                    // step is taken.
                    ServerRunePoint += tempCount;
                    LeftUpgradeItemCount += tempCount;
                    ServerLeftRuneCount -= tempCount;
                }
                else
                {
                    // Otherwise the step is cut so that ServerRunePoint lands exactly on
                    // Upgrade_Point. E.g. with Upgrade_Point 10, ServerRunePoint 8, a step of 3
                    // and 5 runes, the step becomes 2, the points reach 10 and 3 runes remain.
                    tempCount = CurrentPetData.AttributePet.Upgrade_Point - ServerRunePoint;
                    
                    ServerRunePoint += tempCount;
                    LeftUpgradeItemCount += tempCount;
                    ServerLeftRuneCount -= tempCount;
                }
                
	            // The bar is driven by the pet's level out of 10, not by ServerRunePoint.
	            SetProgress(CurrentPetData.AttributePet.Level, 10.0f);

		        // UI_TEXT_31 is a format string, filled here with the runes still left on this
		        // side.
		        Global.UISetLabelText(LeftCurrentRuneLabel,string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_31), ServerLeftRuneCount));
            }
        }
        else if(true == bSendUpgrade)
        {
            // With the bar full and an upgrade pending, the pool drops to one rune and the pending
            // flag is cleared, so this happens once per pending upgrade.
            if(ServerLeftRuneCount > 0)
            {
                ServerLeftRuneCount = 1;
                bSendUpgrade = false;
            }
        }
    }
    
    /// <summary>
    /// Right-pool counterpart of RuneAddLeft. It applies the same step, cap and pending-upgrade
    /// rules and updates RightUpgradeItemCount and RightCurrentRuneLabel.
    /// </summary>
    private void RuneAddRight()
    {
        if(CurrentPetData.AttributePet.Level == 10 && bSendUpgrade == false && EnhancePer >= 1.0f)
            return;
        
        if(EnhancePer < 1.0f)
        {
            if(ServerRightRuneCount > 0)
            {
                AddCountDeltaTime += Time.deltaTime;
                
                int tempCount = (int)AddCountDeltaTime;
                
                int SubPoint = ServerRightRuneCount - tempCount;
                
                if(SubPoint < 0 )
                {
                    ServerRunePoint += ServerRightRuneCount;
                    RightUpgradeItemCount += ServerRightRuneCount;
                    ServerRightRuneCount = 0;
                }
                else if(CurrentPetData.AttributePet.Upgrade_Point > ServerRunePoint + tempCount)
                {
                    ServerRunePoint += tempCount;
                    RightUpgradeItemCount += tempCount;
                    ServerRightRuneCount -= tempCount;
                }
                else
                {
                    tempCount = CurrentPetData.AttributePet.Upgrade_Point - ServerRunePoint;
                    
                    ServerRunePoint += tempCount;	
                    RightUpgradeItemCount += tempCount;
                    ServerRightRuneCount -= tempCount;
                }
                
	            SetProgress(CurrentPetData.AttributePet.Level, 10.0f);

		        Global.UISetLabelText(RightCurrentRuneLabel, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_31), ServerRightRuneCount));
            }
        }
        else if(true == bSendUpgrade)
        {
            if(ServerRightRuneCount > 0)
            {
                ServerRightRuneCount = 1;
                bSendUpgrade = false;
            }
        }
    }
    
    public void OnClose()
    {
        // Only deactivates the dialog. Its counters stay as they are until the next SetInfo resets
        // them.
        NGUITools.SetActive(gameObject, false);
    }
    
    public void SetInfo(ClientPetData data)
    {
        // A null pet leaves the dialog and all its state unchanged.
        if(null == data)
            return;
        
        // Every counter and flag from a previous pet is reset before UpdateInfo runs, so nothing
        // carries over.
        bLeftBtnPress = false;
        bRightBtnPress = false;
        
        bSendUpgrade = false;
        
        ServerLeftRuneCount = 0;
        ServerRightRuneCount = 0;
        ServerRunePoint = 0;
        
        LeftRunePoint = 0;
        RightRunePoint = 0;
        
        LeftUpgradeItemCount = 0;
        RightUpgradeItemCount = 0;
        
        EnhancePer = 0.0f;
        
        AddCountDeltaTime = 1.0f;
        
        CurrentPetData = data;
        
        UpdateInfo();
        
        // Read after UpdateInfo because, for an unowned pet, UpdateInfo replaces AttributePet with
        // the class's level-1 row, so the ID comes from that row.
        UpgradeCharID = CurrentPetData.AttributePet.ID;
    }

    /// <summary>
    /// Refreshes every label, sprite and control from CurrentPetData and the next-level row, then
    /// reloads ServerRunePoint and the pending-upgrade flag. It returns early only when
    /// AttributePet is null.
    /// </summary>
    public void UpdateInfo()
    {
        if(null == this.CurrentPetData.AttributePet)
            return;
        
        // This local shadows the field. Both branches point it at the field's object, so assigning
        // its AttributePet changes the shared pet.
        ClientPetData CurrentPetData = new ClientPetData();
        ClientPetData NextPetData = new ClientPetData();
        
        // Non-null ServerPetData means the pet is owned. The upgrade control is shown, and the
        // same class is looked up one level higher.
        if(null != this.CurrentPetData.ServerPetData)
        {
            NGUITools.SetActive(Upgrade, true);
            NGUITools.SetActive(BuyOption, false);
            NGUITools.SetActive(BuyOption2, false);
            NGUITools.SetActive(InviteButton, false);
            
            CurrentPetData = this.CurrentPetData;
            
            int nextLevel = CurrentPetData.AttributePet.Level + 1;
            int classPet = CurrentPetData.AttributePet.Class;
            // First returns null when no row matches, e.g. when the pet is at its top level; that
            // null later selects the max-level display.
            NextPetData.AttributePet = DBC_Attribute_Pet.First(d => d.Level == nextLevel && d.Class == classPet);
        }
        else
        {
            NGUITools.SetActive(Upgrade, false);
            
            CurrentPetData = this.CurrentPetData;
            
            // Unowned pet: the class's level-1 row is shown as current and the level-2 row as
            // next.
            int currentLevel = 1;
            int classPet = this.CurrentPetData.AttributePet.Class;
            CurrentPetData.AttributePet = DBC_Attribute_Pet.First(d => d.Level == currentLevel && d.Class == classPet);
            
            int nextLevel = 2;
            NextPetData.AttributePet = DBC_Attribute_Pet.First(d => d.Level == nextLevel && d.Class == classPet);

            
            if(CurrentPetData.AttributePet != null)
            {
                // Pets given for an item show a buy control. Item ID 3004 gets BuyOption2; any
                // other item gets BuyOption.
                if (CurrentPetData.AttributePet.GiveType == (int) PetGiveType.Item)
	            {
		            DBC_Item item = DBC_Item.GetById(CurrentPetData.AttributePet.PriceType);
		            if(item != null)
		            {
                        if (item.ID == 3004)
                        {
                            NGUITools.SetActive(Upgrade, false);
                            NGUITools.SetActive(BuyOption, false);
                            NGUITools.SetActive(BuyOption2, true);
                            NGUITools.SetActive(InviteButton, false);
                        }else
                        {
                            NGUITools.SetActive(Upgrade, false);
                            NGUITools.SetActive(BuyOption, true);
                            NGUITools.SetActive(BuyOption2, false);
                            NGUITools.SetActive(InviteButton, false);
                        }
			            
			            // ToBuy and OnBuyResult read bChangeBuy later to choose the same price
			            // fields shown here.
			            bChangeBuy = GamePetConditionBuyManager.Get.BuyGoldCondition(CurrentPetData.AttributePet);
			            
			            if(bChangeBuy == true)
			            {
				            item = DBC_Item.GetById(CurrentPetData.AttributePet.ChangePriceType);
				            if(item != null)
				            {
					            // The number comes from ChangePrice and both icons from the
					            // ChangePriceType item. If that item is missing, the labels keep
					            // their previous text.
					            Global.UISetLabelText(PriceLabel, "第"+CurrentPetData.AttributePet.ChangePrice.ToString()+"关后获得");
					            Global.UISetLabelText(PriceLabel2, CurrentPetData.AttributePet.ChangePrice.ToString());
		                        Global.UISetSprite(PriceItemSprite, item.Icon);
                                Global.UISetSprite(PriceItemSprite2, item.Icon);
				            }
			            }
			            else
			            {
				            // Otherwise Price and the PriceType item fill the same widgets.
				            Global.UISetLabelText(PriceLabel, "第"+CurrentPetData.AttributePet.Price.ToString()+"关后获得");
                            Global.UISetLabelText(PriceLabel2, CurrentPetData.AttributePet.Price.ToString() + "元");
		                    Global.UISetSprite(PriceItemSprite, item.Icon);
                            Global.UISetSprite(PriceItemSprite2, item.Icon);
			            }
		            }
                }
                else if (CurrentPetData.AttributePet.GiveType == (int)PetGiveType.Event)
	            {
                    // Event-given pets show only the invite button.
                    NGUITools.SetActive(Upgrade, false);
			        NGUITools.SetActive(BuyOption, false);
                    NGUITools.SetActive(BuyOption2, false);
                    NGUITools.SetActive(InviteButton, true);
                }else
                {
                    // Any other give type shows none of the four controls.
                    NGUITools.SetActive(Upgrade, false);
			        NGUITools.SetActive(BuyOption, false);
                    NGUITools.SetActive(BuyOption2, false);
                    NGUITools.SetActive(InviteButton, false);
                }
            }
            else
            {
                NGUITools.SetActive(Upgrade, false);
                NGUITools.SetActive(BuyOption, false);
                NGUITools.SetActive(BuyOption2, false);
                NGUITools.SetActive(InviteButton, false);
            }
        }

        // Drops the first five characters of Script; e.g. a 12-character Script shows its last 7.
        // A Script shorter than 5 characters makes Substring throw.
        Global.UISetLabelText(PetDescLabel, jiequ(CurrentPetData.AttributePet.Script, 5, CurrentPetData.AttributePet.Script.Length-5));

	    if(CurrentPetData.AttributePet != null )
	    {
		    Global.UISetLabelText(CurrentLevelLabel, string.Format(Global.GetUITableString(Type_UIText.CHAR_INTENSIFY_TEXT_02), CurrentPetData.AttributePet.Name, CurrentPetData.AttributePet.Level));
            // The level label is characters 6 to 8 of Script_Shot and the skill name is its first
            // 4, so Script_Shot needs at least 9 characters.
            Global.UISetLabelText(Label_level, jiequ(CurrentPetData.AttributePet.Script_Shot,6,3));
            
            Global.UISetLabelText(Label_name, CurrentPetData.AttributePet.Name);
            Global.UISetLabelText(Label_skillname, jiequ(CurrentPetData.AttributePet.Script_Shot,0,4));

            Global.UISetLabelText(Label_getAttack, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_03), CurrentPetData.AttributePet.Dmg));
            // Label_getAttack ends up showing the bare Dmg number, because this call replaces the
            // formatted text set on the line above.
            Global.UISetLabelText(Label_getAttack, CurrentPetData.AttributePet.Dmg.ToString());
		    Global.UISetLabelText(CurrentAttackDescLabel, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_03), CurrentPetData.AttributePet.Dmg));
		    Global.UISetLabelText(CurrentOptionLabel, CurrentPetData.AttributePet.Script_Shot);
	    }
	    else
	    {
		    Global.UISetLabelText(CurrentLevelLabel, string.Empty);
            Global.UISetLabelText(CurrentAttackDescLabel, "0");
            Global.UISetLabelText(CurrentOptionLabel, Global.GetUITableString(Type_UIText.UI_TEXT_09));
	    }

	    if(NextPetData.AttributePet != null)
	    {
		    Global.UISetLabelText(NextLevelLabel, string.Format(Global.GetUITableString(Type_UIText.CHAR_INTENSIFY_TEXT_02), NextPetData.AttributePet.Name, NextPetData.AttributePet.Level));
		    Global.UISetLabelText(NextAttackDescLabel, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_03), NextPetData.AttributePet.Dmg));
            UnityEngine.Debug.Log(string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_03), NextPetData.AttributePet.Dmg));
            Global.UISetLabelText(NextOptionLabel, NextPetData.AttributePet.Script_Shot);

            // Cost icon and amount: Upgrade_Gold is used if positive, otherwise Upgrade_Diamond.
            // With neither, count stays -1 and RightRuneLabel keeps its old text.
            int count = -1;
            if (CurrentPetData.AttributePet.Upgrade_Gold > 0)
            {
                count = CurrentPetData.AttributePet.Upgrade_Gold;
                Global.UISetSprite(RightRuneIconSprite, "Icon_sendbox_coin");
            }
            else if (CurrentPetData.AttributePet.Upgrade_Diamond > 0)
            {
                count = CurrentPetData.AttributePet.Upgrade_Diamond;
                Global.UISetSprite(RightRuneIconSprite, "Icon_sendbox_crystal");
            }

            if (count > 0)
            {
                RightRuneLabel.text = count.ToString();
            }
            
		    Global.UISetLabelText(LastUpgradeLabel, string.Empty);
            NGUITools.SetActive(NextSprite,true);
	    }
	    else
	    {
		    // No next-level row: the dialog shows MAX and hides every action control.
		    Global.UISetLabelText(CurrentLevelLabel, "MAX");
		    Global.UISetLabelText(NextLevelLabel, string.Empty);
            Global.UISetLabelText(NextAttackDescLabel, "0");
            Global.UISetLabelText(NextOptionLabel, Global.GetUITableString(Type_UIText.UI_TEXT_09));
		    Global.UISetLabelText(LastUpgradeLabel, Global.GetUITableString(Type_UIText.UI_TEXT_12));
            NGUITools.SetActive(NextSprite,false);

            NGUITools.SetActive(Upgrade, false);
            NGUITools.SetActive(BuyOption, false);
            NGUITools.SetActive(BuyOption2, false);
            NGUITools.SetActive(InviteButton, false);
	    }
        
        // Per-hold counters start over on each refresh.
        LeftUpgradeItemCount = 0;
        RightUpgradeItemCount = 0;

        
        // Unowned pets start from zero points; owned pets start from the server's RunePoint.
        ServerRunePoint = 0;
        if(null != CurrentPetData.ServerPetData)
            ServerRunePoint = CurrentPetData.ServerPetData.RunePoint;
        
        // Points already at the level's Upgrade_Point mark an upgrade as pending. The flag is only
        // raised here; SetInfo and the rune steps clear it.
        if(ServerRunePoint >= this.CurrentPetData.AttributePet.Upgrade_Point)
		    bSendUpgrade = true;
        
	    // E.g. level 4 gives a 0.4 bar.
	    SetProgress(this.CurrentPetData.AttributePet.Level, 10.0f);
        
	    Global.UISetSprite(Sprite_people, this.CurrentPetData.AttributePet.Icon);

	    // Quality 1 to 4 picks the S, A, B or C frame; any other value leaves Sprite_level as it
	    // was.
	    if(this.CurrentPetData.AttributePet.Quality == 1)
	    {
		    Global.UISetSprite(Sprite_level, "Artifact_S");
	    }

        if (this.CurrentPetData.AttributePet.Quality == 2)
	    {
		    Global.UISetSprite(Sprite_level, "Artifact_A");
	    }

        if (this.CurrentPetData.AttributePet.Quality == 3)
	    {
		    Global.UISetSprite(Sprite_level, "Artifact_B");
	    }

        if (this.CurrentPetData.AttributePet.Quality == 4)
	    {
		    Global.UISetSprite(Sprite_level, "Artifact_C");
	    }

    }
    
    /// <summary>
    /// Fills the progress label and bar from runePoint/maxPoint and stores the ratio in EnhancePer.
    /// Callers pass the pet level and 10, so level 4 shows 4/10 with 40 % and a 0.4 bar.
    /// </summary>
    private void SetProgress(float runePoint, float maxPoint)
    {
        // Zero or less shows an empty bar and resets EnhancePer.
        if(runePoint <= 0)
        {
            EnhancePer = 0.0f;
            Global.UISetLabelText(EnhanceProgressLabel, string.Format("{0}/{1} ({2:P0})", runePoint, maxPoint, 0));
            Global.UISetProgress(EnhanceProgressBar, 0.0f);
        }
        else if(this.CurrentPetData.AttributePet.Level == 10 && maxPoint <= runePoint)
        {
            // At level 10 with runePoint at or past the maximum, the label shows max with a full
            // bar, and EnhancePer keeps its previous value.
            Global.UISetLabelText(EnhanceProgressLabel, "max");
            Global.UISetProgress(EnhanceProgressBar, 1.0f);
        }
        else
        {
            // Above 1, the display is pinned at 100 % with a full bar, while EnhancePer keeps the
            // raw ratio.
            EnhancePer = runePoint/maxPoint;
            
            if(EnhancePer > 1.0f)
            {
                Global.UISetLabelText(EnhanceProgressLabel, string.Format("{0}/{1} ({2:P0})", runePoint, maxPoint, 1.0f));
                Global.UISetProgress(EnhanceProgressBar, 1.0f);
            }
            else
            {
                Global.UISetLabelText(EnhanceProgressLabel, string.Format("{0}/{1} ({2:P0})", runePoint, maxPoint, EnhancePer));
                Global.UISetProgress(EnhanceProgressBar, EnhancePer);
            }
        }
    }
    
    /// <summary>
    /// The press is ignored while the right button is held, so only one side can be active.
    /// </summary>
    public void OnUpgradeLeftButtonPress()
    {
        if(bRightBtnPress == false)
        {
            bLeftBtnPress = true;
            bRightBtnPress = false;
        }
    }
    
    /// <summary>
    /// Mirror of the left press: ignored while the left button is held.
    /// </summary>
    public void OnUpgradeRightButtonPress()
    {
        if(bLeftBtnPress == false)
        {
            bLeftBtnPress = false;
            bRightBtnPress = true;
        }
    }
    
    /// <summary>
    /// Acts only if the left side was the one held. It resets the step timer so the next hold
    /// starts at one rune per frame, then sends the upgrade request with side flag 1.
    /// </summary>
    public void OnUpgradeLeftButtonRelease()
    {
        if(bLeftBtnPress == true && bRightBtnPress == false)
        {
            bLeftBtnPress = false;
            
            AddCountDeltaTime = 1.0f;
            
            UpgradeCharID = CurrentPetData.AttributePet.ID;
            
            GameNetSendWrapperManager.Get.SendUpgradePet(UpgradeCharID, 1);
            
            // If runes moved during this hold, UpgradeItemID is taken from Upgrade_Gold and the
            // hold counter is cleared.
            if(LeftUpgradeItemCount > 0)
            {
                UpgradeItemID = CurrentPetData.AttributePet.Upgrade_Gold;
                
                LeftUpgradeItemCount = 0;
            }
        }
    }
    
    /// <summary>
    /// Right counterpart: sends side flag 0 and, when runes moved, takes UpgradeItemID from
    /// Upgrade_Diamond.
    /// </summary>
    public void OnUpgradeRightButtonRelease()
    {
        if(bLeftBtnPress == false && bRightBtnPress == true)
        {   
            bRightBtnPress = false;
            
            AddCountDeltaTime = 1.0f;
            
            UpgradeCharID = CurrentPetData.AttributePet.ID;
            
            GameNetSendWrapperManager.Get.SendUpgradePet(UpgradeCharID, 0);
            
            if(RightUpgradeItemCount > 0)
            {
                UpgradeItemID = CurrentPetData.AttributePet.Upgrade_Diamond;
                
                RightUpgradeItemCount = 0;
            }
        }
    }

    /// <summary>
    /// A click sends the same request as a right release, without touching the hold state or
    /// counters.
    /// </summary>
    public void OnUpgradeRightButtonClick()
    {
        UpgradeCharID = CurrentPetData.AttributePet.ID;

        GameNetSendWrapperManager.Get.SendUpgradePet(UpgradeCharID, 0);
    }

    /// <summary>
    /// Click form of the left upgrade request, with side flag 1.
    /// </summary>
    public void OnUpgradeLeftButtonClick()
    {
        UpgradeCharID = CurrentPetData.AttributePet.ID;

        GameNetSendWrapperManager.Get.SendUpgradePet(UpgradeCharID, 1);
    }

    

    /// <summary>
    /// Walks every child widget, inactive ones included, and matches each by GameObject name. Four
    /// labels get their localized text here once; the rest are cached in fields. With duplicate
    /// names, the last one found wins.
    /// </summary>
    void Init()
    {
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);

        for(int i=0; i<labels.Length; ++i)
        {
            switch(labels[i].name)
            {
                // 宠物选择
                case "PetSelectDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.PET_INTENSIFY_TEXT_01);
                    break;
                case "BuyButtonLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_13);
                    break;
                case "InvateButtonLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_30);
                    break;
                case "PetUpgradeDlgLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_289);
                    break;
                case "EnhanceProgressLabel":
                    EnhanceProgressLabel = labels[i];
                    break;
                case "LeftCurrentRuneLabel":
                    LeftCurrentRuneLabel = labels[i];
                    break;
                case "RightCurrentRuneLabel":
                    RightCurrentRuneLabel = labels[i];
                    break;
                case "PriceLabel":
                    PriceLabel = labels[i];
                    break;
                case "PriceLabel2":
                    PriceLabel2 = labels[i];
                    break;
                case "CurrentOptionLabel":
                    CurrentOptionLabel = labels[i];
                    break;
                case "CurrentAttackDescLabel":
                    CurrentAttackDescLabel = labels[i];
                    break;
                case "CurrentLevelLabel":
                    CurrentLevelLabel = labels[i];
                    break;
                case "NextLevelLabel":
                    NextLevelLabel = labels[i];
                    break;
                case "LastUpgradeLabel":
                    LastUpgradeLabel = labels[i];
                    break;
                case "NextOptionLabel":
                    NextOptionLabel = labels[i];
                    break;
                case "NextAttackDescLabel":
                    NextAttackDescLabel = labels[i];
                    break;
                case "PetDescLabel":
                    PetDescLabel = labels[i];
                    break;
                case "SpecialAttackLabel":
                    SpecialAttackLabel = labels[i];
                    break;
                case "RightRuneLabel":
                    RightRuneLabel = labels[i];
                    break;
                case "Label_name":
                    Label_name = labels[i];
                    break;
                case "Label_level":
                    Label_level = labels[i];
                    break;
                case "Label_skillname":
                    Label_skillname = labels[i];
                    break;
                case "Label_getAttack":
                    Label_getAttack = labels[i];
                    break;
            }
        }
        
        UISlider[] sliders = GetComponentsInChildren<UISlider>(true);
        
        for(int i=0; i < sliders.Length; ++i)
        {
            switch(sliders[i].name)
            {
                case "EnhanceProgressBar":
                    EnhanceProgressBar = sliders[i];
                    break;
                default:
                    break;
            }
        }
        
        UISprite[] sprites = GetComponentsInChildren<UISprite>(true);
        
        for(int i=0; i<sprites.Length; ++i)
        {
            switch(sprites[i].name)
            {
                case "PetSprite":
                    PetSprite = sprites[i];
                    break;
                case "LeftRuneSprite":
                    LeftRuneSprite = sprites[i];
                    break;
                case "RightRuneSprite":
                    RightRuneSprite = sprites[i];
                    break;
                case "PriceItemSprite":
                    PriceItemSprite = sprites[i];
                    break;                
                case "PriceItemSprite2":
                    PriceItemSprite2 = sprites[i];
                    break;
                case "RuneSprite":
                    RuneSprite = sprites[i];
                    break;
                case "RightRuneIconSprite":
                    RightRuneIconSprite = sprites[i];
                    break;
                case "Sprite_level":
                    Sprite_level = sprites[i];
                    break;
                case "Sprite_people":
                    Sprite_people = sprites[i];
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Buys the level-1 pet of the static ClassID. One named pet opens event store type 1. Another,
    /// if it has a matching item (RefID equal to the pet ID, Item_Type 2), goes to external
    /// payment. The rest ask for confirmation when the player can afford the price.
    /// </summary>
    public void ToBuy()
    {
        int level = 1;
        int classChar = ClassID;
        DBC_Attribute_Pet petAttr = DBC_Attribute_Pet.First(d => d.Level == level && d.Class == classChar);
        if (petAttr.Name == "小丸子")
        {
            SceneLobby scene = Global.GetLobbyScene();
            scene.showEventStoreByType(1);
            return;
        }
        else
        {
            int itemID = petAttr.ID;
            DBC_Item item = DBC_Item.First(d => d.RefID == itemID && d.Item_Type == 2);
            
            if (item != null && petAttr.Name.Equals("叮当猫"))
            {
                SceneLobby scene = Global.GetLobbyScene();
                scene.buyID = item.ID;
                scene.buytype = 4;
                // The payment string joins item ID, price times 100, name, 1 and name again with
                // #; e.g. item 501 at Price 6 gives 501#600#Name#1#Name, where Name is the pet's
                // name.
                string aa = item.ID + "#" + petAttr.Price*100 + "#" + petAttr.Name + "#" + 1 + "#" + petAttr.Name;
                scene.toPay(aa);
                return;
            }
            
            // Uses the bChangeBuy value left by UpdateInfo to choose ChangePrice/ChangePriceType
            // or Price/PriceType.
            if(bChangeBuy == true)
		    {
			    item = DBC_Item.GetById(petAttr.ChangePriceType);
			    if(item != null)
			    {
                    // If the price is affordable, a confirmation dialog opens and its answer goes
                    // to OnBuyResult; otherwise a lack-of-item message is shown for that currency.
                    if (Global.IsBuyItem(item, petAttr.ChangePrice))
                    {
                        UCommonMessageBoxTypeA.Get.SendMsg(CurrentPetData.AttributePet.Message_Script1, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnBuyResult);
                    }
                    else
                    {
                        Global.ItemLackMessageBox(item);
                    }
			    }
		    }
		    else
		    {
			    item = DBC_Item.GetById(petAttr.PriceType);
			    if(item != null)
			    {
                    if (Global.IsBuyItem(item, petAttr.Price))
                    {
                        UCommonMessageBoxTypeA.Get.SendMsg(CurrentPetData.AttributePet.Message_Script1, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnBuyResult);
                    }
                    else
                    {
                        Global.ItemLackMessageBox(item);
                    }
			    }
		    }
        }
     
        
    }
	
	/// <summary>
	/// Runs only on a confirmed purchase. It looks up the same level-1 row and item as ToBuy, logs
	/// a TalkingDataGA event keyed by the pet name with an event name chosen by Item_Type, and
	/// sends SendBuyPet with the bChangeBuy choice.
	/// </summary>
	private void OnBuyResult(bool result)
	{
		if(result == true)
		{
            int level = 1;
            int classChar = ClassID;
            DBC_Attribute_Pet petAttr = DBC_Attribute_Pet.First(d => d.Level == level && d.Class == classChar);
            
            int itemID = petAttr.ID;
            DBC_Item item = DBC_Item.First(d => d.RefID == itemID && d.Item_Type == 2);
            if(item != null)
            {
                var dic = new Dictionary<string, object>();
                dic.Add("宠物" + petAttr.Name, "点击购买");
                if (item.Item_Type == 7)
                {
                    TalkingDataGA.OnEvent("金币消耗", dic);
                }
                else
                { 
                    TalkingDataGA.OnEvent("钻石消耗", dic);
                }
                
                GameNetSendWrapperManager.Get.SendBuyPet(item.ID, bChangeBuy);
            }
		}
	}
    
    /// <summary>
    /// Looks the pet up by CurrentPetData's class, while ToBuy uses the static ClassID, so the two
    /// agree only when ClassID holds this pet's class. Without a matching item row nothing happens
    /// and the dialog stays open; otherwise the dialog is closed after routing.
    /// </summary>
    public void OnBuyButton()
    {
        int level = 1;
        int classChar = CurrentPetData.AttributePet.Class;
        DBC_Attribute_Pet petAttr = DBC_Attribute_Pet.First(d => d.Level == level && d.Class == classChar);

        int itemID = petAttr.ID;
        DBC_Item item = DBC_Item.First(d => d.RefID == itemID && d.Item_Type == 2);
        if (item != null)
        {
            if (petAttr.Name == "小丸子")
            {
                SceneLobby scene = Global.GetLobbyScene();
                scene.showEventStoreByType(1);
            }else
            {
                if(petAttr.Name == "叮当猫")
                {
                    SceneLobby scene = Global.GetLobbyScene();
                    scene.buyID = item.ID;
                    scene.buytype = 4;
                    string aa = item.ID + "#" + petAttr.Price*100 + "#" + petAttr.Name + "#" + 1 + "#" + petAttr.Name;
                    scene.toPay(aa);
                    NGUITools.SetActive(gameObject, false);
                    return;
                }

                ToBuy();
            }
            
            NGUITools.SetActive(gameObject, false);
        }
    }

    /// <summary>
    /// Opens the friend invite view when a lobby scene exists; otherwise does nothing.
    /// </summary>
    public void OnInvateButton()
    {
        SceneLobby scene = Global.GetLobbyScene();
        if(scene != null)
        {
           scene.OnFriendInviteOpen();
        }
    }
    /// <summary>
    /// Returns c characters of a starting at index b; throws when that range runs past the end of
    /// a.
    /// </summary>
    public string jiequ(string a, int b, int c)
    {
        string d = a.Substring(b,c);
        return d;
    }
}
