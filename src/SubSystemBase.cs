using System;
using UnityEngine;

public static class GameVersions
{
    // RecvVer 가 float 로 비교하므로 "주.부" 형식
    public const string ClientVersion = "1.0";

    public static string GetClientVersion()
    {
        return ClientVersion;
    }
}

// 플랫폼별 기능 (AOSSubSystem 이 안드로이드 구현)
public class SubSystemBase
{
    public virtual void Init()
    {
    }

    public virtual void Update()
    {
    }

    // 푸시 서비스가 없는 기본 플랫폼
    public virtual string GetPushToken()
    {
        // An empty string means this platform has no push token.
        return string.Empty;
    }

    // 기기 주소가 없으면 설치마다 하나 만들어 둔다
    public virtual string GetMacAddress()
    {
        if (GameDataSerializeManager.HasKeyUserID("MacAddress") == false)
        {
            // The value is the first 12 hex digits of a new GUID, in upper case. It is stored
            // under the user ID key, so later calls return the same value.
            string macAddress = Guid.NewGuid().ToString("N").Substring(0, 12).ToUpper();
            GameDataSerializeManager.SetStringUserID("MacAddress", macAddress);
            return macAddress;
        }

        return GameDataSerializeManager.GetStringUserID("MacAddress", string.Empty);
    }

    public virtual void LaunchCyronexApp(string urlString)
    {
        Application.OpenURL(urlString);
    }
}
