using UnityEngine;

/// <summary>
/// A list row that shows one weapon or one artifact as enhancement material. Init caches the child
/// widgets, SetInfo or SetInfo1 fills them from the data, and the OnSelect handlers pass the
/// player's choice back to the owning list.
/// </summary>
public class UWeaponEnchantSelectListItem : MonoBehaviour
{
	/// <summary>
	/// Marker shown only while the weapon tutorial is running and in its WEAPON_STUFF_SELECT step;
	/// SetTutorialButtonCheck switches it.
	/// </summary>
	public GameObject Tutorial;

	public UIToggle uitoggle;

	public ClientWeaponData CurrentWeaponData;

	public ClientArtifactData ClientArtifactData;

	/// <summary>
	/// Assigned by SetInfo and SetInfo1 even when their data is null. The OnSelect handlers call
	/// into it.
	/// </summary>
	private UWeaponEnchantSelectList Owner;

	private UILabel GradeLabel;

	private UILabel ItemNameLabel;

	private UILabel OopsScoreProgressBarDescLabel;

	private UISlider GradeProgressBar;

	private UISprite BG;

	private UISprite ItemSprite;

	private void Awake()
	{
		// SetInfo writes into the widgets cached here, so Init has to run before any SetInfo call.
		// Awake runs as soon as the row is instantiated, so a row that is filled right after
		// creation finds them ready.
		this.Init();
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void SetInfo(ClientWeaponData data, UWeaponEnchantSelectList owner)
	{
		this.Owner = owner;
		// On null data only Owner is updated, and the labels and sprites keep whatever an earlier
		// call wrote.
		if (data == null)
		{
			return;
		}
		this.CurrentWeaponData = data;
		// A grade with no table entry clears the label, so a reused row never shows the previous
		// item's grade.
		DBC_Type_WeaponGrade byId = ((DBC_Type_WeaponGrade)DBC_Type_WeaponGrade.GetById(this.CurrentWeaponData.AttributeWeapon.Grade));
		if (byId != null)
		{
			Global.UISetLabelText(this.GradeLabel, byId.Name);
		}
		else
		{
			Global.UISetLabelText(this.GradeLabel, string.Empty);
		}
		DBC_Type_Weapon byId2 = ((DBC_Type_Weapon)DBC_Type_Weapon.GetById(this.CurrentWeaponData.AttributeWeapon.WeaponSort));
		if (byId2 != null)
		{
			Global.UISetLabelText(this.ItemNameLabel, byId2.Name);
		}
		else
		{
			Global.UISetLabelText(this.ItemNameLabel, string.Empty);
		}
		Global.UISetSprite(this.BG, this.CurrentWeaponData.AttributeWeapon.IconBG_Name);
		Global.UISetSprite(this.ItemSprite, this.CurrentWeaponData.AttributeWeapon.Icon_Name);
		if (this.CurrentWeaponData != null && this.CurrentWeaponData.ServerWeaponDetail != null && this.CurrentWeaponData.AttributeWeapon != null)
		{
			string text;
			// Grade 10 is handled as the top grade: the bar is drawn full and the label reads
			// "MAX" instead of a point count.
			if (this.CurrentWeaponData.AttributeWeapon.Grade == 10)
			{
				text = "MAX";
				Global.UISetProgress(this.GradeProgressBar, 1f, 0);
			}
			else
			{
				// The fill is accumulated points divided by the points this grade needs, capped at
				// 1. For example, with Point 150 and Powerup_Exp 100 the ratio 1.5 becomes 1, and
				// the text still reads "150/100".
				float num = (float)((float)this.CurrentWeaponData.ServerWeaponDetail.Point / (float)this.CurrentWeaponData.AttributeWeapon.Powerup_Exp);
				if (num > 1f)
				{
					num = 1f;
				}
				Global.UISetProgress(this.GradeProgressBar, num, 0);
				text = string.Format("{0}/{1}", this.CurrentWeaponData.ServerWeaponDetail.Point, this.CurrentWeaponData.AttributeWeapon.Powerup_Exp);
			}
			Global.UISetLabelText(this.OopsScoreProgressBarDescLabel, text);
		}
		// Called after every data assignment, so each refill picks up the current tutorial step.
		this.SetTutorialButtonCheck();
	}

	/// <summary>
	/// Artifact counterpart of SetInfo. It uses the same grade table and the same MAX and progress
	/// rules, but reads AttributeArtifact, ServerArtifactData and the artifact name table.
	/// </summary>
	public void SetInfo1(ClientArtifactData data, UWeaponEnchantSelectList owner)
	{
		this.Owner = owner;
		if (data == null)
		{
			return;
		}
		this.ClientArtifactData = data;
		DBC_Type_WeaponGrade byId = ((DBC_Type_WeaponGrade)DBC_Type_WeaponGrade.GetById(this.ClientArtifactData.AttributeArtifact.Grade));
		if (byId != null)
		{
			Global.UISetLabelText(this.GradeLabel, byId.Name);
		}
		else
		{
			Global.UISetLabelText(this.GradeLabel, string.Empty);
		}
		DBC_Type_Artifact byId2 = ((DBC_Type_Artifact)DBC_Type_Artifact.GetById(this.ClientArtifactData.AttributeArtifact.ArtifactSort));
		if (byId2 != null)
		{
			Global.UISetLabelText(this.ItemNameLabel, byId2.Name);
		}
		else
		{
			Global.UISetLabelText(this.ItemNameLabel, string.Empty);
		}
		Global.UISetSprite(this.BG, this.ClientArtifactData.AttributeArtifact.Icon_Base);
		Global.UISetSprite(this.ItemSprite, this.ClientArtifactData.AttributeArtifact.Icon);
		if (this.ClientArtifactData != null && this.ClientArtifactData.ServerArtifactData != null && this.ClientArtifactData.AttributeArtifact != null)
		{
			string text;
			if (this.ClientArtifactData.AttributeArtifact.Grade == 10)
			{
				text = "MAX";
				Global.UISetProgress(this.GradeProgressBar, 1f, 0);
			}
			else
			{
				float num = (float)((float)this.ClientArtifactData.ServerArtifactData.Point / (float)this.ClientArtifactData.AttributeArtifact.Powerup_Exp);
				if (num > 1f)
				{
					num = 1f;
				}
				Global.UISetProgress(this.GradeProgressBar, num, 0);
				text = string.Format("{0}/{1}", this.ClientArtifactData.ServerArtifactData.Point, this.ClientArtifactData.AttributeArtifact.Powerup_Exp);
			}
			Global.UISetLabelText(this.OopsScoreProgressBarDescLabel, text);
		}
		this.SetTutorialButtonCheck();
	}

	private void Init()
	{
		// Passing true also collects inactive children, so widgets that are hidden at Awake are
		// still cached. Matching is by GameObject name, and a later child with the same name
		// replaces an earlier one.
		UILabel[] componentsInChildren = base.GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			switch (componentsInChildren[i].name)
			{
			case "SelectButtonLabel":
				// The select button text is set once here from the UI text table. It is not
				// refreshed per item.
				componentsInChildren[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_BUTTON_01);
				break;
			case "GradeLabel":
				this.GradeLabel = componentsInChildren[i];
				break;
			case "ItemNameLabel":
				this.ItemNameLabel = componentsInChildren[i];
				break;
			case "OopsScoreProgressBarDescLabel":
				this.OopsScoreProgressBarDescLabel = componentsInChildren[i];
				break;
			}
		}
		UISprite[] componentsInChildren2 = base.GetComponentsInChildren<UISprite>(true);
		for (int j = 0; j < componentsInChildren2.Length; j++)
		{
			switch (componentsInChildren2[j].name)
			{
			case "BG":
				this.BG = componentsInChildren2[j];
				break;
			case "ItemSprite":
				this.ItemSprite = componentsInChildren2[j];
				break;
			}
		}
		UISlider[] componentsInChildren3 = base.GetComponentsInChildren<UISlider>(true);
		for (int k = 0; k < componentsInChildren3.Length; k++)
		{
			if (componentsInChildren3[k].name == "GradeProgressBar")
			{
				this.GradeProgressBar = componentsInChildren3[k];
			}
		}
	}

