/*
 * Fills a fixed set of friend slot objects from one FriendPageInfo page. Awake caches each slot's
 * UHelpFriendItem in FriendListObject order, so index i names the same slot in both lists.
 * ChangeInfo shows one slot per friend ID on the page and hides the rest.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UHelpFriendListPageItem : MonoBehaviour
{

    public FriendPageInfo CurrentPageData { get; set; }

    public List<GameObject> FriendListObject;
    private List<UHelpFriendItem> FriendScriptList = new List<UHelpFriendItem>();

    // Use this for initialization
    void Awake()
    {
        Init();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void ChangeInfo(FriendPageInfo data, bool forceUpdate)
    {
        if (data == null)
        {
            return;
        }

        // Rebinding the same page object is skipped unless forced, so window passes stay cheap
        // while RefreshAll still repaints.
        if (!forceUpdate && CurrentPageData == data)
        {
            return;
        }

        CurrentPageData = data;

        for (int i = 0; i < FriendListObject.Count; i++)
        {
            // With five slots and a page of three friends, slots 0 to 2 are shown and slots 3 and
            // 4 hidden. A friend ID with no client data leaves its slot shown with its earlier
            // content.
            if (i < CurrentPageData.FriendDataList.Count)
            {
                NGUITools.SetActive(FriendListObject[i], true);
                ClientFriendData Data = Global.PlayerInfo.GetClientFriendData(CurrentPageData.FriendDataList[i]);
                if (Data != null)
                {
                    FriendScriptList[i].ChangeInfo(Data);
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
        for (int i = 0; i < FriendListObject.Count; i++)
        {
            FriendScriptList.Add(FriendListObject[i].GetComponent<UHelpFriendItem>());
        }
    }
}
