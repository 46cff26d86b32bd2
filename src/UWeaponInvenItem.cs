/*
 * One weapon slot in the inventory page. Awake caches the child labels, sprites and the button by
 * object name. The owning page calls SetOwner and ChangeInfo to fill the slot from a
 * ClientWeaponData and its table rows. A tap runs OnSelectWeapon, which passes the weapon to the
 * equip panel and the lobby's weapon inventory script, then tells the owning page so it can set
 * toggles. ChangeInfo ends with SetTutorialButtonCheck, which locks or unlocks the button for the
 * weapon tutorial.
 */
using UnityEngine;
using Protocol;

public class UWeaponInvenItem : MonoBehaviour
{
    public GameObject Tutorial = null;

    public GameObject EquipSpriteObject = null;
    private UWeaponInvenPageItem Owner = null;
    private UILabel WeaponName = null;
    private UILabel GradeLabel = null;
	private UISprite WeaponSprite = null;
	private UISprite WeaponBackground = null;
	private UISprite RankSprite = null;
    private UIButton WeaponInvenItemButton = null;

	SceneLobby SceneLobbyScript = null;

	public ClientWeaponData CurrentWeaponInvenData { get; set; }
	// Use this for initialization
	void Awake()
	{
		Init();
	}
	
	void Start()
	{

	}
	
	// Update is called once per frame
	void Update()
	{
	    
	}
    
    public void SetOwner(UWeaponInvenPageItem owner)
    {
        Owner = owner;
    }

	public void ChangeInfo( ClientWeaponData data ,  bool forceUpdate )
	{
		if( data == null )
		{
			return;
		}

		CurrentWeaponInvenData = data;
        // Data is stored before this check, so with a null AttributeWeapon the slot keeps its old
        // visuals but CurrentWeaponInvenData points at the new weapon.
        if (CurrentWeaponInvenData.AttributeWeapon == null)
            return;

        // The rank badge is set only for weapons that have a server detail. The background name
        // picks the badge one grade up: Artifact_BG_D gives Artifact_C, and Artifact_BG_F gives
        // Artifact_D. Any other background leaves the badge as it was.
        if (CurrentWeaponInvenData.ServerWeaponDetail != null)
        {
            switch (CurrentWeaponInvenData.AttributeWeapon.IconBG_Name)
            {
                case "Artifact_BG_D":
                    Global.UISetSprite(RankSprite, "Artifact_C");
                    break;
                case "Artifact_BG_C":
                    Global.UISetSprite(RankSprite, "Artifact_B");
                    break;
                case "Artifact_BG_B":
                    Global.UISetSprite(RankSprite, "Artifact_A");
                    break;
                case "Artifact_BG_A":
                    Global.UISetSprite(RankSprite, "Artifact_S");
                    break;
                case "Artifact_BG_F":
                    Global.UISetSprite(RankSprite, "Artifact_D");
                    break;

                default:
                    break;
            }
            Global.UISetSprite(WeaponBackground, CurrentWeaponInvenData.AttributeWeapon.IconBG_Name);
        }
        else
        {
            // Without a server detail the slot shows the Artifact_BG_E background instead of the
            // weapon's own.
            Global.UISetSprite(WeaponBackground, "Artifact_BG_E");
        }
        
        DBC_Type_Weapon weaponClass = DBC_Type_Weapon.GetById(CurrentWeaponInvenData.AttributeWeapon.WeaponSort);
        if (weaponClass != null)
		{
			Global.UISetLabelText( WeaponName, weaponClass.Name);
		}

        // The icon stays empty unless a server detail exists, so such an entry shows a blank
        // weapon sprite.
        string iconName = string.Empty;
        if (CurrentWeaponInvenData.ServerWeaponDetail != null)
        {
            iconName = CurrentWeaponInvenData.AttributeWeapon.Icon_Name;
        }

		// The equip mark shows only when this weapon's UID matches the weapon equipped by the
		// character selected for equipping. It is hidden when that character or its server data is
		// missing.
		ClientCharacterData SelectCharacterInvenData = Global.PlayerInfo.GetClientCharacterDataID(Global.PlayerInfo.EquipSelectCharacterDataID);
        if (SelectCharacterInvenData != null && SelectCharacterInvenData.ServerCharData != null)
		{
            ClientWeaponData EquipWeaponData = Global.PlayerInfo.GetClientWeaponData(SelectCharacterInvenData.ServerCharData.EquipWeaponDetail);
            if (EquipWeaponData != null && EquipWeaponData.ServerWeaponDetail != null &&
				CurrentWeaponInvenData.ServerWeaponDetail != null &&
				CurrentWeaponInvenData.ServerWeaponDetail.UID == EquipWeaponData.ServerWeaponDetail.UID)
			{
                iconName = CurrentWeaponInvenData.AttributeWeapon.Icon_Name;
                NGUITools.SetActive(EquipSpriteObject, true);
			}
			else
			{
				NGUITools.SetActive(EquipSpriteObject, false);
			}
		}
        else
        {
            NGUITools.SetActive(EquipSpriteObject, false);
        }

        Global.UISetSprite(WeaponSprite, iconName);

        DBC_Type_WeaponGrade weaponGrade = DBC_Type_WeaponGrade.GetById(CurrentWeaponInvenData.AttributeWeapon.Grade);
        if (weaponGrade != null)
        {
            Global.UISetLabelText(GradeLabel, weaponGrade.Name);
        }

        SetTutorialButtonCheck();
	}

