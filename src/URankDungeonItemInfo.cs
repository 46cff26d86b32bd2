/*
 * Builds the rank dungeon reward-info panel, in which each of three tiers has four reward slots.
 * Awake runs Init, which finds the child labels and sprites by GameObject name, fills the static
 * texts from the UI text table, and turns off the TweenPosition. SetInfo then reads fixed reward
 * rows and item rows, and passes each pair to SetItem. SetItem writes the count and chooses
 * between showing an icon and showing the item name. OnTween and IsTweenPlay both read the same
 * TweenPosition reference that Init cached.
 */
using UnityEngine;

public class URankDungeonItemInfo : MonoBehaviour
{
	private UILabel RankItemInfoDescLabel;
	private UILabel ItemGoldLabel_01;
	private UILabel ItemGoldLabel_02;
	private UILabel ItemGoldLabel_03;
	private UILabel ItemGoldLabel_04;

	private UILabel ItemLegendLabel_01;
	private UILabel ItemLegendLabel_02;
	private UILabel ItemLegendLabel_03;
	private UILabel ItemLegendLabel_04;

	private UILabel ItemMasterLabel_01;
	private UILabel ItemMasterLabel_02;
	private UILabel ItemMasterLabel_03;
	private UILabel ItemMasterLabel_04;

	private UILabel ItemMaterNameLabel_01;
	private UILabel ItemMaterNameLabel_02;
	private UILabel ItemMaterNameLabel_03;
	private UILabel ItemMaterNameLabel_04;

	private UILabel ItemGoldNameLabel_01;
	private UILabel ItemGoldNameLabel_02;
	private UILabel ItemGoldNameLabel_03;
	private UILabel ItemGoldNameLabel_04;

	private UILabel ItemLegendNameLabel_01;
	private UILabel ItemLegendNameLabel_02;
	private UILabel ItemLegendNameLabel_03;
	private UILabel ItemLegendNameLabel_04;

	private UISprite ItemGoldSprite_01;
	private UISprite ItemGoldSprite_02;
	private UISprite ItemGoldSprite_03;
	private UISprite ItemGoldSprite_04;

	private UISprite ItemLegendSprite_01;
	private UISprite ItemLegendSprite_02;
	private UISprite ItemLegendSprite_03;
	private UISprite ItemLegendSprite_04;

	private UISprite ItemMasterSprite_01;
	private UISprite ItemMasterSprite_02;
	private UISprite ItemMasterSprite_03;
	private UISprite ItemMasterSprite_04;

	private TweenPosition TweenScript;

	void Awake()
	{
		Init();
	}

	void Start()
	{
	}

	void Update()
	{
	}

	/// <summary>
	/// Fills one reward slot. If either table row is null it returns at once, so the slot keeps
	/// whatever it showed before. The count label is always written first, as "x" plus RewardCount
	/// (a RewardCount of 3 gives "x3"). Items of the five listed types get an empty sprite and
	/// their name as text. Every other item shows its Icon and gets an empty name label, so only
	/// one of the two is ever visible in a slot.
	/// </summary>
	void SetItem(DBC_Ranking_Reward reward, DBC_Item item, UISprite sprite, UILabel itemCountLabel,  UILabel itemNameLabel)
	{
		if(reward == null || item == null)
			return;
		
		Global.UISetLabelText(itemCountLabel, string.Format("x{0}", reward.RewardCount));
		
		if(item.Item_Type == (int)ItemType.PERIODCHANGEABILITY || 
		   item.Item_Type == (int)ItemType.PERMANENTCHANGEABILITY ||
		   item.Item_Type == (int)ItemType.COSTUME_UNSET ||
		   item.Item_Type == (int)ItemType.COSTUME_SET ||
		   item.Item_Type == (int)ItemType.RUNE)
		{
			Global.UISetSprite(sprite, string.Empty);
			Global.UISetLabelText(itemNameLabel, item.Item_Name);
		}
		else
		{
			Global.UISetSprite(sprite, item.Icon);
			Global.UISetLabelText(itemNameLabel, string.Empty);
		}
	}

