/*
 * Shows the reward inside one gamble box, either a weapon looked up in the weapon tables or a gold
 * amount, and animates it into and out of the box. SetGamebleItem picks the kind from the summon
 * entry and fills the sprite, name, label and grade background; Init resets visibility and
 * position before calling it. InsertItem shrinks the item toward y = 0, and ShowItem grows it 90
 * units upward, each over 0.5 seconds with the object's own tweens. TweenScaleEnd attaches a
 * particle effect after a clicked reveal of a Legendary or Unique weapon, and RemoveEffect returns
 * that effect to the particle manager.
 */
using UnityEngine;
using Protocol;

public class UGamebleItem : MonoBehaviour {

    public GameObject HighlightObj;
    public GameObject ItemSpriteObj;
    public GameObject ItemNameObj;
    public GameObject ItemGradeObj;
    public GameObject ItemLabelObj;
    public GameObject ItemHilightObj;
    /// <summary>
    /// Particle spawned by TweenScaleEnd, kept so RemoveEffect can hand it back; null when none is
    /// active.
    /// </summary>
    private GameObject Weapon_Rank_Effect = null;

    public bool IsShow {get;set;}
    public bool IsShowFirst {get;set;}

    /// <summary>
    /// Set by ShowItem and cleared by Init and InsertItem; TweenScaleEnd spawns the effect only
    /// while it is true.
    /// </summary>
    bool Is_Clicked = false;

    private Vector3 Orgin_Local_Pos;

    /// <summary>
    /// Rank of the current weapon; SetGamebleItem resets it to None first, so gold never gets a
    /// rank effect.
    /// </summary>
    Type_WeaponRank Item_Grade = Type_WeaponRank.None;

	// Use this for initialization
	void Awake () {
        // Kept so Init can undo the 90-unit rise left by an earlier ShowItem.
        Orgin_Local_Pos = this.transform.localPosition;
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void Init(GameStageSummonItem item)
    {
        NGUITools.SetActive(ItemSpriteObj, true);
        NGUITools.SetActive(ItemLabelObj, true);
        NGUITools.SetActive(ItemGradeObj, true);
        NGUITools.SetActive(ItemNameObj, true);
        NGUITools.SetActive(HighlightObj, false);
        NGUITools.SetActive(ItemHilightObj, false);
        this.transform.localPosition = Orgin_Local_Pos;
        var tpos = ItemSpriteObj.GetComponent<TweenPosition>();
        if (null != tpos)
        {
            // Stops the sprite's own tween so the move from a previous clicked reveal doesn't keep
            // playing.
            tpos.enabled = false;
        }

        Is_Clicked = false;
        SetGamebleItem(item);
    }

    public void SetGamebleItem(GameStageSummonItem item)
    {
        // Gold takes priority when both Gold and WeaponID are nonzero. If both are zero, only the
        // grade is reset and the old sprite and texts stay.
        Item_Grade = Type_WeaponRank.None;
        if (0 != item.Gold )
        {
            SetGold(item.Gold);
        }
        else if (0 != item.WeaponID)
        {
            SetItem(item.WeaponID);
        }
    }

    public void SetItem(int item_id)
    {
        UISprite sp = ItemSpriteObj.GetComponent<UISprite>();
        if (null == sp)
            return;

        // A weapon ID missing from the table returns before the grade, sprite or any text is
        // changed.
        DBC_Attribute_Weapon weapon = DBC_Attribute_Weapon.GetById(item_id);
        if (null == weapon)
        {
            return;
        }
        Item_Grade = (Type_WeaponRank)weapon.RankType;
        Debug.Log("weapon.Icon_Name" + weapon.Icon_Name);
        sp.spriteName = weapon.Icon_Name;
        // The name label shows the weapon category's name when that row exists, and falls back to
        // the weapon's NameKOR otherwise.
        UILabel lb = ItemNameObj.GetComponent<UILabel>();
        if (null != lb)
        {
            DBC_Type_Weapon weapon_type= DBC_Type_Weapon.GetById(weapon.WeaponSort);
            if (weapon_type != null)
            {
                lb.text = weapon_type.Name;
                Debug.Log("weapon.Icon_Name" + weapon.Icon_Name );
            }
            else
                lb.text = weapon.NameKOR;
        }
        
        lb = ItemLabelObj.GetComponent<UILabel>();
        if (null != lb)
        {
            DBC_Type_Class class_type = DBC_Type_Class.GetById(weapon.UsageClass);
            DBC_Type_WeaponType weapon_type = DBC_Type_WeaponType.GetById(weapon.WeaponType);
            // The label is rewritten only when both the class row and the weapon-type row exist;
            // otherwise it keeps its previous text.
            if(class_type!=null && weapon_type!=null)
            lb.text = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_200),weapon_type.Name,class_type.Name);
          
        }

