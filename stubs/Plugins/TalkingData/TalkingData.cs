// Stand-in for the TalkingData Game Analytics SDK (TalkingDataGA, TDGA*): every call is logged through UnityEngine.Debug.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// These calls only log here, whereas the SDK also sends them to its analytics service.
/// </summary>
public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId)
    {
        Debug.Log("TalkingDataGA.OnStart " + appId + " " + channelId);
    }

    /// <summary>
    /// Derived here from a hash of the machine and user names, so it stays the same on one machine;
    /// the SDK returns its own device identifier.
    /// </summary>
    public static string GetDeviceId()
    {
        byte[] hash = System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(System.Environment.MachineName + "/" + System.Environment.UserName));
        return System.Convert.ToHexString(hash).ToLowerInvariant();
    }

    public static void OnEvent(string actionId, Dictionary<string, object> parameters)
    {
        string text = "";
        if (parameters != null)
            foreach (var kv in parameters) text += " " + kv.Key + "=" + kv.Value;
        Debug.Log("TalkingDataGA.OnEvent " + actionId + text);
    }

    public static void onPayMany(string orderId, string itemId)
    {
        Debug.Log("TalkingDataGA.onPayMany " + orderId + " " + itemId);
    }
}

public static class TDGAAccount
{
    public static void SetAccount(string accountId)
    {
        Debug.Log("TDGAAccount.SetAccount " + accountId);
    }
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int number, double price)
    {
        Debug.Log("TDGAItem.OnPurchase " + item + " x" + number + " " + price);
    }

    public static void OnUse(string item, int number)
    {
        Debug.Log("TDGAItem.OnUse " + item + " x" + number);
    }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId)
    {
        Debug.Log("TDGAMission.OnBegin " + missionId);
    }

    public static void OnCompleted(string missionId)
    {
        Debug.Log("TDGAMission.OnCompleted " + missionId);
    }

    public static void OnFailed(string missionId, string cause)
    {
        Debug.Log("TDGAMission.OnFailed " + missionId + " " + cause);
    }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        Debug.Log("TDGAVirtualCurrency.OnChargeRequest " + orderId + " " + iapId + " " + currencyAmount + " " + currencyType + " " + virtualCurrencyAmount + " " + paymentType);
    }

    public static void OnReward(double virtualCurrencyAmount, string reason)
    {
        Debug.Log("TDGAVirtualCurrency.OnReward " + virtualCurrencyAmount + " " + reason);
    }
}
