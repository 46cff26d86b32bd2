/*
 * Shows the artifact inventory as horizontally paged pages with a dot indicator, plus the prices
 * for two kinds of lottery. Awake binds child labels and sprites and registers OnUpdateList with
 * SymbolInvenListBox, which calls it to fill each visible pooled page object. Update drives the
 * list box and watches which page the UICenterOnChild has centered, clearing the selection when
 * the page changes. Symbols picked on a page come back through OnSelectSymbol. It routes them by
 * the StartSymbolPanel mode held in the shared USymbol, the same state USymbolEquip switches to
 * equip mode.
 */
using UnityEngine;
using Protocol;
using SimpleJSON;

public class USymbolInven : MonoBehaviour {

	public GameObject SymbolPanel;

	public USymbolInvenListBox SymbolInvenListBox;

	private USymbol SymbolScript;

	private GameObject CurrentPageObject;

	private UICenterOnChild CenterOnChildScript;

	private UILabel CurrentPageLabel;

	private UILabel AdvancedPriceLabel;
	private UILabel SymbolPriceLabel;
	private UILabel SymbolRatingLabel;

	private UISprite AdvancedSymbolItemSprite;
	private UISprite SymbolRecallItemSprite;
	//-----------------------------------------------------------------------------
	// Update Functions.
	//-----------------------------------------------------------------------------

	void Awake()
	{
		Init();
		// Init runs first because it reads SymbolInvenListBox.ScrollGrid; the list box then calls
		// OnUpdateList for each page index it draws.
		SymbolInvenListBox.Init(new USymbolInvenGridHelper.UpdateItemFunc(OnUpdateList));
	}
	
	void Start()
	{
		// Starts at page 0, with the current page count as the upper bound for positioning.
		SymbolInvenListBox.ChangeItemPosition( 0, Global.PlayerInfo.GetSymbolInvenPageCount() );
	}

	void Update()
	{
		SymbolInvenListBox.Update();
		UpdateCurrentPage();
	}

	/// <summary>
	/// Returning false makes the grid helper give the pooled object back, which happens for indexes
	/// with no page data. When the selection came from the inventory, it is reset first because the
	/// page contents being drawn may change.
	/// </summary>
	bool OnUpdateList(int index, GameObject itemObject, bool forceUpdate)
	{
		if( SymbolScript != null && SymbolScript.StartSymbolPanel == eSymbolPanel.SYMBOLPANEL_INVEN)
		{
			SymbolScript.Reset();
		}
		
		ArtifactInvenPageInfo pageInfo = Global.PlayerInfo.GetSymbolInvenPageData(index);
		if( pageInfo == null )
		{
			return false;
		}
		
		USymbolInvenPageItem commonItem = itemObject.GetComponent<USymbolInvenPageItem>();
		if( commonItem == null )
		{
			return false;
		}
		
		commonItem.ChangeInfo(this, pageInfo, forceUpdate);
		return true;
	}

