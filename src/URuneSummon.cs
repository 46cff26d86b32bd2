/*
 * Runs the rune box opening dialog. SetInfo picks a lottery price row based on the player's rune
 * tickets and shows the price, its item icon and a description. OnReunBoxOpen checks that price
 * and either asks for confirmation or, during the character tutorial, goes straight to the result
 * dialog. ResultRunBoxOpen then passes CurrentPrice to the lobby's result dialog and hides this
 * one. SetInfo has to run first, since a null CurrentPrice makes OnReunBoxOpen do nothing.
 */
using UnityEngine;

public class URuneSummon : MonoBehaviour
{
    /// <summary>
    /// Price row IDs: row 6 is tried first when the player holds tickets, and row 5 is the fallback
    /// and the no-ticket choice.
    /// </summary>
    private const int CostKeyRuneBoxOpen_RankDungeon = 6;
    private const int CostKeyRuneBoxOpen_PvP_Uni = 5;

    public  GameObject  Tutorial_Open = null;
    public  GameObject  Tutorial_Close = null;

	private UILabel			PriceCountLabel = null ;
	private UILabel			KeyCountLabel = null ;
	private UILabel			RuneBoxOpenDescLabel = null;

	private UISprite		PriceItemSprite = null;

	private DBC_Lottery_Price	CurrentPrice = null;
    private UIButton CloseButton = null;
    private UIButton RuneBoxOpenButton = null;

