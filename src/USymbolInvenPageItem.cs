/*
 * Shows one page of the artifact inventory as a fixed set of slot objects and relays item
 * selection to USymbolInven. Awake builds a script list index-aligned with SymbolInvenList.
 * ChangeInfo shows the first N slots for the page's N artifacts and hides the rest. OnCheck keeps
 * at most one slot toggle on.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//宝物背包前面的页签
public class USymbolInvenPageItem : MonoBehaviour 
{	
	public List<GameObject> SymbolInvenList = null;
	
	/// <summary>
	/// This list holds the USymbolInvenItem of each SymbolInvenList entry at the same index. An
	/// entry is null if that object lacks the component.
	/// </summary>
	private List<USymbolInvenItem> SymbolInvenScriptList = new List<USymbolInvenItem>();	
	
	public ArtifactInvenPageInfo CurrentPageData
	{
		get;
		set;
	}
	
	private USymbolInven Owner = null;
	
	// Use this for initialization
	void Awake ()
	{
		Init();
	}
	
	void Start () 
	{

	}
	
	void Update () 
	{

	}
	
	public void ChangeInfo(USymbolInven owner, ArtifactInvenPageInfo data, bool forceUpdate)
	{
		if (data == null)
			return;
		
		// All toggles are cleared before the same-data check, so even a skipped refresh drops the
		// current selection.
		this.OnCheck(null , null);
		
		if (false == forceUpdate)
		{
			if (this.CurrentPageData == data)
			{
				return ;
			}
		}
		
		this.CurrentPageData = data;
		this.Owner = owner;
		
        Debug.Log("WeaponInvenList.Count" + this.SymbolInvenList.Count);
        Debug.Log("ArtifactInvenDataList = " + this.CurrentPageData.ArtifactInvenDataList.Count);
        for (int i = 0; i < this.SymbolInvenList.Count; ++i)
		{
			if (i < this.CurrentPageData.ArtifactInvenDataList.Count)
			{
				NGUITools.SetActive(this.SymbolInvenList[i] , true);
				this.SymbolInvenScriptList[i].SetOwner(this);
				
				// If no client data is found, the slot stays active but keeps whatever it showed
				// before.
				var result = Global.PlayerInfo.GetClientArtifactData(this.CurrentPageData.ArtifactInvenDataList[i]);
				if(result != null) 
				{
					// Item-level refresh can end in OnSelectInvenItem, which needs the Owner
					// assigned earlier in this method.
					this.SymbolInvenScriptList[i].ChangeInfo(result , forceUpdate);
				}
			}
			else
			{
				NGUITools.SetActive(this.SymbolInvenList[i] , false);
			}
		}
	}
	
	private void Init()
	{
		for (var i = 0;  i <  this.SymbolInvenList.Count; ++i)
		{
			this.SymbolInvenScriptList.Add(this.SymbolInvenList[i].GetComponent<USymbolInvenItem>());
		}
	}
	
	public void OnSelectInvenItem(USymbolInvenItem item , ClientArtifactData symbol)
	{
		this.OnCheck(item.gameObject , symbol);
		if (null != this.Owner)
		{
			Owner.OnSelectSymbol(symbol);
		}
	}

	public void OnCheck(GameObject selectObj , ClientArtifactData symbol)
	{
		for (int i = 0; i < this.SymbolInvenList.Count; ++i)
		{
			UIToggle toggle = this.SymbolInvenList[i].GetComponent<UIToggle>();
			if (null != toggle)
			{
                // A slot is checked only when it is the selected object and the symbol has server
                // data. Every other slot, and every slot on a null call, is unchecked.
                if (symbol != null && symbol.ServerArtifactData != null && selectObj != null && this.SymbolInvenList[i] == selectObj)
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
	
	public void SetOwner(USymbolInven owner)
	{
		this.Owner = owner;	
	}
}