	/// <summary>
	/// The slots are filled from fixed reward IDs, whatever grade is passed in. IDs 9–12 fill gold
	/// slots 01–04, IDs 5–8 fill master slots 01–04, and IDs 1–4 fill legend slots 01–04. Each
	/// reward's Rank_Reward value is the item ID used to look up the DBC_Item that SetItem
	/// receives.
	/// </summary>
	public void SetInfo(int grade)
	{
		DBC_Type_RankingGroup groupinfo = DBC_Type_RankingGroup.GetById(grade);
		if(groupinfo != null)
		{
		}
		
		DBC_Ranking_Reward reward = null;
		DBC_Item itemdata = null;

		reward = DBC_Ranking_Reward.GetById(9);
		itemdata = DBC_Item.GetById(reward.Rank_Reward);
		SetItem(reward, itemdata, ItemGoldSprite_01, ItemGoldLabel_01, ItemGoldNameLabel_01);
		
		reward = DBC_Ranking_Reward.GetById(10);
		itemdata = DBC_Item.GetById(reward.Rank_Reward);
		SetItem(reward, itemdata, ItemGoldSprite_02, ItemGoldLabel_02, ItemGoldNameLabel_02);
		
		reward = DBC_Ranking_Reward.GetById(11);
		itemdata = DBC_Item.GetById(reward.Rank_Reward);
		SetItem(reward, itemdata, ItemGoldSprite_03, ItemGoldLabel_03, ItemGoldNameLabel_03);
		
		reward = DBC_Ranking_Reward.GetById(12);
		itemdata = DBC_Item.GetById(reward.Rank_Reward);
		SetItem(reward, itemdata, ItemGoldSprite_04, ItemGoldLabel_04, ItemGoldNameLabel_04);

		reward = DBC_Ranking_Reward.GetById(5);
		itemdata = DBC_Item.GetById(reward.Rank_Reward);
		SetItem(reward, itemdata, ItemMasterSprite_01, ItemMasterLabel_01, ItemMaterNameLabel_01);
		
		reward = DBC_Ranking_Reward.GetById(6);
		itemdata = DBC_Item.GetById(reward.Rank_Reward);
		SetItem(reward, itemdata, ItemMasterSprite_02, ItemMasterLabel_02, ItemMaterNameLabel_02);
		
		reward = DBC_Ranking_Reward.GetById(7);
		itemdata = DBC_Item.GetById(reward.Rank_Reward);
		SetItem(reward, itemdata, ItemMasterSprite_03, ItemMasterLabel_03, ItemMaterNameLabel_03);
		
		reward = DBC_Ranking_Reward.GetById(8);
		itemdata = DBC_Item.GetById(reward.Rank_Reward);
		SetItem(reward, itemdata, ItemMasterSprite_04, ItemMasterLabel_04, ItemMaterNameLabel_04);

		reward = DBC_Ranking_Reward.GetById(1);
		itemdata = DBC_Item.GetById(reward.Rank_Reward);
		SetItem(reward, itemdata, ItemLegendSprite_01, ItemLegendLabel_01, ItemLegendNameLabel_01);
		
		reward = DBC_Ranking_Reward.GetById(2);
		itemdata = DBC_Item.GetById(reward.Rank_Reward);
		SetItem(reward, itemdata, ItemLegendSprite_02, ItemLegendLabel_02, ItemLegendNameLabel_02);
		
		reward = DBC_Ranking_Reward.GetById(3);
		itemdata = DBC_Item.GetById(reward.Rank_Reward);
		SetItem(reward, itemdata, ItemLegendSprite_03, ItemLegendLabel_03, ItemLegendNameLabel_03);
		
		reward = DBC_Ranking_Reward.GetById(4);
		itemdata = DBC_Item.GetById(reward.Rank_Reward);
		SetItem(reward, itemdata, ItemLegendSprite_04, ItemLegendLabel_04, ItemLegendNameLabel_04);
	}

	void Init()
	{
		// Passing true also returns labels on inactive children, so slots that start hidden still
		// get bound. Each label is matched only by its GameObject name. A name that matches no
		// case is left untouched. If two children share a name, the one visited last is the one
		// kept in the field.
		UILabel[] pLabels = GetComponentsInChildren<UILabel>(true);
		for(int i=0; i<pLabels.Length; ++i)
		{
			switch(pLabels[i].name)
			{
			// 텍스트
			case "LegendDescLabel":
				pLabels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_147);
				break;
				
			case "MasterDescLabel":
				pLabels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_148);
				break;
				
			case "GoldDescLabel":
				pLabels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_149);
				break;
				
