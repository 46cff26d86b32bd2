/*
 * Switches the store between four tab panels and keeps each tab button's checked look in step.
 * Awake runs Init, which localizes the tab titles, caches the list scripts from the panels and
 * selects the ruby tab. Start hides every panel and then calls OnChangeTab so that only the
 * selected panel shows. OnChangeTab is the single place the tab changes, and the toggle handlers
 * call it only when a different tab is picked. The gift tab replaces the three ordinary tab
 * buttons with its own, while the other tabs hide the gift button.
 */
using UnityEngine;

public class UStoreList : MonoBehaviour
{
	public GameObject RubyListPanel;

	public GameObject GoldListPanel;

	public GameObject HeartListPanel;

	public GameObject RubyGiftListPanel;

	public GameObject RubyToggle;

	public GameObject GoldToggle;

	public GameObject HeartToggle;

	public GameObject RubyGiftToggle;

	public URubyStore RubyListScript;

	public UGoldStore GoldListScript;

	public UHeartStore HeartListScript;

	public URubyGiftStoreList RubyGiftListScript;

	/// <summary>
	/// The current tab; Init sets it to SELECT_RUBY and afterwards only OnChangeTab changes it.
	/// </summary>
	private eStoreSelectTab SelectTab;

	private void Awake()
	{
		this.Init();
	}

	private void Start()
	{
		// All panels are hidden first so OnChangeTab starts from a known state.
		NGUITools.SetActive(this.RubyListPanel, false);
		NGUITools.SetActive(this.GoldListPanel, false);
		NGUITools.SetActive(this.HeartListPanel, false);
		NGUITools.SetActive(this.RubyGiftListPanel, false);
		this.OnChangeTab(this.SelectTab);
	}

	private void Update()
	{
	}

	public void OnRubyToggle()
	{
		// Clicking the tab that is already selected does nothing.
		if (this.SelectTab != eStoreSelectTab.SELECT_RUBY)
		{
			this.OnChangeTab(eStoreSelectTab.SELECT_RUBY);
		}
	}

	public void OnGoldToggle()
	{
		if (this.SelectTab != eStoreSelectTab.SELECT_GOLD)
		{
			this.OnChangeTab(eStoreSelectTab.SELECT_GOLD);
		}
	}

	public void OnHeartToggle()
	{
		if (this.SelectTab != eStoreSelectTab.SELECT_HEART)
		{
			this.OnChangeTab(eStoreSelectTab.SELECT_HEART);
		}
	}

	public void OnChangeTab(eStoreSelectTab tab)
	{
		this.SelectTab = tab;
		// Each integer 0 through 4 is cast to eStoreSelectTab. One that matches no case leaves
		// both lookups null and is skipped, as is a toggle missing its bg or check child.
		for (int i = 0; i < 5; i++)
		{
			GameObject bgObject = null;
			GameObject checkObject = null;
			switch ((eStoreSelectTab)i)
			{
			case eStoreSelectTab.SELECT_RUBY:
				bgObject = Global.FindChild(this.RubyToggle, "bg");
				checkObject = Global.FindChild(this.RubyToggle, "check");
				break;
			case eStoreSelectTab.SELECT_GOLD:
				bgObject = Global.FindChild(this.GoldToggle, "bg");
				checkObject = Global.FindChild(this.GoldToggle, "check");
				break;
			case eStoreSelectTab.SELECT_HEART:
				bgObject = Global.FindChild(this.HeartToggle, "bg");
				checkObject = Global.FindChild(this.HeartToggle, "check");
				break;
			case eStoreSelectTab.SELECT_RUBY_GIFT:
				bgObject = Global.FindChild(this.RubyGiftToggle, "bg");
				checkObject = Global.FindChild(this.RubyGiftToggle, "check");
				break;
			}
			if (bgObject != null && checkObject != null)
			{
				// The selected tab shows its check child and hides bg; every other tab shows bg
				// and hides check.
				if (this.SelectTab == (eStoreSelectTab)i)
				{
					NGUITools.SetActive(bgObject, false);
					NGUITools.SetActive(checkObject, true);
				}
				else
				{
					NGUITools.SetActive(bgObject, true);
					NGUITools.SetActive(checkObject, false);
				}
			}
		}
		// Panels and toggles are set explicitly for each tab. The gift tab shows only its own
		// toggle, while the ruby, gold and heart tabs show those three toggles and hide the gift
		// one. A tab value with no case here leaves panels unchanged.
		switch (this.SelectTab)
		{
		case eStoreSelectTab.SELECT_RUBY:
			NGUITools.SetActive(this.RubyListPanel, true);
			NGUITools.SetActive(this.GoldListPanel, false);
			NGUITools.SetActive(this.HeartListPanel, false);
			NGUITools.SetActive(this.RubyGiftListPanel, false);
			NGUITools.SetActive(this.RubyToggle, true);
			NGUITools.SetActive(this.GoldToggle, true);
			NGUITools.SetActive(this.HeartToggle, true);
			NGUITools.SetActive(this.RubyGiftToggle, false);
			break;
		case eStoreSelectTab.SELECT_GOLD:
			NGUITools.SetActive(this.RubyListPanel, false);
			NGUITools.SetActive(this.GoldListPanel, true);
			NGUITools.SetActive(this.HeartListPanel, false);
			NGUITools.SetActive(this.RubyGiftListPanel, false);
			NGUITools.SetActive(this.RubyToggle, true);
			NGUITools.SetActive(this.GoldToggle, true);
			NGUITools.SetActive(this.HeartToggle, true);
			NGUITools.SetActive(this.RubyGiftToggle, false);
			break;
		case eStoreSelectTab.SELECT_HEART:
			NGUITools.SetActive(this.RubyListPanel, false);
			NGUITools.SetActive(this.GoldListPanel, false);
			NGUITools.SetActive(this.HeartListPanel, true);
			NGUITools.SetActive(this.RubyGiftListPanel, false);
			NGUITools.SetActive(this.RubyToggle, true);
			NGUITools.SetActive(this.GoldToggle, true);
			NGUITools.SetActive(this.HeartToggle, true);
			NGUITools.SetActive(this.RubyGiftToggle, false);
			break;
		case eStoreSelectTab.SELECT_RUBY_GIFT:
			NGUITools.SetActive(this.RubyListPanel, false);
			NGUITools.SetActive(this.GoldListPanel, false);
			NGUITools.SetActive(this.HeartListPanel, false);
			NGUITools.SetActive(this.RubyGiftListPanel, true);
			NGUITools.SetActive(this.RubyToggle, false);
			NGUITools.SetActive(this.GoldToggle, false);
			NGUITools.SetActive(this.HeartToggle, false);
			NGUITools.SetActive(this.RubyGiftToggle, true);
			break;
		}
	}

