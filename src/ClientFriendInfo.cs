/*
 * Holds three friend tables keyed by string id: regular, invite and rank-dungeon. Each is created
 * empty and can be replaced through its setter.
 */
using System.Collections.Generic;
using DesignTable.Attribute;

public class ClientFriendInfo
{
    public ClientFriendInfo()
    {
        FriendDataList = new Dictionary<string, ClientFriendData>();
        InviteFriendDataList = new Dictionary<string, ClientFriendData>();
        RankDungenFriendDataList = new Dictionary<string, ClientFriendData>();
    }

    public Dictionary<string, ClientFriendData> FriendDataList
    {
        get;
        set;
    }

    public Dictionary<string, ClientFriendData> InviteFriendDataList
    {
        get;
        set;
    }

    public Dictionary<string, ClientFriendData> RankDungenFriendDataList
    {
        get;
        set;
    }

    /// <summary>
    /// Searches FriendDataList only, using the indexer, so an unknown id throws
    /// KeyNotFoundException instead of returning null.
    /// </summary>
    public ClientFriendData FindFriend(string id)
    {
        ClientFriendData Data = FriendDataList[id];
        return Data;
    }

    public void SetHelloGhostID(string KakaoID, string HelloGhostID)
    {
        ClientFriendData Data = null;
        // Looks the friend up by the KakaoID key and overwrites FriendID. The dictionary key
        // itself is unchanged, so later lookups still use KakaoID. A missing key is only logged.
        FriendDataList.TryGetValue(KakaoID, out Data);
        if (null != Data)
        {
            Data.FriendID = HelloGhostID;
        }
        else
        {
            UnityEngine.Debug.Log(string.Format("Find Not Found SetHelloGhostID {0}", KakaoID));
        }
    }
}