			case "RankDungeonItemInfoTitelLabel":
				pLabels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_137);
				break;
			
			// The three "_04" description labels in the three tiers all receive the same table
			// string.
			case "ItemGoldDescLabel_04":
				pLabels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_153);
				break;
			
			case "ItemLegendDescLabel_04":
				pLabels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_153);
				break;
			
			case "ItemMasterDescLabel_04":
				pLabels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_153);
				break;
				
			case "RankItemInfoDescLabel":
				RankItemInfoDescLabel = pLabels[i];
				break;
				
			case "ItemGoldLabel_01":
				ItemGoldLabel_01 = pLabels[i];
				break;
				
			case "ItemGoldLabel_02":
				ItemGoldLabel_02 = pLabels[i];
				break;
				
			case "ItemGoldLabel_03":
				ItemGoldLabel_03 = pLabels[i];
				break;
				
			case "ItemGoldLabel_04":
				ItemGoldLabel_04 = pLabels[i];
				break;
								
			case "ItemLegendLabel_01":
				ItemLegendLabel_01 = pLabels[i];
				break;
				
			case "ItemLegendLabel_02":
				ItemLegendLabel_02 = pLabels[i];
				break;
				
			case "ItemLegendLabel_03":
				ItemLegendLabel_03 = pLabels[i];
				break;
				
			case "ItemLegendLabel_04":
				ItemLegendLabel_04 = pLabels[i];
				break;
				
			case "ItemMasterLabel_01":
				ItemMasterLabel_01 = pLabels[i];
				break;
				
			case "ItemMasterLabel_02":
				ItemMasterLabel_02 = pLabels[i];
				break;
				
			case "ItemMasterLabel_03":
				ItemMasterLabel_03 = pLabels[i];
				break;
				
			case "ItemMasterLabel_04":
				ItemMasterLabel_04 = pLabels[i];
				break;
								
			case "ItemMaterNameLabel_01":
				ItemMaterNameLabel_01 = pLabels[i];
				break;
				
			case "ItemMaterNameLabel_02":
				ItemMaterNameLabel_02 = pLabels[i];
				break;
				
			case "ItemMaterNameLabel_03":
				ItemMaterNameLabel_03 = pLabels[i];
				break;
				
			case "ItemMaterNameLabel_04":
				ItemMaterNameLabel_04 = pLabels[i];
				break;
								
			case "ItemGoldNameLabel_01":
				ItemGoldNameLabel_01 = pLabels[i];
				break;
				
			case "ItemGoldNameLabel_02":
				ItemGoldNameLabel_02 = pLabels[i];
				break;
				
			case "ItemGoldNameLabel_03":
				ItemGoldNameLabel_03 = pLabels[i];
				break;
				
			case "ItemGoldNameLabel_04":
				ItemGoldNameLabel_04 = pLabels[i];
				break;
								
			case "ItemLegendNameLabel_01":
				ItemLegendNameLabel_01 = pLabels[i];
				break;
				
			case "ItemLegendNameLabel_02":
				ItemLegendNameLabel_02 = pLabels[i];
				break;
				
			case "ItemLegendNameLabel_03":
				ItemLegendNameLabel_03 = pLabels[i];
				break;
				
			case "ItemLegendNameLabel_04":
				ItemLegendNameLabel_04 = pLabels[i];
				break;
								
			default:
				break;
			}
		}

		// Sprites are bound the same way as the labels, including inactive children. Every sprite
		// field stays null unless a child carries exactly that name. SetItem hands the sprite
		// straight to Global.UISetSprite, so a missing child means that slot's sprite is never
		// set.
		UISprite[] pSprites = GetComponentsInChildren<UISprite>(true);
		for(int i=0; i<pSprites.Length; ++i)
		{
			switch(pSprites[i].name)
			{
			case "ItemGoldSprite_01":
				ItemGoldSprite_01 = pSprites[i];
				break;
				
			case "ItemGoldSprite_02":
				ItemGoldSprite_02 = pSprites[i];
				break;
				
			case "ItemGoldSprite_03":
				ItemGoldSprite_03 = pSprites[i];
				break;
				
			case "ItemGoldSprite_04":
				ItemGoldSprite_04 = pSprites[i];
				break;
											
			case "ItemLegendSprite_01":
				ItemLegendSprite_01 = pSprites[i];
				break;
				
			case "ItemLegendSprite_02":
				ItemLegendSprite_02 = pSprites[i];
				break;
				
			case "ItemLegendSprite_03":
				ItemLegendSprite_03 = pSprites[i];
				break;
				
			case "ItemLegendSprite_04":
				ItemLegendSprite_04 = pSprites[i];
				break;
											
			case "ItemMasterSprite_01":
				ItemMasterSprite_01 = pSprites[i];
				break;
				
			case "ItemMasterSprite_02":
				ItemMasterSprite_02 = pSprites[i];
				break;
				
			case "ItemMasterSprite_03":
				ItemMasterSprite_03 = pSprites[i];
				break;
				
			case "ItemMasterSprite_04":
				ItemMasterSprite_04 = pSprites[i];
				break;
								
			}
		}
		
		// The panel starts with its TweenPosition disabled, so nothing animates until some caller
		// enables or plays it. The component must be on the same GameObject, because the next line
		// dereferences the result without a null check.
		TweenScript = this.GetComponent<TweenPosition>();
		TweenScript.enabled = false;
	}

	/// <summary>
	/// Does nothing if no tween was cached or if the tween direction is Forward. For any other
	/// direction it deactivates this GameObject, so the panel hides only after a tween has been
	/// played in reverse.
	/// </summary>
	public void OnTween()
	{
		if(TweenScript == null)
			return;
		
		if(TweenScript.direction == AnimationOrTween.Direction.Forward)
			return;
		
		if(this.gameObject != null)
			NGUITools.SetActive(this.gameObject, false);
	}
	
	/// <summary>
	/// Reports the tween as playing exactly when its component is enabled. It returns false when no
	/// TweenPosition was found.
	/// </summary>
	public bool IsTweenPlay()
	{
		if(TweenScript == null)
			return false;
		
		if(TweenScript.enabled == true)
			return true;
		
		return false;
	}
}