	/// <summary>
	/// Unchecks the toggle without notifying Owner.
	/// </summary>
	public void InitData()
	{
		this.uitoggle.value = false;
	}

	public bool IsSelect()
	{
		return this.uitoggle.value;
	}

	public void SetSelect(bool select)
	{
		this.uitoggle.value = select;
	}

	/// <summary>
	/// Owner is told only when a weapon has been assigned. The toggle is then forced on whatever
	/// isSelect says, and the tutorial is told about the touch.
	/// </summary>
	public void OnSelectWeapon(bool isSelect, int index)
	{
		if (this.CurrentWeaponData != null)
		{
			this.Owner.SelectStuffWeapon(this.CurrentWeaponData, isSelect, index);
		}
		this.uitoggle.value = true;
		GameWeaponTutorial.Get.OnTouch();
	}

	/// <summary>
	/// Artifact version of OnSelectWeapon, reporting through SelectStuffWeapon1.
	/// </summary>
	public void OnSelectWeapon1(bool isSelect, int index)
	{
		if (this.ClientArtifactData != null)
		{
			this.Owner.SelectStuffWeapon1(this.ClientArtifactData, isSelect, index);
		}
		this.uitoggle.value = true;
		GameWeaponTutorial.Get.OnTouch();
	}

	/// <summary>
	/// Any state other than a running tutorial in the material-select step hides the marker.
	/// </summary>
	public void SetTutorialButtonCheck()
	{
		if (!GameWeaponTutorial.Get.IsTutorial())
		{
			NGUITools.SetActive(this.Tutorial, false);
		}
		else if (GameWeaponTutorial.Get.TutorialState == eWeaponTutorialState.WEAPON_STUFF_SELECT)
		{
			NGUITools.SetActive(this.Tutorial, true);
		}
		else
		{
			NGUITools.SetActive(this.Tutorial, false);
		}
	}
}
