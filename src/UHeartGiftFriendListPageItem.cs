/*
 * Binds one page of friends to a fixed set of row objects. Row i shows the page's i-th friend ID,
 * resolved through Global.PlayerInfo, and rows beyond the page's friend count are hidden. Awake
 * caches each row's UHeartGiftFriendItem in the same order as FriendListObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class UHeartGiftFriendListPageItem : MonoBehaviour
{
    public List<GameObject> FriendListObject;
    private List<UHeartGiftFriendItem> FriendScriptList = new List<UHeartGiftFriendItem>();

    public FriendPageInfo CurrentPageData { get; set; }

    //=========================================================================================
    void Awake()
    {
        Init();
    }

    //=========================================================================================
    void Start()
    {

    }

    //=========================================================================================
    void Update()
    {
    }

    //=========================================================================================
    public void ChangeInfo(FriendPageInfo data, bool forceUpdate)
    {
        if (data == null)
            return;

        // Without forceUpdate, binding the same page object again is skipped; the refresh path
        // passes true, so rows update even when the page is unchanged.
        if (forceUpdate == false)
        {
            if (data == CurrentPageData)
                return;
        }

        CurrentPageData = data;

        // UI 셋팅.
        for (int i = 0; i < FriendListObject.Count; i++)
        {
            if (i < CurrentPageData.FriendDataList.Count)
            {
                // 데이터 있으면 ON
                NGUITools.SetActive(FriendListObject[i], true);

                // If a friend ID has no client data, the row is still shown but keeps the friend
                // it displayed before.
                ClientFriendData clientFriend = Global.PlayerInfo.GetClientFriendData(CurrentPageData.FriendDataList[i]);
                if (clientFriend != null)
                {
                    FriendScriptList[i].ChangeInfo(clientFriend);
                }
            }
            else
            {
                // 데이터 없으면 OFF.
                NGUITools.SetActive(FriendListObject[i], false);
            }
        }
    }

    //=========================================================================================
    private void Init()
    {
        for (int i = 0; i < FriendListObject.Count; i++)
        {
            // Indices line up with FriendListObject; GetComponent returns null for a row without
            // the script.
            FriendScriptList.Add(FriendListObject[i].GetComponent<UHeartGiftFriendItem>());
        }
    }
}
