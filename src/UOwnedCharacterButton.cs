/*
 * Button for one owned character: SetInfo stores the data and sets the icon, SetSelect shows the
 * highlight when this is the player's current character, and a click asks the server to switch
 * characters.
 */
using UnityEngine;

public class UOwnedCharacterButton : MonoBehaviour
{
	public GameObject	SelectSpriteObject;
	public UISprite		CharSprite;
	
	private ClientCharacterData CharData;
	
	// Use this for initialization
	void Start()
	{
		Init();
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}


	public void SetInfo(ClientCharacterData charData)
	{
		CharData = charData;
		if (CharData == null)
			return;

		Global.UISetSprite(CharSprite, CharData.AttributeChar.Icon_Name2);

		SetSelect();
	}

	public void SetSelect()
	{
		// Matches on AttributeChar.ID and needs CharData to be set.
		if (Global.PlayerInfo.GetCurrentCharacter().AttributeChar.ID == CharData.AttributeChar.ID)
		{
			NGUITools.SetActive(SelectSpriteObject, true);
		}
		else
		{
			NGUITools.SetActive(SelectSpriteObject, false);
		}
	}

	public void OnSelectCharacter()
	{
		// No request is sent when this is already the current character, compared by server ID.
		if (Global.PlayerInfo.GetCurrentCharacter().ServerCharData.ID != CharData.ServerCharData.ID)
		{
            GameNetSendWrapperManager.Get.SendSelectCharacter(CharData.AttributeChar.ID);
		}
	}

	private void Init()
	{
		NGUITools.SetActive(SelectSpriteObject, false);
		SetSelect();
	}
}