	private void UpdateCurrentPage()
	{
		// Checked every frame, but the page work below runs only when the centered object changes.
		if( CurrentPageObject != CenterOnChildScript.centeredObject )
		{
			if( CurrentPageObject != null )
			{
				USymbolInvenPageItem itemScript = CurrentPageObject.GetComponent<USymbolInvenPageItem>();
				if( itemScript != null )
				{
					// Leaving a page clears both the shared selection and that page's check state.
					SymbolScript.OnSelectSymbolInven(null);
					itemScript.OnCheck(null, null);
				}
			}

			CurrentPageLabel.text = string.Empty;
			CurrentPageObject = CenterOnChildScript.centeredObject;
			if( CurrentPageObject != null )
			{
				USymbolInvenPageItem itemScript = CurrentPageObject.GetComponent<USymbolInvenPageItem>();
				if( itemScript != null ) 
				{
					if( itemScript.CurrentPageData != null )
					{
						// Builds one dot per page, filled at the centered page's index. For
						// example, with 3 pages and PageIndex 1 the label reads "○●○".
						for(int i = 0; i < Global.PlayerInfo.GetSymbolInvenPageCount(); i ++ )
						{
							if( i == itemScript.CurrentPageData.PageIndex)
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
			}
		}
	}

	private void Init()
	{
		UILabel[] labels = GetComponentsInChildren<UILabel>(true);
		for( int i = 0; i < labels.Length; i ++ )
		{
			switch(labels[i].name)
			{
			case "CurrentPageLabel":
				CurrentPageLabel = labels[i];
				break;

			case "SymbolRatingDescLabel":
				labels[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_02);
				break;
			case "SymbolMixLabel":
				labels[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_BUTTON_05);
				break;
			case "AdvancedSymbolRecallLabel":
				labels[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_BUTTON_07);
				break;
			case "SymbolSummonLabel":
				labels[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_BUTTON_06);
				break;
			case "ChangeButtonLabel":
				labels[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_BUTTON_02);
				break;
			case "NoticeDescLabel":
				labels[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_43);
				break;
			case "AdvancedPriceLabel":
				AdvancedPriceLabel = labels[i];
				break;
			case "SymbolPriceLabel":
				SymbolPriceLabel = labels[i];
				break;
			case "SymbolRatingLabel":
				SymbolRatingLabel = labels[i];
				break;
			}
		}

		// Both labels start empty: the rating until a symbol is selected, and the page dots until
		// a page is centered.
		SymbolRatingLabel.text = string.Empty;
		CurrentPageLabel.text = string.Empty;

		UISprite[] sprites = GetComponentsInChildren<UISprite>(true);
		for( int i = 0; i < sprites.Length; i ++ )
		{
			switch(sprites[i].name)
			{
			case "AdvancedSymbolItemSprite":
				AdvancedSymbolItemSprite = sprites[i];
				break;
			case "SymbolRecallItemSprite":
				SymbolRecallItemSprite = sprites[i];
				break;
			}
		}


		if( SymbolPanel != null )
		{
			SymbolScript = SymbolPanel.GetComponent<USymbol>();
		}

		// The centering component sits on the list box's grid; UpdateCurrentPage compares its
		// centeredObject every frame.
		CenterOnChildScript = SymbolInvenListBox.ScrollGrid.GetComponent<UICenterOnChild>();
		SetInfo();
	}
	
	public void SetInfo() {
		CurrentPageObject = null;

		DBC_Lottery_Price data = null;

		DBC_Lottery_Price advancedData = null;

		// While the player holds normal tickets, lottery row 2's currency icon and the ticket
		// count (for example "x3") are shown. Otherwise row 1's icon and price are shown.
		if (Global.PlayerInfo.UserInfoData.NormalArtifactTicket > 0) {
			data = DBC_Lottery_Price.GetById(2);
			
			DBC_Item item = DBC_Item.GetById(data.PriceType);
			if (item != null) {
				Global.UISetSprite(SymbolRecallItemSprite, item.Icon);
			}
			
			string strPrice = string.Format("x{0}", Global.PlayerInfo.UserInfoData.NormalArtifactTicket);
			
			Global.UISetLabelText(SymbolPriceLabel, strPrice);
		} else {
			data = DBC_Lottery_Price.GetById(1);
			
			DBC_Item item = DBC_Item.GetById(data.PriceType);
			if (item != null) {
				Global.UISetSprite(SymbolRecallItemSprite, item.Icon);
			}
			
			Global.UISetLabelText(SymbolPriceLabel, data.Price.ToString());
		}

		// The advanced lottery follows the same rule with rows 4 and 3 and the rare ticket count.
		if (Global.PlayerInfo.UserInfoData.RareArtifactTicket > 0) {
			advancedData = DBC_Lottery_Price.GetById(4);
			
			DBC_Item advancedItem = DBC_Item.GetById(advancedData.PriceType);
			if (advancedItem != null) {
				Global.UISetSprite(AdvancedSymbolItemSprite, advancedItem.Icon);
			}
			
			string strPrice = string.Format("x{0}", Global.PlayerInfo.UserInfoData.RareArtifactTicket);
			
			Global.UISetLabelText(AdvancedPriceLabel, strPrice);
		} else {
			advancedData = DBC_Lottery_Price.GetById(3);
			
			DBC_Item advancedItem = DBC_Item.GetById(advancedData.PriceType);
			if (advancedItem != null) {
				Global.UISetSprite(AdvancedSymbolItemSprite, advancedItem.Icon);
			}
			
			Global.UISetLabelText(AdvancedPriceLabel, advancedData.Price.ToString());
		}
	}

	public void OnClose() {
		NGUITools.SetActive(gameObject, false);
	}

	public void OnSelectSymbol(ClientArtifactData symbol) {

		//..예외처리용 우선 리턴함. 잘못 호출된듯..
		if (SymbolScript == null || symbol == null) {
			return;
		}

		if (symbol.ServerArtifactData != null) {
			NGUITools.SetActive(SymbolScript.SymbolDetailPanel, true);
		}

		// From NONE the mode becomes INVEN. In NONE and INVEN the symbol becomes the shared
		// selection, its grade name is shown and the detail panel is filled. In EQUIP, only
		// symbols with server data are selected and passed to the change dialog as the inventory
		// item.
		switch (SymbolScript.StartSymbolPanel) {
		//..SymbolChange 키가 아닌데 인벤에서 선택을 한 경우
		case Protocol.eSymbolPanel.SYMBOLPANEL_NONE:      
			//..선택에 들어감.
			SymbolScript.StartSymbolPanel = eSymbolPanel.SYMBOLPANEL_INVEN;
			SymbolScript.OnSelectSymbolInven(symbol);
			GradeOption(symbol.AttributeArtifact);
			USymbol symbolInven = gameObject.GetComponentInParent<USymbol>();
			symbolInven.USymbolDetailScript.SetInfo(symbol);

			break;
		case Protocol.eSymbolPanel.SYMBOLPANEL_INVEN:
			SymbolScript.OnSelectSymbolInven(symbol);
			GradeOption(symbol.AttributeArtifact);
			USymbol symbolInvenInven = gameObject.GetComponentInParent<USymbol>();
			symbolInvenInven.USymbolDetailScript.SetInfo(symbol);
			break;
		case Protocol.eSymbolPanel.SYMBOLPANEL_EQUIP:
			if (symbol != null && symbol.ServerArtifactData != null)
			{
				SymbolScript.OnSelectSymbolInven(symbol);

				SceneLobby scene = Global.GetLobbyScene();
				if( scene != null && scene.SymbolChangeDlgScript != null  )
				{
					scene.SymbolChangeDlgScript.SelectInvenItem(symbol);
				}

			}
			break;
		}
	}

	/// <summary>
	/// Starts from the number of owned copies and subtracts one for each slot holding the same
	/// artifact ID. It returns true when at least one copy is left over; for example, 2 copies with
	/// 1 matching slot gives 1, which is true.
	/// </summary>
	private bool IsEquipArtifact(ClientArtifactData symbol) {
		int cnt = symbol.ServerArtifactData.Count;
		for (int i = 0; i < Global.PlayerInfo.ArtifactInfoData.SlotList.Count; i++) {
			
			if (Global.PlayerInfo.ArtifactInfoData.SlotList[i].ArtifactID == symbol.AttributeArtifact.ID)
			{
				cnt--;
			}
		}
		
		if (cnt > 0) {
			return true;
		}
		
		return false;
	}

	private void GradeOption(DBC_Attribute_Artifact data) {
		// If no grade row exists, the rating label keeps its previous text.
		DBC_Type_ArtifactGrade gradeData = DBC_Type_ArtifactGrade.GetById(data.Grade);
		if( gradeData != null )
		{
			Global.UISetLabelText(SymbolRatingLabel, gradeData.Name);
		}
	}

	/// <summary>
	/// The change dialog opens only for a selected symbol with at least one server entry; otherwise
	/// message ARTIFACT_TEXT_23 is shown.
	/// </summary>
	public void OnChange() {
		if( SymbolScript.SelectSymbolInvenData != null && 
		   SymbolScript.SelectSymbolInvenData.ServerArtifactData != null && 
		   SymbolScript.SelectSymbolInvenData.ServerArtifactData.Count > 0 )
		{
			SceneLobby scene = Global.GetLobbyScene();
			if( scene != null) {
				NGUITools.SetActive(scene.SymbolChangeDlg, true);
			}
		}
		else
		{
			UCommonMessageBoxTypeA.Get.SendMsg( Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_23),
			    UCommonMessageBoxTypeA.eMessageType.Message_OK, null );
		}
	}

	public void RefreshAll() {
		// Forces every page object currently drawn to re-run OnUpdateList.
		SymbolInvenListBox.GetGridHelper().RefreshAll();
	}
	
	public void Reset() {
		if( SymbolScript != null )
		{
			SymbolScript.Reset();
		}
	}
}
