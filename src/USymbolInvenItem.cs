/*
 * Displays one artifact slot in the inventory grid and reports selection to the page that owns it.
 * Awake caches the named child labels and sprites and clears the slot's toggle. ChangeInfo then
 * fills those widgets from a ClientArtifactData. If that artifact's UID is in one of the player's
 * filled equipment slots, the item shows the equip marker and selects itself through the owner.
 * The owner must be set with SetOwner beforehand for that selection to reach the page.
 */
using UnityEngine;

public class USymbolInvenItem : MonoBehaviour 
{
	public GameObject EquipSpriteObject = null;

	/// <summary>
	/// The data last shown; ChangeInfo compares it by reference so that repeated calls with the
	/// same object skip the redraw.
	/// </summary>
	private ClientArtifactData CurrentSymbolInvenData = null;
	
	private USymbolInvenPageItem Owner = null;
	
	private UILabel RuneCountLabel = null;
	private UILabel RuneName = null;
	
	private UISprite BackgroundSprite = null;
	private UISprite RuneSprite = null;
	private UISprite IconSprite = null;

	// Use this for initialization
	void Awake ()
	{
		// Init must run before UnCheckToggle and before any ChangeInfo call, since every widget
		// field stays null until it does.
		Init();

	    this.UnCheckToggle();
	}
	
	void Start () 
	{

	}
	
	void Update () 
	{

	}
	
	public void ChangeInfo(ClientArtifactData data, bool forceUpdate)
	{
        if (data == null)
        {
            return;
        }

		// Without forceUpdate, passing the same object again returns early, even if its contents
		// have changed since it was first shown.
		if ( false == forceUpdate)
		{
			if (this.CurrentSymbolInvenData == data)
			{
				return;	
			}
		}
		
		// The data is stored before the AttributeArtifact check, so a later call with this same
		// object is skipped unless forced, even though nothing was drawn for it.
		this.CurrentSymbolInvenData = data;

        if (this.CurrentSymbolInvenData.AttributeArtifact == null)
        {
            return;
        }

        // 宝物基础装备没有底色图片
        if(this.CurrentSymbolInvenData.ServerArtifactData != null)
        {
            // Each background frame name maps to a different icon frame name (for example
            // "Artifact_BG_D" sets "Artifact_C"). An unlisted name leaves IconSprite as it was.
            switch(this.CurrentSymbolInvenData.AttributeArtifact.Icon_Base)
            {
                case "Artifact_BG_D":
                Global.UISetSprite(IconSprite, "Artifact_C");
                    break;
                case "Artifact_BG_C":
                Global.UISetSprite(IconSprite, "Artifact_B");
                    break;
                case "Artifact_BG_B":
                Global.UISetSprite(IconSprite, "Artifact_A");
                    break;
                case "Artifact_BG_A":
                Global.UISetSprite(IconSprite, "Artifact_S");
                    break;
                case "Artifact_BG_F":
                Global.UISetSprite(IconSprite, "Artifact_F");
                    break;
            }
            Global.UISetSprite(this.BackgroundSprite, this.CurrentSymbolInvenData.AttributeArtifact.Icon_Base);
        }
        else
        {
            Global.UISetSprite(this.BackgroundSprite, string.Empty);
        }

        // When there is no server data or it is empty, every widget is cleared and the whole item
        // is hidden. The equip check below still runs.
        if (this.CurrentSymbolInvenData.ServerArtifactData == null || this.CurrentSymbolInvenData.ServerArtifactData.Count == 0)
        {
            Global.UISetSprite(RuneSprite, string.Empty);
            Global.UISetLabelText(RuneCountLabel, string.Empty);
            Global.UISetLabelText(RuneName, string.Empty);
            Global.UISetSprite(this.IconSprite, string.Empty);
            NGUITools.SetActive(this.gameObject, false);
        }
        else
        {
        Global.UISetSprite(this.RuneSprite, this.CurrentSymbolInvenData.AttributeArtifact.Icon);
        
        // Both table lookups are used without a null check, so Grade and ArtifactSort must exist
        // in their tables.
        var grade = DBC_Type_ArtifactGrade.GetById(this.CurrentSymbolInvenData.AttributeArtifact.Grade);
        Global.UISetLabelText(this.RuneCountLabel, grade.Name);
        var artifactType = DBC_Type_Artifact.GetById(this.CurrentSymbolInvenData.AttributeArtifact.ArtifactSort);
        Global.UISetLabelText(this.RuneName, artifactType.Name);

        NGUITools.SetActive(this.gameObject, true);
        }

        bool ExistInSlot = false;
        // Only slots with ArtifactID above zero count. Every matching slot calls OnSelectSymbol,
        // so the owner is notified once per match.
        for (int i = 0; i < Global.PlayerInfo.ArtifactInfoData.SlotList.Count; i++)
        {
            if (Global.PlayerInfo.ArtifactInfoData.SlotList[i].ArtifactID > 0 && this.CurrentSymbolInvenData.ServerArtifactData != null && this.CurrentSymbolInvenData.ServerArtifactData.UID == Global.PlayerInfo.ArtifactInfoData.SlotList[i].UID)
            { 
                ExistInSlot = true;
                this.OnSelectSymbol();
            }
        }
        if (ExistInSlot)
        {
            NGUITools.SetActive(this.EquipSpriteObject, true);
        }
        else
        {
            NGUITools.SetActive(this.EquipSpriteObject, false);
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
			case "RuneCountLabel":
				this.RuneCountLabel = labelAll[i];
				break;
			
			case "RuneName":
				this.RuneName = labelAll[i];
				break;
			}
		}
		
		var spriteAll = this.GetComponentsInChildren<UISprite>(true);
		for (int i = 0; i < spriteAll.Length; ++i)
		{
			switch(spriteAll[i].name)
			{
			case "Background":
				this.BackgroundSprite = spriteAll[i];
				break;
			
			case "RuneSprite":
				this.RuneSprite = spriteAll[i];
				break;
			
			case "IconSprite":
				this.IconSprite = spriteAll[i];
				break;
			}
		}
	}
	
	/// <summary>
	/// This forwards to the page, which checks this item's toggle and passes the data on to
	/// USymbolInven. It does nothing until SetOwner has run.
	/// </summary>
	public void  OnSelectSymbol()
	{
		if (null != this.Owner)
		{
			this.Owner.OnSelectInvenItem(this, this.CurrentSymbolInvenData);
	    }
	}

	public void  SetOwner(USymbolInvenPageItem owner)
	{
		this.Owner = owner;
	}

	/// <summary>
	/// The toggle is optional, so an item without one is left alone.
	/// </summary>
	private void UnCheckToggle()
	{
		UIToggle toggle = GetComponent<UIToggle>();
		if (toggle != null)
		{
			toggle.value = false;
		}
	}
}
