/*
 * Displays one page of invited friends over a fixed set of slot objects. Awake collects each
 * slot's UFriendInviteItem in the same order as InviteFriendListObject, so both lists share
 * indices. ChangeInfo keeps the page data, turns on as many slots as the page has entries, fills
 * each from PlayerInfo and hides the rest.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class UFriendInviteListPageItem : MonoBehaviour
{
    public List<GameObject> InviteFriendListObject;

    List<UFriendInviteItem> InviteFriendScriptList = new List<UFriendInviteItem>();

    public InviteFriendPageInfo CurrentPageData
    {
        get;
        set;
    }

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
    public void ChangeInfo(InviteFriendPageInfo data, bool forceUpdate)
    {
        if (data == null)
        {
            return;
        }
        // The same page reference is skipped unless forced, so repeated redraws do not rebuild an
        // unchanged page. A null page leaves the previous one shown.
        if (!forceUpdate && data == CurrentPageData)
        {            
            return;
        }
        
        CurrentPageData = data;

        for (int i = 0; i < InviteFriendListObject.Count; ++i)
        {
            // With 5 slots and 3 entries, slots 0 to 2 are shown and slots 3 and 4 are hidden. A
            // slot whose friend lookup returns null stays visible with its old content.
            if (i < CurrentPageData.InviteFriendDataList.Count)
            {
                NGUITools.SetActive(InviteFriendListObject[i], true);
                ClientFriendData getData = Global.PlayerInfo.GetInviteFriendData(CurrentPageData.InviteFriendDataList[i]);
                if (getData != null)
                {
                    InviteFriendScriptList[i].ChangeInfo(getData);
                }
            }
            else
            {
                NGUITools.SetActive(InviteFriendListObject[i], false);
            }
        }
    }
    void Init()
    {
        for (int i = 0; i < InviteFriendListObject.Count; ++i)
        {
            InviteFriendScriptList.Add(InviteFriendListObject[i].GetComponent<UFriendInviteItem>());
        }          
    }
}
