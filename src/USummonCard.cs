/*
 * Drives a summon card that flips to reveal a weapon or gold. Init resets the card to its back
 * side with item details shown and rotation cleared. Until IsShow is set, Update shows the item
 * details only while the y rotation is within 0–90 or 270–360. Clicking marks the card used and
 * notifies Mng.OnSummon. ToBack and ToFront rotate the card through TweenRotation. ToFront sets
 * IsShow, after which OnShowItem switches to the revealed layout and calls Mng.OnSummonEnd.
 * SetItem and SetGold fill the card's contents.
 */
using UnityEngine;

public class USummonCard : MonoBehaviour {

	public GameObject BackObj;
	public GameObject HighlightObj;

	public GameObject ItemSpriteObj;
	public GameObject ItemLabelObj;

	public GameObject ItemBackObj;
	public GameObject ItemNameObj;

	public GameObject TitleObj;
	private TweenRotation RotTween = null;

	/// <summary>
	/// Caches the current visibility so OnItemInfo only toggles objects when it changes; Init sets
	/// it to true while it switches those objects on.
	/// </summary>
	private bool OnItem = true;

	// 사용여부
	public bool IsUse { get; set; }
	
	public UCardSummonMng Mng { get; set; }
	public bool IsShow { get; set; }

	// Use this for initialization
	void Start () {

	}

	public void Init() {
		NGUITools.SetActive(BackObj, true);

		NGUITools.SetActive(ItemSpriteObj, true);
		NGUITools.SetActive(ItemLabelObj, true);

		NGUITools.SetActive(ItemBackObj, true);
		NGUITools.SetActive(ItemNameObj, true);

		NGUITools.SetActive(HighlightObj, false);

		NGUITools.SetActive(TitleObj, false);

		transform.rotation = Quaternion.identity;

		OnItem = true;
		IsShow = false;
		IsUse = false;
	}

	// Update is called once per frame
	void Update () {
		// Once the card is shown, Update stops toggling, so the revealed layout is not
		// overwritten.
		if( IsShow ) {
			return;
		}

		// 회전 중일 땐 아이템 정보는 끈다.
		float rot = transform.rotation.eulerAngles.y;
		if( rot < 0 ) {
			rot = 360 - rot;
		}

		// For example, 45° or 300° shows the item details, while 180° hides them.
		if((0 <= rot && 90 >= rot) || (270 <= rot && 360 >= rot)) 
		{
			OnItemInfo(true);
		} else
		{
			OnItemInfo(false);
		}
	}

	void OnItemInfo(bool b) {
		if( b == OnItem ) {
			return;
		}

		NGUITools.SetActive(ItemSpriteObj, b);
		NGUITools.SetActive(ItemLabelObj, b);

		if(IsShow) {
			NGUITools.SetActive(ItemBackObj, false);
		}
		else {
			NGUITools.SetActive(ItemBackObj, b);
		}
		NGUITools.SetActive(ItemNameObj, b);
		
		OnItem = b;
	}

	public void OnShowItem() {
		// Acts only after ToFront has set IsShow.
		if( !IsShow ) {
			return;
		}

		NGUITools.SetActive(BackObj, false);

		NGUITools.SetActive(TitleObj, true);

		NGUITools.SetActive(ItemSpriteObj, true);
		NGUITools.SetActive(ItemNameObj, true);
		NGUITools.SetActive(ItemBackObj, false);
		NGUITools.SetActive(HighlightObj, true);
		Mng.OnSummonEnd();
	}

	public void ToBack() {
		
		TweenRotation ts = this.GetComponent<TweenRotation>();
		if( null != ts ) {
			// ToBack turns the card from 0° to −180°, and ToFront from 180° to 0°.
			ts.ResetToBeginning();
			ts.from = Vector3.zero;
			ts.to = new Vector3(0, -180, 0);
			ts.Toggle();
		}
	}

	public void ToFront() {
		TweenRotation ts = this.GetComponent<TweenRotation>();
		if( null == ts ) {
			return;
		}
		ts.ResetToBeginning();
		ts.from = new Vector3(0, 180, 0);
		ts.to = Vector3.zero;
		ts.Toggle();
		IsShow = true;
	}

	public void SetItem(int item_id) {
		UISprite spr = ItemSpriteObj.GetComponent<UISprite>();
		if( null == spr ) {
			return;
		}
		
		DBC_Attribute_Weapon evolutionItem = DBC_Attribute_Weapon.GetById(item_id);
		// An unknown weapon id leaves the sprite and all labels unchanged.
		if( null == evolutionItem )
			return;
		
		spr.spriteName = evolutionItem.Icon_Name;
		
		UILabel itemName = ItemNameObj.GetComponent<UILabel>();
		if( null != itemName ) {
			itemName.text = evolutionItem.NameKOR;
		}
		
		UILabel itemLbl = ItemLabelObj.GetComponent<UILabel>();
		if( null != itemLbl ) {
			
			string finalLabel = string.Empty;
			DBC_Type_Class usageClass = DBC_Type_Class.GetById(evolutionItem.UsageClass);
			DBC_Type_WeaponType weaponType = DBC_Type_WeaponType.GetById(evolutionItem.WeaponType);
			
			// The label is "[weapon type/class]" plus a newline, followed by the rank name; each
			// part appears only when its table row exists.
			if( null != usageClass && null != weaponType) {
				finalLabel += string.Format("[{0}/{1}]\n", weaponType.Name, usageClass.Name);
			}
			DBC_Type_WeaponRank wr = DBC_Type_WeaponRank.GetById(evolutionItem.RankType);
			if( null != wr ) {
				finalLabel += wr.Name;
			}
			itemLbl.text = finalLabel;
		}

		UILabel titleLbl = TitleObj.GetComponent<UILabel>();
		if( null != titleLbl ) {
			titleLbl.text = Global.GetUITableString(Type_UIText.INGAME_TITLE_03);
		}
	}

	public void SetGold(int gold) {
		UISprite spr = ItemSpriteObj.GetComponent<UISprite>();
		if( null == spr ) {
			return;
		}

		spr.spriteName = "Game_Coin";

		UILabel itemName = ItemNameObj.GetComponent<UILabel>();
		if( null != itemName ) {
			itemName.text = Global.GetUITableString(Type_UIText.GOLD_TITLE_01);
		}

		UILabel itemLbl = ItemLabelObj.GetComponent<UILabel>();
		if( null != itemLbl ) {
			itemLbl.text = Global.IntToComaString(gold);
		}

		UILabel titleLbl = TitleObj.GetComponent<UILabel>();
		if( null != titleLbl ) {
			titleLbl.text = Global.GetUITableString(Type_UIText.UI_TEXT_224);
		}
	}

	public void OnShake() {
		TweenPosition tp = this.GetComponent<TweenPosition>();
		if( null != tp ) {
			tp.ResetToBeginning();
			tp.Toggle();
		}
	}

	private void OnClick() {
		// Set before notifying the manager, so the manager sees this card as used.
		IsUse = true;
		Mng.OnSummon(this.gameObject);
	}
}
