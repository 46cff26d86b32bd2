/*
 * Downloads profile pictures with WWW coroutines for the player, for friends and for
 * ClientClossShockData entries. It stores each texture on its owner and marks the download state
 * End. A failed request or an empty URL leaves the state at Download. Each frame it also calls
 * Update on every friend and invite-friend entry. The component is never created here: Get only
 * finds an existing active object by name, and returns null if none is found.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class GameImageDownloadManager : MonoBehaviour
{

    static GameImageDownloadManager _instance = null;
    public static GameImageDownloadManager Get
    {
        get
        {
            if (null == _instance)
            {
                // GameObject.Find matches only active objects, so Get stays null until such an
                // object exists, and callers get null in the meantime.
                GameObject obj = GameObject.Find("GameImageDownloadManager");
                if (null != obj)
                {
                    _instance = obj.GetComponent<GameImageDownloadManager>();
                }
            }
            return _instance;
        }
    }

    void Awake()
    {
    }


    void Update()
    {
        // Loops over a copied key list rather than the dictionary itself while each entry's Update
        // runs.
        foreach (var key in Global.PlayerInfo.FriendInfo.FriendDataList.Keys.ToList())
        {
            Global.PlayerInfo.FriendInfo.FriendDataList[key].Update();
        }
        foreach (var key in Global.PlayerInfo.FriendInfo.InviteFriendDataList.Keys.ToList())
        {
            Global.PlayerInfo.FriendInfo.InviteFriendDataList[key].Update();
        }
    }

    public void SetKakaoImageUnLoad(bool unLoad)
    {
        // Sets the same unload flag on every friend and invite-friend entry.
        foreach (var key in Global.PlayerInfo.FriendInfo.FriendDataList.Keys.ToList())
        {
            Global.PlayerInfo.FriendInfo.FriendDataList[key].bUnLoad = unLoad;
        }
        foreach (var key in Global.PlayerInfo.FriendInfo.InviteFriendDataList.Keys.ToList())
        {
            Global.PlayerInfo.FriendInfo.InviteFriendDataList[key].bUnLoad = unLoad;
        }
    }

    public void PlayerDownloadPhoto()
    {
        StartCoroutine(PlayerDownloadImage());
    }

    public void FriendDownloadPhoto(ClientFriendData data)
    {
        // The state is set to Download before the coroutine starts, so the entry shows as in
        // progress from this call onwards.
        data.eImgDownState = PlayerInfo.eImageDownloadState.Download;
        StartCoroutine(FriendDownloadImage(data));
    }


    public IEnumerator PlayerDownloadImage()
    {

        // The state is set even when there is no URL, and in that case it stays at Download.
        Global.PlayerInfo.eImgDownState = PlayerInfo.eImageDownloadState.Download;

        if (string.IsNullOrEmpty(Global.PlayerInfo.ProfileImageUrl) == false)
        {
            WWW wwwPhoto = new WWW(Global.PlayerInfo.ProfileImageUrl);
            yield return wwwPhoto;

            // An empty error string means success. On failure nothing is assigned and the state is
            // left unchanged.
            if (string.IsNullOrEmpty(wwwPhoto.error) == true)
            {
                Global.PlayerInfo.KakaoImage = wwwPhoto.texture;
                Global.PlayerInfo.eImgDownState = PlayerInfo.eImageDownloadState.End;
            }
        }
    }

    public IEnumerator FriendDownloadImage(ClientFriendData data)
    {

        if (string.IsNullOrEmpty(data.ProfileImageUrl) == false)
        {
            WWW wwwPhoto = new WWW(data.ProfileImageUrl);
            yield return wwwPhoto;

            if (string.IsNullOrEmpty(wwwPhoto.error) == true)
            {
                data.KakaoImage = wwwPhoto.texture;
                data.eImgDownState = PlayerInfo.eImageDownloadState.End;
            }
        }
    }

    public void ClossShockDownloadPhoto(ClientClossShockData data)
    {
        data.eImgDownState = PlayerInfo.eImageDownloadState.Download;
        StartCoroutine(ClossShockDownloadImage(data));
    }

    public IEnumerator ClossShockDownloadImage(ClientClossShockData data)
    {
        if (string.IsNullOrEmpty(data.ProfileImageUrl) == false)
        {
            WWW wwwPhoto = new WWW(data.ProfileImageUrl);
            yield return wwwPhoto;

            if (string.IsNullOrEmpty(wwwPhoto.error) == true)
            {
                data.IconImage = wwwPhoto.texture;
                data.eImgDownState = PlayerInfo.eImageDownloadState.End;
            }
        }
    }
}