        sp = ItemGradeObj.GetComponent<UISprite>();
        if (null != sp)
        {
            // The background sprite name comes straight from the weapon row.
            sp.spriteName = weapon.IconBG_Name;
        }
    }

    public void SetGold(int gold)
    {
        UISprite sp = ItemSpriteObj.GetComponent<UISprite>();
        if (null == sp)
            return;

        sp.spriteName = "Game_Coin";
        UILabel lb = ItemNameObj.GetComponent<UILabel>();
        if (null != lb)
        {
            lb.text = Global.GetUITableString(Type_UIText.GOLD_TITLE_01);
        }
        lb = ItemLabelObj.GetComponent<UILabel>();
        if (null != lb)
        {
            // The gold amount goes into the same label slot that shows weapon type and class for
            // weapons.
            lb.text = Global.IntToComaString(gold);
        }
        sp = ItemGradeObj.GetComponent<UISprite>();
        if (null != sp)
        {
            sp.spriteName = "Artifact_BG_F";
        }
    }

    public void RemoveEffect()
    {
        if (Weapon_Rank_Effect != null)
        {
            GameParticleManager.Get.Despawner(Weapon_Rank_Effect);
            // Cleared after despawning, so a second call does nothing.
            Weapon_Rank_Effect = null;
        }

    }

    public void InsertItem()
    {
        Is_Clicked = false;
        var tpos = GetComponent<TweenPosition>();
        if (null != tpos)
        {
            tpos.from = this.transform.localPosition;
            var tmppos = this.transform.localPosition;
            // Only y is zeroed, so the item is pulled straight down into the box while x and z
            // stay.
            tmppos.y = 0;
            tpos.to = tmppos;
            tpos.duration = 0.5f;
            tpos.ResetToBeginning();
            tpos.Toggle();
        }
        TweenScale tscale = GetComponent<TweenScale>();
        if (null != tscale)
        {
            tscale.from = new Vector3(1.0f, 1.0f, 1.0f);
            // Shrinks from full size to nothing over the same 0.5 seconds as the move, so the item
            // vanishes as it drops.
            tscale.to = Vector3.zero;
            tscale.duration = 0.5f;
            tscale.ResetToBeginning();
            tscale.Toggle();
        }
    }

    public void ShowItem(bool clicked)
    {
        Is_Clicked = clicked;
        NGUITools.SetActive(ItemSpriteObj, true);
        NGUITools.SetActive(ItemLabelObj, true);
        NGUITools.SetActive(ItemGradeObj, true);
        NGUITools.SetActive(ItemNameObj, true);
        NGUITools.SetActive(HighlightObj, false);
        NGUITools.SetActive(ItemHilightObj, false);

        var tpos = GetComponent<TweenPosition>();
        if (null != tpos)
        {
            tpos.from = this.transform.localPosition;
            var tmppos = this.transform.localPosition;
            // The rise is measured from the current spot; Init is what restores the position
            // captured in Awake.
            tmppos.y += 90;
            tpos.to = tmppos;
            tpos.duration = 0.5f;
            tpos.ResetToBeginning();
            tpos.Toggle();
        }
        TweenScale tscale = GetComponent<TweenScale>();
        if (null != tscale)
        {
            // Grows from zero to full size, the reverse of InsertItem's shrink.
            tscale.from = Vector3.zero;
            tscale.to =   new Vector3(1.0f,1.0f,1.0f);
            tscale.duration = 0.5f;
            tscale.ResetToBeginning();
            tscale.Toggle();
        }

        if (clicked)
        {
            // The highlights and the sprite's own tween play only for the clicked box.
            NGUITools.SetActive(HighlightObj, true);
            NGUITools.SetActive(ItemHilightObj, true);
            var itempos = ItemSpriteObj.GetComponent<TweenPosition>();
            if (null != itempos)
            {
                itempos.ResetToBeginning();
                itempos.Toggle();
            }
        }
    }

    public void TweenScaleEnd()
    {
        if (Is_Clicked)
        {
            // Only Legendary and Unique weapons get the effect; gold leaves Item_Grade at None.
            if (Type_WeaponRank.Legendary == Item_Grade 
                || Type_WeaponRank.Unique == Item_Grade)
            {
                Weapon_Rank_Effect = GameParticleManager.Get.Spawner("STAR_ORange", Vector3.zero);

                ParticleAutoDestruct pad = Weapon_Rank_Effect.GetComponent<ParticleAutoDestruct>();
                if (null != pad)
                {
                    // The ParticleAutoDestruct component is removed from the spawned object, which
                    // leaves RemoveEffect's despawn as the way this effect is released.
                    Destroy(pad);
                }

                if (null != Weapon_Rank_Effect)
                {
                    // Parenting to the item with zero local offset and unit scale makes the effect
                    // follow the item's own tweens.
                    Weapon_Rank_Effect.transform.parent = transform;
                    Weapon_Rank_Effect.transform.localPosition = Vector3.zero;
                    Weapon_Rank_Effect.transform.localScale = new Vector3(1f, 1f, 1f);
                }
            }
        }
    }
}
