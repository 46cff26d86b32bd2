/*
 * Runs a loading screen. Each time it is enabled, it shows a random tip from the message-tip table
 * and picks the loading art from the frame the game came from. Init in Awake caches the tip labels
 * and fills fixed localized labels once by child name, so OnEnable only updates the tip text and
 * toggles objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class ULoad : MonoBehaviour
{
    public List<GameObject> LoadTypeList = new List<GameObject>();
	public GameObject MissionSuccessLoadType;

    public GameObject TipObject;

    private UILabel Label_TipScript;
    private UILabel Label_TipTitle;

    private UILabel Label_Title;

    // Use this for initialization
    void Awake()
    {
        Init();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

	void OnEnable()
	{
        // The upper bound of int Random.Range is exclusive, so ids 1 to 20 are drawn. An id with
        // no table row leaves the previous tip on screen.
        int TipCount = Random.Range(1, 21);
        DBC_Type_MessageTipText Item = DBC_Type_MessageTipText.GetById(TipCount);
        if (Item != null)
        {
            Global.UISetLabelText(Label_TipScript, Item.Text);
            Global.UISetLabelText(Label_TipTitle, Item.Title);
        }

        // Coming from the game, the mission-success art and the tip show only after a completed
        // stage. Coming from the lobby, the first load type shows instead. Any other previous
        // frame shows the mission-success art.
        if (GameFrameManager.Get.GetPrevIndex() == eFrame.FRAME_GAME)
        {
            if (Global.PlayerInfo.StageComplete == true)
			{
				NGUITools.SetActive( MissionSuccessLoadType , true );
            	NGUITools.SetActive( TipObject, true );
			}
			else
			{
				NGUITools.SetActive( MissionSuccessLoadType , false );
				NGUITools.SetActive( TipObject, false );
			}

        }
		else if(GameFrameManager.Get.GetPrevIndex() == eFrame.FRAME_LOBBY)
		{
			NGUITools.SetActive( MissionSuccessLoadType , false );
			// LoadTypeList needs at least one entry for the lobby path.
			NGUITools.SetActive( LoadTypeList[0] , true );
			NGUITools.SetActive( TipObject, true );
		}
        else
        {	
			NGUITools.SetActive( MissionSuccessLoadType , true );
            NGUITools.SetActive( TipObject, true );
        }
               
	}


	/// <summary>
	/// Makes two passes over the same children: the first caches label references and the second
	/// writes localized text by name.
	/// </summary>
	private void Init()
	{
		UILabel[] LabelArray1 = this.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < LabelArray1.Length; i++)
        {
            switch (LabelArray1[i].name)
            {
                case "Label_TipScript":
                    Label_TipScript = LabelArray1[i];
                    break;
                case "Label_TipTitle":
                    Label_TipTitle = LabelArray1[i];
                    break;
                case "Label_Title":
                    Label_Title = LabelArray1[i];
                    break;
            }
        }

		UILabel[] LabelArray = this.GetComponentsInChildren<UILabel>(true);
		for ( int i = 0 ; i < LabelArray.Length ; i++ )
		{
			switch ( LabelArray[i].name )
			{
				case "LoadTypeLabel02_01" :
					LabelArray[i].text = Global.GetUITableString( Type_UIText.UI_TEXT_120 );
					break;
				case "LoadTypeLabel02_02" :
					LabelArray[i].text = Global.GetUITableString( Type_UIText.UI_TEXT_121 );
					break;
				case "LoadTypeLabel03_01" :
					LabelArray[i].text = Global.GetUITableString( Type_UIText.UI_TEXT_122 );
					break;
				case "LoadTypeLabel03_02" :
					LabelArray[i].text = Global.GetUITableString( Type_UIText.UI_TEXT_123 );
					break;
				case "LoadTypeLabel03_03" :
					LabelArray[i].text = Global.GetUITableString( Type_UIText.UI_TEXT_124 );
					break;
				case "LoadTypeLabel03_04" :
					LabelArray[i].text = Global.GetUITableString( Type_UIText.UI_TEXT_125 );
					break;
				case "MissionFailLabel" :
					LabelArray[i].text = Global.GetUITableString( Type_UIText.UI_TEXT_126 );
					break;
				case "OptionTypeDescLabel01" :
					LabelArray[i].text = Global.GetUITableString( Type_UIText.UI_TEXT_127 );
					break;
				case "OptionTypeLabel01" :
					LabelArray[i].text = Global.GetUITableString( Type_UIText.UI_TEXT_128 );
					break;
				case "OptionTypeDescLabel02" :
					LabelArray[i].text = Global.GetUITableString( Type_UIText.UI_TEXT_129 );
					break;
				case "OptionTypeLabel02" :
					LabelArray[i].text = Global.GetUITableString( Type_UIText.UI_TEXT_130 );
					break;
				case "OptionTypeDescLabel03" :
					LabelArray[i].text = Global.GetUITableString( Type_UIText.UI_TEXT_131 );
					break;
				case "OptionTypeLabel03" :
					LabelArray[i].text = Global.GetUITableString( Type_UIText.UI_TEXT_132 );
					break;
			}
		}
	}
}
