/*
 * A persistent singleton component that gives access to the client version, push token and MAC
 * address. It also tracks how the friend list has changed since it was last saved on the device.
 * ReflashFriendClient compares the saved friend IDs with the current friend list and fills
 * AddFriends and DelFreidns. ReflashFriendClientSave then replaces the saved list with the current
 * one, so the next comparison starts from it. UpdateTopInfo asks the lobby scene object, if one is
 * present, to refresh its top bar.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class GameManager : MonoBehaviour {

    private SubSystemBase SubSystem;

    /// <summary>
    /// Runs when AddComponent in Get creates the component, so SubSystem is built and initialised
    /// before any pass-through call.
    /// </summary>
    private GameManager()
    {
        SubSystem = new SubSystemBase();
        SubSystem.Init();
    }

    static GameManager _instance = null;
    public static GameManager Get
    {
        get
        {
            if (null == _instance)
            {
                GameObject obj = new GameObject("GameManager");
                _instance = obj.AddComponent<GameManager>();
                DontDestroyOnLoad(obj);
            }
            return _instance;
        }
    }

    void Update()
    {
    }

    public string GetClientVersion()
    {
        return GameVersions.GetClientVersion();
    }

    public string GetPushToken()
    {
        return SubSystem.GetPushToken();
    }
    public string GetMacAddress()
    {
        return SubSystem.GetMacAddress();
    }

    public List<string> AddFriends = new List<string>();
    public List<string> DelFreidns = new List<string>();

    /// <summary>
    /// Example: saved IDs [a, b] and current friends {b, c} give AddFriends [c] and DelFreidns [a].
    /// With all set to true the saved list is skipped, so every current friend is added and
    /// DelFreidns stays empty. Both lists are cleared first, so they reflect only this call.
    /// </summary>
    public void ReflashFriendClient(bool all = false)
    {
        AddFriends.Clear();
        DelFreidns.Clear();

        List<string> Friends = new List<string>();

        if (all == false)
        {
            int friendCount = GameDataSerializeManager.GetIntUserID("FriendkakaoIDCount", 0);
            for (int i = 0; i < friendCount; i++)
            {
                string uniqueStr = string.Format("saveFrendkakaoID_{0}", i);
                string kakaoId = GameDataSerializeManager.GetStringUserID(uniqueStr, string.Empty);

                // Empty slots are skipped, so a missing saved entry does not count as a friend to
                // delete.
                if (string.IsNullOrEmpty(kakaoId) == false)
                {
                    Friends.Add(kakaoId);
                }
            }
        }
        foreach (var pair in Global.PlayerInfo.FriendInfo.FriendDataList)
        {
            // Find returns null when no saved ID matches, which is what marks the friend as new.
            string ret = Friends.Find(d => d == pair.Value.FriendID);
            if (string.IsNullOrEmpty(ret) == true)
            {
                AddFriends.Add(pair.Value.FriendID);
                Debug.Log("AddFriend : " + pair.Value.FriendID);
            }
        }

        for (int i = 0; i < Friends.Count; i++)
        {
            ClientFriendData fdata = Global.PlayerInfo.GetClientFriendData(Friends[i]);
            if (fdata == null)
            {
                DelFreidns.Add(Friends[i]);
                Debug.Log("DelFreidns : " + Friends[i]);
            }
        }

    }

    /// <summary>
    /// Saves the friend IDs as a count plus slots saveFrendkakaoID_0 to n-1, in dictionary
    /// enumeration order. The slots from the old count are deleted first. Each write flushes
    /// PlayerPrefs, so a list of n friends costs about n + 1 flushes.
    /// </summary>
    public void ReflashFriendClientSave()
    {
        int friendCount = GameDataSerializeManager.GetIntUserID("FriendkakaoIDCount", 0);
        for (int i = 0; i < friendCount; i++)
        {
            string uniqueStr = string.Format("saveFrendkakaoID_{0}", i);
            GameDataSerializeManager.DeleteKeyUserID(uniqueStr);
        }

        GameDataSerializeManager.DeleteKeyUserID("FriendkakaoIDCount");
        GameDataSerializeManager.SetIntUserID("FriendkakaoIDCount", Global.PlayerInfo.FriendInfo.FriendDataList.Count);

        int count = 0;

        foreach (var pair in Global.PlayerInfo.FriendInfo.FriendDataList)
        {
            string uniqueStr = string.Format("saveFrendkakaoID_{0}", count);
            GameDataSerializeManager.SetStringUserID(uniqueStr, pair.Value.FriendID);
            count++;
        }
    }


    public void UpdateTopInfo()
    {
        // Does nothing when the lobby object or its component is absent, for example outside the
        // lobby.
        GameObject obj = GameObject.Find("SceneLobbyCommon");
        if (obj != null)
        {
            SceneLobbyCommon SceneLobbyCommon = obj.GetComponent<SceneLobbyCommon>();
            if (SceneLobbyCommon != null)
            {
                SceneLobbyCommon.UpdateTopInfo();
            }
        }
    }

}