	// Use this for initialization
	void Start () 
	{		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void Awake()
	{
		Init();
	}

	void Init()
	{
		string name;
		UILabel[] AllLabel = this.GetComponentsInChildren<UILabel>(true);
		for( int i = 0; i < AllLabel.Length; ++i )
		{
			name = AllLabel[i].name;
			switch( name )
			{
			case "RuneSummonTitleLabel":			//룬소환
				AllLabel[i].text = Global.GetUITableString(Type_UIText.RUNE_TITLE_01);
				break;
			case "RuneBoxOpenLabel":
				AllLabel[i].text = Global.GetUITableString( Type_UIText.RUNE_BUTTON_03 );
				break;
			case "RuneBoxOpenDescLabel":
				RuneBoxOpenDescLabel = AllLabel[i];
				break;
			case "PriceCountLabel":
				PriceCountLabel = AllLabel[i];
				break;
			case "KeyCountLabel":
				KeyCountLabel = AllLabel[i];
				break;
			}
		}

		UISprite[] AllSprite = this.GetComponentsInChildren<UISprite>(true);
		for( int i = 0; i < AllSprite.Length; ++i )
		{
			name = AllSprite[i].name;
			switch( name )
			{
			case "PriceItemSprite":
				PriceItemSprite = AllSprite[i];
				break;
			}
		}

		UIButton[] AllButton = this.GetComponentsInChildren<UIButton>(true);
		for( int i = 0; i < AllButton.Length; ++i )
		{
			name = AllButton[i].name;
			switch( name )
			{
                case "CloseButton":
                    CloseButton = AllButton[i];
                    break;
                case "RuneBoxOpenButton":
                    RuneBoxOpenButton = AllButton[i];
                    break;
			}
		}

        // Tutorial button state is applied once when the dialog awakes; call
        // SetTutorialButtonCheck again to refresh it.
        SetTutorialButtonCheck();
	}

	public void SetInfo()
	{
		// Example: with 3 tickets and a row-6 price of 1, row 6 stays selected. If row 6 cost 5
		// instead, row 5 would be used. Either way, this branch shows the RUNE_TEXT_22
		// description.
		Global.UISetLabelText(KeyCountLabel,Global.PlayerInfo.UserInfoData.RuneTicket.ToString());

		// 열쇠가 있으면
		if( Global.PlayerInfo.UserInfoData.RuneTicket > 0 )
		{
			Global.UISetLabelText( RuneBoxOpenDescLabel , Global.GetUITableString( Type_UIText.RUNE_TEXT_22 ) );	

			// PVP 3회 1회 열쇠
			// PriceCountLabel
			CurrentPrice = DBC_Lottery_Price.GetById((int)CostKeyRuneBoxOpen_RankDungeon);

			if(Global.PlayerInfo.UserInfoData.RuneTicket < CurrentPrice.Price)
			{
				CurrentPrice = DBC_Lottery_Price.GetById((int)CostKeyRuneBoxOpen_PvP_Uni);
			}
		}
		else		
		{
			// With no tickets, row 5 is used and its price is formatted into the RUNE_TEXT_23
			// description.
			CurrentPrice = DBC_Lottery_Price.GetById((int)CostKeyRuneBoxOpen_PvP_Uni);
			if(CurrentPrice != null)
			{
				Global.UISetLabelText( RuneBoxOpenDescLabel , string.Format( Global.GetUITableString( Type_UIText.RUNE_TEXT_23 ) , CurrentPrice.Price ) );	
			}
		}

		if(CurrentPrice != null)
		{
			// The icon comes from the item whose ID is the row's PriceType. The count label shows
			// the row's Price even when that item is missing.
			DBC_Item item = DBC_Item.GetById(CurrentPrice.PriceType);
			if( item != null )
				Global.UISetSprite( PriceItemSprite , item.Icon );
			Global.UISetLabelText(PriceCountLabel , CurrentPrice.Price.ToString());
		}
	}

	public void OnReunBoxOpen()
	{		
		// One confirmation text serves both the row-6 path and the paid path.
		string msg = Global.GetUITableString( Type_UIText.RUNE_TEXT_01 );
		
		if(CurrentPrice != null)
		{
			// 열쇠로 개봉시
			if(	CurrentPrice.ID == CostKeyRuneBoxOpen_RankDungeon )
			{
                // During the character tutorial the confirmation is skipped and the same steps as
                // ResultRunBoxOpen run directly.
                if (GameCharacterTutorial.Get.IsTutorial())
                {
                    SceneLobby scene = Global.GetLobbyScene();
                    if (scene != null)
                    {
                        NGUITools.SetActive(scene.RuneSummonResultDlg, true);
                        scene.RuneSummonResultDlgScript.SetInfo(CurrentPrice);
                        NGUITools.SetActive(this.gameObject, false);
                    }
                }
                else
                {
				    UCommonMessageBoxTypeA.Get.SendMsg( msg , UCommonMessageBoxTypeA.eMessageType.Message_OK_NO ,ResultRunBoxOpen );
                }
			}		
			else
			{
				DBC_Item item = DBC_Item.GetById(CurrentPrice.PriceType);
				if(item != null)
				{
					// 돈이 충족되면
					if( Global.IsBuyItem( item , CurrentPrice.Price ))
					{	

                        if (GameCharacterTutorial.Get.IsTutorial())
                        {
                            SceneLobby scene = Global.GetLobbyScene();
                            if (scene != null)
                            {
                                NGUITools.SetActive(scene.RuneSummonResultDlg, true);
                                scene.RuneSummonResultDlgScript.SetInfo(CurrentPrice);
                                NGUITools.SetActive(this.gameObject, false);
                            }
                        }
                        else
                        {
						    UCommonMessageBoxTypeA.Get.SendMsg( msg , UCommonMessageBoxTypeA.eMessageType.Message_OK_NO ,ResultRunBoxOpen );
                        }
					}
					else
					{
						Global.ItemLackMessageBox(item);
						NGUITools.SetActive(this.gameObject , false );	
					}
				}
			}
		}
	}

	/// <summary>
	/// Message box callback: only a true result opens the result dialog with CurrentPrice and hides
	/// this one. A false result leaves this dialog open.
	/// </summary>
	public void ResultRunBoxOpen(bool result)
	{
	
		if(result)
		{
			SceneLobby scene = Global.GetLobbyScene();
			if (scene != null)
			{
				NGUITools.SetActive(scene.RuneSummonResultDlg,true);
				scene.RuneSummonResultDlgScript.SetInfo(CurrentPrice);
				NGUITools.SetActive(this.gameObject , false );
			}
		}
	
	}

	public void OnClose()
	{
		NGUITools.SetActive(this.gameObject , false );
	}

    /// <summary>
    /// Outside the tutorial, both buttons are enabled and both hints hidden. In the RUNE_DLG_OPEN
    /// tutorial state, closing is disabled and only the open hint shows. Any other tutorial state
    /// is treated like the non-tutorial case.
    /// </summary>
    public void SetTutorialButtonCheck()
    {
        // 튜토리얼에서 갈 수 없법근
        if (!GameCharacterTutorial.Get.IsTutorial())
        {
            if (CloseButton != null )
            {
                CloseButton.enabled = true;
            }
            if (RuneBoxOpenButton != null)
            {
                RuneBoxOpenButton.enabled = true;
            }
            NGUITools.SetActive(Tutorial_Open, false);
            NGUITools.SetActive(Tutorial_Close, false);
        }
        else if (GameCharacterTutorial.Get.TutorialState == eCharTutorialState.RUNE_DLG_OPEN)
        {
            if (CloseButton != null)
            {
                CloseButton.enabled = false;
            }
            if (RuneBoxOpenButton != null)
            {
                RuneBoxOpenButton.enabled = true;
            }

            NGUITools.SetActive(Tutorial_Open, true);
            NGUITools.SetActive(Tutorial_Close, false);
        }
        else
        {
            if (CloseButton != null)
            {
                CloseButton.enabled = true;
            }
            if (RuneBoxOpenButton != null)
            {
                RuneBoxOpenButton.enabled = true;
            }
            NGUITools.SetActive(Tutorial_Open, false);
            NGUITools.SetActive(Tutorial_Close, false);
        }
    }


}
