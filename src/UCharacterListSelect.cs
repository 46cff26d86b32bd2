/*
 * Shows the character list page with the player's total clear-star count and fills list items
 * through a per-index callback handed to the list box.
 */
using UnityEngine;

public class UCharacterListSelect : MonoBehaviour {

	public UCharacterListSelectListBox CharacterListSelectListBoxInfo;

	private UILabel CharStarCountLabel = null;

	// Use this for initialization
	void Awake () 
	{
		Init();

		// Init runs first so the star label is cached, then the list box receives
		// OnUpdateCharacterListSelect as its item callback.
		CharacterListSelectListBoxInfo.Init( OnUpdateCharacterListSelect );


	}

	void Start () 
	{
		// Starts the list at index 0 with the stored character count as the item total.
		CharacterListSelectListBoxInfo.ChangeItemPosition( 0 , Global.PlayerInfo.GetStoreCharacterCount() );
	}

	/// <summary>
	/// Unity runs Awake before OnEnable, so the label is cached here; the count refreshes every
	/// time the page is shown.
	/// </summary>
	void OnEnable()
	{
	    
		// 스타 수 갱신.
		int starCount = Global.PlayerInfo.GetStageAllClearStarCount();

		Global.UISetLabelText( CharStarCountLabel , starCount.ToString() );
	}

	/// <summary>
	/// Returns false when the index has no character data or the item lacks
	/// UCharacterListSelectItem, and true after the item shows the data.
	/// </summary>
	bool OnUpdateCharacterListSelect( int index , GameObject itemObject , bool forceUpdate)
	{
		ClientCharacterData charData = Global.PlayerInfo.GetClientCharacterDataIndex(index);

		if( charData == null )
		{
			return false;
		}

		UCharacterListSelectItem itemScript = itemObject.GetComponent<UCharacterListSelectItem>();

		if( itemScript == null )
		{
			return false;
		}

		itemScript.ChangeInfo( charData , forceUpdate );

		return true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		CharacterListSelectListBoxInfo.Update();
	}

	private void Init()
	{
		UILabel[] uilabels = this.GetComponentsInChildren<UILabel>(true);
		
		for(int i = 0; i < uilabels.Length; i++)
		{
			if(uilabels[i].name.Equals("CharDescLabel") == true)
			{
				uilabels[i].text = Global.GetUITableString(Type_UIText.CHAR_TEXT_02);
			}
			else if(uilabels[i].name.Equals("CharStarCountLabel") == true)
			{
				CharStarCountLabel = uilabels[i];
			}
		}
	}
}
