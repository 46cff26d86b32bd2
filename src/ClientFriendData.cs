/*
 * Holds one friend's display state: identity, rank, cooldown times for each action, showcase
 * character and weapon ids, and a profile texture tracked by eImgDownState.
 * IsImageDownloadComplete and Update work together as an idle timer. Each completeness check
 * resets the counter. Once bUnLoad is set and the download has ended, Update adds up frame time
 * and destroys the texture after 20 seconds with no check. It then returns the state to Start so
 * the image can be fetched again.
 */
using System;
using DesignTable.Attribute;

public class ClientFriendData
{
    public PlayerInfo.eImageDownloadState eImgDownState = PlayerInfo.eImageDownloadState.Start;

    public ClientFriendData()
    {
        // By default the texture is kept (bUnLoad false), the device counts as supported and
        // messages are not blocked. The random and best showcase pairs start with the same
        // character and weapon ids.
        bUnLoad = false;
        bSupportedDevice = true;
        bKakaoMessageBlocked = false;
        RandomChar = 1101;
        RandomCharWeapon = 4171;
        BestChar = 1101;
        BestCharWeapon = 4171;

        // 주인공 선택화면을 열어봐야 알 수가 있다.
        CurrentChar = 0;
    }

    public string FriendID
    {
        get;
        set;
    }

    public string szName
    {
        get;
        set;
    }

    public int Rank
    {
        get;
        set;
    }

    //카카오톡 친구 정보
    public bool bKakaoMessageBlocked
    {
        get;
        set;
    }

    //카카오톡 캐릭터 이미지
    public UnityEngine.Texture2D KakaoImage
    {
        get;
        set;
    }

    //카카오톡 캐릭터 이미지 URL
    public string ProfileImageUrl
    {
        get;
        set;
    }

    public int HeartNextTime
    {
        get;
        set;
    }

    public int InviteNextTime
    {
        get;
        set;
    }

    // 마지막 하트를 보낸 시간
    public DateTime HeartSentTime
    {
        get;
        set;
    }

    // 마지막 초대시간(NextTime의 계산을 위한 시간)
    public DateTime InvitedTime
    {
        get;
        set;
    }

    // 마지막 찌르기 시간
    public DateTime TeaseTime
    {
        get;
        set;
    }

    // 마지막 선물 시간
    public DateTime GiftTime
    {
        get;
        set;
    }

    // 랜덤 주인공
    public int RandomChar
    {
        get;
        set;
    }

    // 가장강력한 주인공
    public int BestChar
    {
        get;
        set;
    }

    // 랜덤 주인공 무기
    public int RandomCharWeapon
    {
        get;
        set;
    }

    // 가장강력한 주인공 무기
    public int BestCharWeapon
    {
        get;
        set;
    }

    // 현재 주인공
    public int CurrentChar
    {
        get;
        set;
    }

    public int HighStage
    {
        get;
        set;
    }

    public bool bUnLoad
    {
        get;
        set;
    }

    public bool bSupportedDevice
    {
        get;
        set;
    }

    /// <summary>
    /// The first value is how many seconds of unchecked idle time Update allows before destroying
    /// KakaoImage. The second is the running total toward that limit.
    /// </summary>
    float KakaoImageCleanIgnoreTime = 20;
    float KakaoImageCleanDelteTime = 0;

    public bool IsImageDownloadComplete()
    {
        // Every completeness check resets the idle counter, so a texture that is still being asked
        // about is never unloaded.
        KakaoImageCleanDelteTime = 0;
        if (PlayerInfo.eImageDownloadState.End == eImgDownState)
        {
            return true;
        }
        else if (PlayerInfo.eImageDownloadState.Download == eImgDownState)
        {
            return false;
        }
        else if (PlayerInfo.eImageDownloadState.Start == eImgDownState)
        {
            return false;
        }

        return false;
    }

    public void Update()
    {
        // The timer counts only while unloading is allowed and the download has ended. At 60
        // frames per second, roughly 1200 frames without a check pass the 20-second limit.
        if (bUnLoad == true && PlayerInfo.eImageDownloadState.End == eImgDownState)
        {
            KakaoImageCleanDelteTime += UnityEngine.Time.deltaTime;
            if (KakaoImageCleanDelteTime > KakaoImageCleanIgnoreTime)
            {
                // The texture is destroyed and the state is reset, so the next request starts a
                // fresh download.
                UnityEngine.Object.Destroy(KakaoImage);
                KakaoImage = null;
                eImgDownState = PlayerInfo.eImageDownloadState.Start;
                KakaoImageCleanDelteTime = 0;
                UnityEngine.Debug.Log("KakaoImage UnLoad");
            }
        }
    }
}
