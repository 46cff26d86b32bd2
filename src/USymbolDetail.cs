/*
 * Shows details for one artifact: name, icon, grade badge, star text, description and progress
 * toward the next enhancement, with equip and enhance buttons. Init runs from Awake, caches child
 * widgets by name and fills the fixed label texts. SetInfo stores the artifact in
 * SelectWeaponInvenData and fills the widgets. The equip button hands off to the USymbol component
 * on the parent object. The enhance button opens the lobby's SymbolMolderDlg with the stored
 * artifact, unless it has reached grade 10.
 */
using UnityEngine;

public class USymbolDetail : MonoBehaviour
{
	public GameObject					Tutorial;
    public GameObject					USymbolpanel;
    public GameObject USymbolEquipPanel;

    public GameObject					EnchantButtonObject;
	
	private UILabel 					AddDamageLabel;
	private UILabel 					StuffDescLabel;
    private UILabel 					NameLabel;
	private UILabel						CriticalLabel;
	private UILabel						LoadRateLabel;
	private UILabel 					SymbolDescLabel;
	private UILabel 					SymbolEffectLabel;
	private UILabel						StarLabel;
	private UILabel           OopsScoreProgressBarDescLabel;
	
	
	private UISlider					GradeProgressBar;
	
	private UIButton 					EnchantButton;
	
	private UIButton                    EquipButton;
	
	private UISprite 					picture;
    private UISprite GradeSprite;
	
