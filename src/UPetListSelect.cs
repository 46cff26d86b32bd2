/*
 * Pet selection screen. Awake caches labels and hands OnUpdatePetList to the list box. Start
 * scrolls the list to index 0 for the stored pet count, and Update drives the list box every
 * frame. OnEnable refreshes the total star count.
 */
using UnityEngine;
using System;

public class UPetListSelect : MonoBehaviour
{
	public UPetListSelectListBox PetListSelectListBoxInfo;

	private UILabel PetStarCountLabel;
	public GameObject Highlight_Center;

	void Awake()
	{
		Init();
		PetListSelectListBoxInfo.Init(new UPetListSelectGridHelper.UpdateItemFunc(OnUpdatePetList));
	}

	void Start()
	{
		PetListSelectListBoxInfo.ChangeItemPosition(0, Global.PlayerInfo.GetStorePetCount());
	}

	void OnEnable()
	{
		int totalStar = Global.PlayerInfo.GetStageAllClearStarCount();

		Global.UISetLabelText(PetStarCountLabel, totalStar.ToString());
	}

	/// <summary>
	/// A false return means there is no pet at this index or no UPetListSelectItem on the object;
	/// the grid helper then puts the object back in its pool.
	/// </summary>
	private bool OnUpdatePetList(int index, GameObject itemObject, bool forceUpdate)
	{
		ClientPetData petData = Global.PlayerInfo.GetClientPetDataIndex(index);
		if (petData == null)
			return false;

		UPetListSelectItem item = itemObject.GetComponent<UPetListSelectItem>();
		if (item == null)
			return false;

		item.ChangeInfo(petData, forceUpdate);
		return true;
	}

	void Update()
	{
		PetListSelectListBoxInfo.Update();
	}

	private void Init()
	{
		UILabel[] TxtLabel = GetComponentsInChildren<UILabel>(true);
		for (int Index = 0; Index < TxtLabel.Length; ++Index)
		{
			switch (TxtLabel[Index].name)
			{
				case "CharDescLabel":
					TxtLabel[Index].text = Global.GetUITableString(Type_UIText.PET_TEXT_02);
					break;

				case "PetStarCountLabel":
					PetStarCountLabel = TxtLabel[Index];
					break;
			}
		}

		// Global.put shows the highlight once and is cleared here, so a later Init hides the
		// highlight.
		if( Global.put == true )
        {
			NGUITools.SetActive(Highlight_Center, true);
			Global.put = false;
		}
        else
        {
			NGUITools.SetActive(Highlight_Center, false);
		}
	}
	
	public void OnHighlight_Center()
	{
		NGUITools.SetActive(Highlight_Center, true);
	}
	public void OnoffHighlight_Center()
	{
		NGUITools.SetActive(Highlight_Center, false);
	}
}
