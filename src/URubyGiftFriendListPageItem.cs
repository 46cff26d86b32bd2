/*
 * One page of the friend grid, built from a fixed set of friend slots given in the inspector.
 * ChangeInfo activates the first N slots for a page of N friends, fills each one through
 * URubyGiftFriendItem.ChangeInfo and hides the rest.
 */
using System.Collections.Generic;
using UnityEngine;

public class URubyGiftFriendListPageItem : MonoBehaviour
{
	public List<GameObject> FriendListObject;
	public FriendPageInfo CurrentPageData { get; set; }

	private List<URubyGiftFriendItem> FriendScriptList = new List<URubyGiftFriendItem>();

	void Awake()
	{
		Init();
	}

	void Start()
	{
	}

	void Update()
	{
	}

	public void ChangeInfo(FriendPageInfo data)
	{
		if (data == null)
		{
			return;
		}

		CurrentPageData = data;

		for (int i = 0; i < FriendListObject.Count; ++i)
		{
			if (i < CurrentPageData.FriendDataList.Count)
			{
				NGUITools.SetActive(FriendListObject[i], true);

				var FriendData = Global.PlayerInfo.GetClientFriendData(CurrentPageData.FriendDataList[i]);
				if (FriendData != null)
				{
					// FriendScriptList shares its indices with FriendListObject because Init
					// builds it in that order. If the friend lookup fails, the slot stays active
					// and keeps its earlier contents.
					FriendScriptList[i].ChangeInfo(FriendData);
				}
			}
			else
			{
				NGUITools.SetActive(FriendListObject[i], false);
			}
		}
	}

	private void Init()
	{
		for (int i = 0; i < FriendListObject.Count; ++i)
		{
			FriendScriptList.Add(FriendListObject[i].GetComponent<URubyGiftFriendItem>());
		}
	}
}