	/// <summary>
	/// Written by SetInfo and read by OnWeaponEnchantButton, so SetInfo must run before the enhance
	/// button is used.
	/// </summary>
	public ClientArtifactData SelectWeaponInvenData { get; set; }
	// Use this for initialization
	void Awake () 
	{
		Init();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void Start () 
	{
	}
	
	private void Init()
	{
		// Passing true includes inactive children. The description labels get fixed text here, and
		// the other listed labels are cached for SetInfo.
		UILabel[] Labels = GetComponentsInChildren<UILabel>(true);		
		
		for(int ii = 0; ii < Labels.Length; ++ii)
		{
			switch(Labels[ii].name)
			{
				case "EnchantLabel":			Labels[ii].text = Global.GetUITableString(Type_UIText.ARTIFACT_BUTTON_02);		break;
				case "EquipLabel":				Labels[ii].text = Global.GetUITableString(Type_UIText.ARTIFACT_BUTTON_01);			break;

                case "CriticalDescLabel":       Labels[ii].text = Global.GetUITableString(Type_UIText.UI_TEXT_51);      break;
                case "LoadRateDescLabel":       Labels[ii].text = Global.GetUITableString(Type_UIText.UI_TEXT_52);      break;
                case "NormalAttackDescLabel":   Labels[ii].text = Global.GetUITableString(Type_UIText.UI_TEXT_53);    break;
                case "SkillAttackDescLabel":     Labels[ii].text = Global.GetUITableString(Type_UIText.UI_TEXT_54); break;
                
				case "AddDamageLabel":			AddDamageLabel = Labels[ii];					break;
				case "StuffDescLabel":			StuffDescLabel = Labels[ii];					break;
                case "NameLabel":			NameLabel = Labels[ii];						break;
				case "StarLabel":				StarLabel = Labels[ii];							break;

				case "SymbolDescLabel":			SymbolDescLabel = Labels[ii];					break;
                case "SymbolEffectLabel":		SymbolEffectLabel = Labels[ii];					break;

                case "OopsScoreProgressBarDescLabel": OopsScoreProgressBarDescLabel = Labels[ii]; break;
				
				
			}
		}				
		
		UIButton[] Buttons = GetComponentsInChildren<UIButton>(true);
		
		for(int ii = 0; ii < Buttons.Length; ++ii)
		{
			switch(Buttons[ii].name)
			{
				case "EnchantButton":			EnchantButton = Buttons[ii];					break;
                case "EquipButton": EquipButton = Buttons[ii]; break;
                
				
				default:														break;				
			}
		}		
		
		UISprite[] Sprites = GetComponentsInChildren<UISprite>(true);
		
		for(int ii = 0; ii < Sprites.Length; ++ii)
		{
			switch(Sprites[ii].name)
			{
				case "picture":					picture = Sprites[ii];						break;
                    case "GradeSprite":     GradeSprite = Sprites[ii]; break;					
				default:																	break;
			
			}
		}		
		
		UISlider[] Sliders = GetComponentsInChildren<UISlider>(true);
		
		for(int ii = 0; ii < Sliders.Length; ++ii)
		{
			switch(Sliders[ii].name)
			{
				case "GradeProgressBar":		GradeProgressBar = Sliders[ii];				break;
				default:																	break;				
			}
		}
		
		// The enhance button object is shown on every Init.
		NGUITools.SetActive(EnchantButtonObject, true);
	}
	
	public void SetInfo(ClientArtifactData artifactData)
	{
        SelectWeaponInvenData = artifactData;

        int ArtifactGrade = artifactData.AttributeArtifact.Grade;

        DBC_Type_ArtifactGrade ArtifactGradeData = DBC_Type_ArtifactGrade.GetById(ArtifactGrade);

        // The displayed name comes from the artifact type table, looked up by ArtifactSort, not
        // from AttributeArtifact.Name.
        DBC_Type_Artifact SymbolName = DBC_Type_Artifact.GetById(artifactData.AttributeArtifact.ArtifactSort);		

        Global.UISetLabelText(NameLabel, SymbolName.Name);

        string strProgress;
        float fProgressPercent;

        // The grade badge sprite is chosen from the background sprite name and is one letter
        // higher: D gives C, C gives B, B gives A and A gives S, while F stays F. Any other name
        // leaves GradeSprite unchanged.
        switch (artifactData.AttributeArtifact.Icon_Base)
        {
            case "Artifact_BG_D": Global.UISetSprite(GradeSprite, "Artifact_C"); break;
            case "Artifact_BG_C": Global.UISetSprite(GradeSprite, "Artifact_B"); break;
            case "Artifact_BG_B": Global.UISetSprite(GradeSprite, "Artifact_A"); break;
            case "Artifact_BG_A": Global.UISetSprite(GradeSprite, "Artifact_S"); break;
            case "Artifact_BG_F": Global.UISetSprite(GradeSprite, "Artifact_F"); break;
        }


	    Global.UISetSprite(picture, artifactData.AttributeArtifact.Icon);
	
	    // The star label shows the numeric Grade as text.
	    Global.UISetLabelText(StarLabel, artifactData.AttributeArtifact.Grade.ToString());
	
	    Global.UISetLabelText(SymbolDescLabel, artifactData.AttributeArtifact.Summons_script);

        // 최대강화인지 검사
        if (artifactData != null && artifactData.AttributeArtifact != null && artifactData.ServerArtifactData != null)
        {
            // Grade 10 counts as fully enhanced: the bar is full and the label reads MAX.
            if (artifactData.AttributeArtifact.Grade == 10)
            {
                strProgress = "MAX";
                Global.UISetProgress(GradeProgressBar, 1f);
            }
            else
            {
                // The ratio is Point divided by Powerup_Exp. Example: 150 of 200 gives 0.75 and
                // the label "150/200". A Point of 250 gives 1.25, which is clamped to 1, but the
                // label still reads "250/200".
                fProgressPercent = ((float)artifactData.ServerArtifactData.Point / (float)artifactData.AttributeArtifact.Powerup_Exp);
                if (fProgressPercent > 1f)
                    fProgressPercent = 1.0f;

                Global.UISetProgress(GradeProgressBar, fProgressPercent);

                strProgress = string.Format("{0}/{1}", artifactData.ServerArtifactData.Point, artifactData.AttributeArtifact.Powerup_Exp);
            }
            Global.UISetLabelText(OopsScoreProgressBarDescLabel, strProgress);
        }
	}
	
	public void OnEquipSymbolButton()
	{
        // The parent object must carry a USymbol component, which performs the equip. This view is
        // hidden afterwards.
        GameObject ParentPanel = this.gameObject.transform.parent.gameObject;

        USymbol Symbol = ParentPanel.GetComponent<USymbol>();
        Symbol.OnEquipSymbol();

        NGUITools.SetActive(this.gameObject, false);
	}
	
	public void OnWeaponEnchantButton()
	{
        NewTask task = Global.GetNewTask();
        // Closes the refine tutorial task entry whenever the button is pressed, before any other
        // check.
        task.closeNewTask(NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE + 2);




        // Grade 10 cannot be enhanced. The handler shows UI_TEXT_167 and keeps this view open.
        if (SelectWeaponInvenData != null && SelectWeaponInvenData.ServerArtifactData != null && SelectWeaponInvenData.AttributeArtifact.Grade == 10)
        {
            UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_167), UCommonMessageBoxTypeA.eMessageType.Message_OK);
            return;
        }

        
		NGUITools.SetActive(this.gameObject, false);
        SceneLobby _LobbyScene = Global.GetLobbyScene();

        if(_LobbyScene != null)
        {
            // The molder dialog is activated first, then handed the artifact stored by SetInfo.
            NGUITools.SetActive(_LobbyScene.SymbolMolderDlg, true);
            if (_LobbyScene != null)
            {
                _LobbyScene.SymbolMolderDlgScript.SetEnchantWeapon(SelectWeaponInvenData);
            }
        }
    }


    public void OnClose()
    {
        NGUITools.SetActive(this.gameObject, false);
    }

	
	/// <summary>
	/// Outside the tutorial, both buttons are enabled and the tutorial object is hidden. While the
	/// tutorial is running, nothing changes.
	/// </summary>
	public void SetTutorialButtonCheck()
	{
	    if(GameWeaponTutorial.Get.IsTutorial() == false)
	    {
			if(EnchantButton != null)				EnchantButton.enabled = true;
			if(EquipButton != null)					EquipButton.enabled = true;
			NGUITools.SetActive(Tutorial, false);
	    }
	}
}