	/// <summary>
	/// Children are matched by exact object name, inactive ones included. A child that is not found
	/// leaves its field null.
	/// </summary>
	void Init()
	{
		UILabel[] labelList = GetComponentsInChildren<UILabel>(true);

		for (int i = 0; i < labelList.Length; ++i)
		{
			switch (labelList[i].name)
			{
			case "WeaponName":
				WeaponName = labelList[i];
				break;
			case "GradeLabel":
				GradeLabel = labelList[i];
				break;

			}
		}

		UISprite[] spriteList = GetComponentsInChildren<UISprite>(true);
		
		for (int i = 0; i < spriteList.Length; ++i)
		{
			switch (spriteList[i].name)
			{
			case "WeaponSprite":
				WeaponSprite = spriteList[i];
				break;
			case "WeaponBackground":
				WeaponBackground = spriteList[i];
				break;
			case "RankSprite":
				RankSprite = spriteList[i];
				break;

			}
		}

        WeaponInvenItemButton = gameObject.GetComponent<UIButton>();

		SceneLobbyScript = Global.GetLobbyScene();
	}

	/// <summary>
	/// The equip panel is found by name on every tap. The owning page is told only when the lobby's
	/// weapon script exists, so page toggles follow that same condition.
	/// </summary>
	public void OnSelectWeapon()
	{
		SceneLobby Scene = Global.GetLobbyScene();
        GameObject weaponEquipObj = GameObject.Find("WeaponEquipPanel");
        if (weaponEquipObj != null)
        {
            UWeaponEquip weaponEquipScript = weaponEquipObj.GetComponent<UWeaponEquip>();
            weaponEquipScript.Property(CurrentWeaponInvenData);
        }

		if (Scene != null && Scene.CharacterListPanelScript.WeaponScript != null)
		{
			Scene.CharacterListPanelScript.WeaponScript.WeaponInvenScript.OnSelectWeapon(CurrentWeaponInvenData, transform.position);

            if (Owner != null)
			{
				Owner.OnSelectInvenItem(this, CurrentWeaponInvenData);
			}
		}
	}

    public void SetTutorialButtonCheck()
    {
        // Outside the tutorial the button is enabled. In WEAPON_STUFF_SLOT_SELECT it is disabled,
        // and any other tutorial state enables it. The Tutorial marker is hidden in every branch.
        if (GameWeaponTutorial.Get.IsTutorial() == false)
        {
            NGUITools.SetActive(Tutorial, false);

            if (WeaponInvenItemButton != null)
            {
                WeaponInvenItemButton.enabled = true;
            }
        }
        else
        {
            if (GameWeaponTutorial.Get.TutorialState == eWeaponTutorialState.WEAPON_STUFF_SLOT_SELECT)
            {
                NGUITools.SetActive(Tutorial, false);

                if (WeaponInvenItemButton != null)
                {
                    WeaponInvenItemButton.enabled = false;
                }
            }
            else
            {
                NGUITools.SetActive(Tutorial, false);

                if (WeaponInvenItemButton != null)
                {
                    WeaponInvenItemButton.enabled = true;
                }
            }
        }
    }
}
