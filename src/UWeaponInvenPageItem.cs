/*
 * One page of the weapon inventory, made of a fixed set of slot objects. Awake caches a
 * UWeaponInvenItem for each slot in the same order. ChangeInfo fills slots from the page's weapon
 * id list and hides the extra ones. Slot taps come back through OnSelectInvenItem, which sets the
 * slot toggles so only the chosen slot is on.
 */
using UnityEngine;
using System.Collections.Generic;

public class UWeaponInvenPageItem : MonoBehaviour
{
	public WeaponInvenPageInfo CurrentPageData { get; set; }

	public List<GameObject> WeaponInvenList = null;

	private List<UWeaponInvenItem> WeaponInvenScriptList = new List<UWeaponInvenItem>();

    private UWeaponInven Owner = null;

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

	public void ChangeInfo(UWeaponInven owner, WeaponInvenPageInfo data,  bool forceUpdate )
	{
		if( data == null )
		{
			return;
		}

		// Toggles are cleared even when the data is unchanged and the refresh below is skipped.
		OnCheck(null);
		
		if( forceUpdate == false && CurrentPageData == data)
		{
			return;
		}
        
        // The previous owner is reset only when the page actually changes or a refresh is forced.
        if (Owner != null)
            Owner.Reset();

		CurrentPageData = data;

        Owner = owner;
        Debug.Log("WeaponInvenList.Count" + WeaponInvenList.Count);
        Debug.Log("WeaponInvenDataList = "+ CurrentPageData.WeaponInvenDataList.Count);
		for (int i = 0; i < WeaponInvenList.Count; ++i)
		{
			// Slot i shows the i-th id of the page, so 5 ids in 8 slots leave slots 5 to 7 hidden.
			// A slot whose id has no ClientWeaponData stays active with its old contents.
			if (i < CurrentPageData.WeaponInvenDataList.Count)
			{
				NGUITools.SetActive(WeaponInvenList[i], true);
				ClientWeaponData currentInvenData = Global.PlayerInfo.GetClientWeaponData(CurrentPageData.WeaponInvenDataList[i]);

				if (currentInvenData != null )
				{
					WeaponInvenScriptList[i].SetOwner(this);
					WeaponInvenScriptList[i].ChangeInfo(currentInvenData, forceUpdate);
				}
			}
			else
			{
				NGUITools.SetActive(WeaponInvenList[i], false);
			}
		}
	}

	/// <summary>
	/// WeaponInvenScriptList must match WeaponInvenList index for index, because ChangeInfo reads
	/// both lists with the same i.
	/// </summary>
	private void Init()
	{
		for(int i = 0; i < WeaponInvenList.Count; ++i)
		{
			WeaponInvenScriptList.Add(WeaponInvenList[i].GetComponent<UWeaponInvenItem>());
		}
	}

	public void OnSelectInvenItem(UWeaponInvenItem item, ClientWeaponData weapon)
	{
		OnCheck(item.gameObject);
	}

	public void OnCheck(GameObject selectObj)
	{
		for(int i = 0; i < WeaponInvenList.Count; ++i)
		{
			UIToggle toggle = WeaponInvenList[i].GetComponent<UIToggle>();
			if (toggle != null )
			{
				if (selectObj != null && WeaponInvenList[i] == selectObj)
				{
					toggle.value = true;
				}
				else
				{
					toggle.value = false;
				}
			}
		}
	}

    public void SetOwner(UWeaponInven owner)
    {
        Owner = owner;
    }
}
