/*
 * Runs the paged mail list. It localizes its labels, hands OnUpdateList to the list box as the
 * callback that fills each page object, and every frame advances the list box and refreshes the
 * page indicator. The dots and the left/right buttons are derived from the page object that
 * UICenterOnChild reports as centered, compared against GetMailPageCount. The arrow buttons move
 * one page at a time through ChangeItemPosition. OnAllRecv collects the ids of every message whose
 * type is not 300 and sends an accept request for the first.
 */
using UnityEngine;
using Protocol;
using System.Linq;

public class UMailList : MonoBehaviour
{
	public UMailListListBox MailListListBox;

	public GameObject LeftButtonObject;
	public GameObject RightButtonObject;

	GameObject CurrentPageObject;
	UICenterOnChild CenterOnChildScript;

	UILabel CurrentPageLabel;

	void Awake()
	{
		// Init caches CurrentPageLabel and CenterOnChildScript, which Update reads every frame.
		Init();

		MailListListBox.Init( new UMailListGridHelper.UpdateItemFunc( OnUpdateList ) );
	}

	void Start()
	{
		// The list opens on page 0.
		MailListListBox.ChangeItemPosition(0, Global.PlayerInfo.GetMailPageCount());
	}
	
	void OnEnable()
	{
	}
	
	void Update()
	{
		MailListListBox.Update();


		UpdateCurrentPage();
	}

	/// <summary>
	/// Returning false makes the grid helper free the object and drop its index, so indexes with no
	/// page data show nothing.
	/// </summary>
	bool OnUpdateList( int index, GameObject itemObject )
	{
		MessagePageInfo PageData = Global.PlayerInfo.GetMessagePageData( index );
		if ( PageData == null )
			return false;

		UMailListPageItem MailListPageItem = itemObject.GetComponent<UMailListPageItem>();
		if ( MailListPageItem == null )
			return false;

		MailListPageItem.ChangeInfo( PageData );
		return true;
	}

	void UpdateCurrentPage()
	{
		// Work happens only when the centered object changes, so the dots are rebuilt once per
		// page change rather than every frame.
		if ( CurrentPageObject != CenterOnChildScript.centeredObject )
		{
			CurrentPageLabel.text = string.Empty;

			CurrentPageObject = CenterOnChildScript.centeredObject;

			if ( CurrentPageObject != null )
			{
				UMailListPageItem item = CurrentPageObject.GetComponent<UMailListPageItem>();
				if ( item != null )
				{
					if ( item.CurrentPageData != null )
					{
						// One dot per page, filled for the centered page. With 3 pages and
						// PageIndex 1 the label reads "○●○".
						for ( int i = 0; i < Global.PlayerInfo.GetMailPageCount(); i++ )
						{
							if ( i == item.CurrentPageData.PageIndex )
							{
								CurrentPageLabel.text += "●";		
							}
							else
							{
								CurrentPageLabel.text += "○";		
							}
						}
					}
				}

				// This also runs when the centered object has no page data; SetPageButton then
				// hides both arrows.
				SetPageButton();
			}
		}
	}

	void Init()
	{
		UILabel [] labels = this.GetComponentsInChildren<UILabel>( true );
		for ( int i = 0; i < labels.Length; ++i )
		{
			switch ( labels[ i ].name )
			{
			case "MailListTitleLabel":
				{
					labels[ i ].text = Global.GetUITableString( Type_UIText.POST_TITLE_01 );
				}
				break;

			case "MailListDescLabel":
				{
					labels[ i ].text = Global.GetUITableString( Type_UIText.POST_TEXT_01 );
				}
				break;

			case "AllRecvLabel":
				{
					labels[ i ].text = Global.GetUITableString( Type_UIText.POST_BUTTON_02 );
				}
				break;
				
			case "CurrentPageLabel":
				{
					CurrentPageLabel = labels[i];
				}
				break;
			}
		}
		
		// Cleared so that no stale dots remain before a page is first centered.
		CurrentPageLabel.text = string.Empty;

		CenterOnChildScript = MailListListBox.ScrollGrid.GetComponent<UICenterOnChild>();
	}

	public void OnClose()
	{
		NGUITools.SetActive( this.gameObject, false );
	}
	
	public void OnLeftButton()
	{
		CurrentPageObject = CenterOnChildScript.centeredObject;
		if ( CurrentPageObject != null)
		{
			UMailListPageItem item = CurrentPageObject.GetComponent<UMailListPageItem>();
			// On page 0 nothing moves; the panel is only recentered.
			if ( item != null && item.CurrentPageData.PageIndex > 0 )
	{
				MailListListBox.ChangeItemPosition (item.CurrentPageData.PageIndex - 1, Global.PlayerInfo.GetMailPageCount ());
			}
			CenterOnChildScript.Recenter();

			UpdateCurrentPage();
		}
	}

	public void OnRightButton()
	{
		CurrentPageObject = CenterOnChildScript.centeredObject;
		if ( CurrentPageObject != null )
		{
			UMailListPageItem item = CurrentPageObject.GetComponent<UMailListPageItem>();
	// The last valid page is the count minus one, so the right move stops there.
	if ( item != null && item.CurrentPageData.PageIndex < Global.PlayerInfo.GetMailPageCount () - 1 )
			{
				MailListListBox.ChangeItemPosition( item.CurrentPageData.PageIndex + 1, Global.PlayerInfo.GetMailPageCount() );
			}

			CenterOnChildScript.Recenter();

			UpdateCurrentPage();
		}
	}

	void SetPageButton()
	{
		CurrentPageObject = CenterOnChildScript.centeredObject;
		if ( CurrentPageObject != null )
		{
			UMailListPageItem item = CurrentPageObject.GetComponent<UMailListPageItem>();
			if ( item != null && item.CurrentPageData != null)
			{
				if ( item.CurrentPageData.PageIndex == 0 )
				{
					NGUITools.SetActive(LeftButtonObject, false);
				}
				else
				{
					NGUITools.SetActive(LeftButtonObject, true);
				}

				// With a single page both index checks hold, so both arrows are hidden.
				if ( item.CurrentPageData.PageIndex == Global.PlayerInfo.GetMailPageCount() - 1 )
				{
					NGUITools.SetActive(RightButtonObject, false);
				}
				else 
				{
					NGUITools.SetActive(RightButtonObject, true);
				}
			}
			else
			{
				NGUITools.SetActive(LeftButtonObject, false);
				NGUITools.SetActive(RightButtonObject, false);
			}
		}
	}

    public void OnAllRecv()
    {
        // Messages of type 300 are left out. The full id list is stored on PlayerInfo, but only
        // its first entry is sent here. An empty list sends nothing.
        Global.PlayerInfo.WaitAllMessageList = Global.PlayerInfo.MessageList.FindAll(d => d.MsgType != 300).Select(d => d.Id).ToList<string>();
        if (Global.PlayerInfo.WaitAllMessageList != null&&Global.PlayerInfo.WaitAllMessageList.Count > 0)
        {
            GameNetSendWrapperManager.Get.SendMessageAcceptAll(Global.PlayerInfo.WaitAllMessageList[0], false);
        }
    }
}
