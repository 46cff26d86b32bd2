/*
 * Drives store purchases. Products priced in an item other than ID 3004 go straight to the server;
 * the rest go through AppStore, whose receipt is kept in PaidList and sent to the server.
 * ConsumeProduct consumes and drops a receipt once the server confirms it, and SendErrorPurchse
 * resends any receipts still held. The singleton lives on its own object, which survives scene
 * loads.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameBillingManager : MonoBehaviour
{
    class PaidProduct
    {
        public int StoreID;
        public string FriendID;
        public AppStoreReceipt Receipt;
    }

    // 결제는 되었지만 서버에서 아직 지급 확인(ConsumeProduct)을 받지 못한 상품
    List<PaidProduct> PaidList = new List<PaidProduct>();

    static GameBillingManager _instance = null;
    public static GameBillingManager Get
    {
        get
        {
            if (null == _instance)
            {
                GameObject obj = new GameObject("GameBillingManager");
                _instance = obj.AddComponent<GameBillingManager>();
                DontDestroyOnLoad(obj);
            }
            return _instance;
        }
    }

    public void PurchaseProduct(int storeID)
    {
        PurchaseProduct(storeID, string.Empty);
    }

    public void PurchaseProduct(int storeID, string friendID)
    {
        DBC_Store_List storeData = DBC_Store_List.GetById(storeID);
        if (null == storeData)
        {
            Debug.Log("PurchaseProduct : no store data " + storeID);
            OnPurchaseFail();
            return;
        }

        // 아이템(수정)으로 사는 상품은 앱 스토어를 거치지 않고 탭에 따라 바로 서버로
        DBC_Item priceItem = DBC_Item.GetById(storeData.Price_Type);
        // Any price item except ID 3004 is spent in-game; a null item or ID 3004 falls through to
        // the app store.
        if (null != priceItem && priceItem.ID != 3004)
        {
            // Lacking the item shows a message and returns without calling OnPurchaseFail.
            if (Global.IsBuyItem(priceItem, (int)storeData.Price) == false)
            {
                Global.ItemLackMessageBox(priceItem);
                return;
            }
            if ((Type_StoreTab)storeData.Tab == Type_StoreTab.Heart)
                GameNetSendWrapperManager.Get.SendBuyHeart(storeID);
            else
                GameNetSendWrapperManager.Get.SendBuyGold(storeID);
            return;
        }

        AppStore.Purchase(storeData.ProductID, delegate(AppStoreReceipt receipt, string error)
        {
            // A null receipt is the failure signal; the error text is only logged.
            if (null == receipt)
            {
                Debug.Log("PurchaseProduct fail [" + storeData.ProductID + "] " + error);
                OnPurchaseFail();
                return;
            }

            PaidProduct paid = new PaidProduct { StoreID = storeID, FriendID = friendID, Receipt = receipt };
            // Kept before sending, so a failed send can be retried by SendErrorPurchse.
            PaidList.Add(paid);
            SendPurchase(paid);
        });
    }

    void SendPurchase(PaidProduct paid)
    {
        DBC_Store_List storeData = DBC_Store_List.GetById(paid.StoreID);
        GameNetSendWrapperManager.Get.SendBuyCrystal(paid.StoreID, storeData.Price, paid.Receipt.Signature, paid.Receipt.OriginalJson,
            false, string.Empty, paid.FriendID, string.Empty, string.Empty);
    }

    void OnPurchaseFail()
    {
        WaitNetworkManager.Get.Hide();
        NetRevcFailManager.Get.ResultBuyStore(null);
    }

    // 서버에서 지급이 끝난 상품을 스토어에서 소모 처리
    public void ConsumeProduct(int storeID)
    {
        // With several receipts for one store ID, the earliest one added is consumed first.
        PaidProduct paid = PaidList.Find(p => p.StoreID == storeID);
        if (null == paid)
        {
            return;
        }
        AppStore.Consume(paid.Receipt.OrderId);
        PaidList.Remove(paid);
    }

    // 결제 후 서버 전송에 실패해 남아 있는 상품을 다시 보낸다
    public void SendErrorPurchse()
    {
        // Iterates a copy, so PaidList may change while resending without breaking the loop.
        foreach (PaidProduct paid in PaidList.ToArray())
        {
            SendPurchase(paid);
        }
    }
}