	private void Init()
	{
		UILabel[] componentsInChildren = base.GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			switch (componentsInChildren[i].name)
			{
			// The checked and unchecked variants of each tab title get the same text; label names
			// are matched exactly as spelled on the objects.
			case "GoldUncheckTitleLabel":
			case "GoldCheckTitleLabel":
				componentsInChildren[i].text = Global.GetUITableString(Type_UIText.GOLD_TITLE_01);
				break;
			case "HeartUncheckTitleLabel":
			case "HeartCheckTitleLabel":
				componentsInChildren[i].text = Global.GetUITableString(Type_UIText.HEART_TITLE_01);
				break;
			case "RubyUncheckTitleLabel":
			case "RubyCheckTitelLabel":
				componentsInChildren[i].text = Global.GetUITableString(Type_UIText.CRYSTAL_TITLE_01);
				break;
			case "RubyGiftUncheckTitleLabel":
			case "RubyGiftCheckTitelLabel":
				componentsInChildren[i].text = Global.GetUITableString(Type_UIText.CRYSTAL_GIFT_TITLE_01);
				break;
			}
		}
		// Each script is cached only when its panel is assigned, so the null checks in
		// DefaultChangePostion and SetFriendInfo skip panels that are not assigned.
		if (this.RubyGiftListPanel != null)
		{
			this.RubyGiftListScript = this.RubyGiftListPanel.GetComponent<URubyGiftStoreList>();
		}
		if (this.RubyListPanel != null)
		{
			this.RubyListScript = this.RubyListPanel.GetComponent<URubyStore>();
		}
		if (this.GoldListPanel != null)
		{
			this.GoldListScript = this.GoldListPanel.GetComponent<UGoldStore>();
		}
		if (this.HeartListPanel != null)
		{
			this.HeartListScript = this.HeartListPanel.GetComponent<UHeartStore>();
		}
		// Default tab, which Start applies after hiding the panels.
		this.SelectTab = eStoreSelectTab.SELECT_RUBY;
	}

	public void DefaultChangePostion()
	{
		// Resets each list to item position 0, using its current item count from PlayerInfo.
		if (this.RubyListScript != null)
		{
			this.RubyListScript.RubyStoreListBoxBoxInfo.ChangeItemPosition(0, Global.PlayerInfo.GetRubyStoreCount());
		}
		if (this.GoldListScript != null)
		{
			this.GoldListScript.GoldStoreListBoxBoxInfo.ChangeItemPosition(0, Global.PlayerInfo.GetGoldStoreCount());
		}
		if (this.HeartListScript != null)
		{
			this.HeartListScript.HeartStoreListBoxBoxInfo.ChangeItemPosition(0, Global.PlayerInfo.GetHeartStoreCount());
		}
		if (this.RubyGiftListScript != null)
		{
			this.RubyGiftListScript.RubyGiftStoreListBoxBoxInfo.ChangeItemPosition(0, Global.PlayerInfo.GetRubyGiftStoreCount());
		}
	}

	public void OnClose()
	{
		// Closing deactivates the whole store object; SelectTab keeps its value.
		NGUITools.SetActive(base.gameObject, false);
	}

	public void SetFriendInfo(ClientFriendData friendData)
	{
		// Friend info goes only to the gift list.
		if (this.RubyGiftListScript != null)
		{
			this.RubyGiftListScript.SetFriendInfo(friendData);
		}
	}
}
