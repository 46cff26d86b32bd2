// Stand-in for the app store's in-app billing SDK: a purchase answers unpaid (cancelled) unless a test sets PayForTests; a paid one hands back a receipt in the next frame.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;

public class AppStoreReceipt
{
    public string ProductId;
    public string OrderId;
    public string Signature;
    public string OriginalJson;
}

public static class AppStore
{
    // Only a test's own call sets this; by default nobody pays.
    public static bool PayForTests;

    // Paid purchases not yet consumed.
    public static readonly List<AppStoreReceipt> Owned = new List<AppStoreReceipt>();

    static int orderCount;

    // done(receipt, null) when paid, done(null, reason) when not.
    public static void Purchase(string productId, Action<AppStoreReceipt, string> done)
    {
        Debug.Log("AppStore purchase " + productId);
        if (!PayForTests)
        {
            EngineHost.Post(() => done(null, "purchase cancelled: not paid"));
            return;
        }
        orderCount++;
        string orderId = "ORDER." + DateTime.UtcNow.ToString("yyyyMMddHHmmss") + "." + orderCount;
        string json = JsonConvert.SerializeObject(new Dictionary<string, object> {
            { "orderId", orderId }, { "productId", productId },
            { "purchaseTime", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() }, { "purchaseState", 0 } });
        AppStoreReceipt receipt = new AppStoreReceipt {
            ProductId = productId, OrderId = orderId, OriginalJson = json,
            Signature = Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(json))) };
        Owned.Add(receipt);
        EngineHost.Post(() => done(receipt, null));
    }

    public static void Consume(string orderId)
    {
        Debug.Log("AppStore consume " + orderId);
        Owned.RemoveAll(r => r.OrderId == orderId);
    }
}
