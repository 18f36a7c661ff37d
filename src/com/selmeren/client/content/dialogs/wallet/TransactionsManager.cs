using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook.MiniJSON;
using System.Text;
using System;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.data;
using com.selmeren.util;
using Plugins.AmazonIAPAndroid;
using Logger = com.selmeren.util.Logger;
#if SAMSUNG
using SamsungBilling;
#endif


namespace com.selmeren.client.content.dialogs.wallet
{
public static class TransactionsManager
{
    private static readonly Dictionary<string, GoogleSkuInfo> knownProducts = new Dictionary<string, GoogleSkuInfo>();
    private static readonly Dictionary<string, AmazonSDKAPI.Product> amazonKnowProdyProducts = new Dictionary<string, AmazonSDKAPI.Product>();
#if SAMSUNG
    private static readonly Dictionary<string, SamsungProduct> samsungKnowProdyProducts = new Dictionary<string, SamsungProduct>();
#endif

    private static Dictionary<string, Transaction> transactionQueue = new Dictionary<string, Transaction>();

    public class Transaction
    {
        public string productID;
        public string currency;
        public string dataSignature;
        public string originalJson;
        public int amount;

        public static Transaction FromJson(string json)
        {
            Logger.debug(new[] { "Parsing transaction from json : " + json });
            Dictionary<string, object> data = Json.Deserialize(json) as Dictionary<string, object>;

            Transaction t = new Transaction();
            if (data != null)
            {
                if (data.ContainsKey("productID"))
                {
                    t.productID = data["productID"].ToString();
                }
                if (data.ContainsKey("currency"))
                {
                    t.currency = data["currency"].ToString();
                }
                if (data.ContainsKey("dataSignature"))
                {
                    t.dataSignature = data["dataSignature"].ToString();

                }
                if (data.ContainsKey("originalJson"))
                {
                    t.originalJson = data["originalJson"].ToString();
                }
                if (data.ContainsKey("amount"))
                {
                    t.amount = int.Parse(data["amount"].ToString());
                }
            }

            return t;
        }

        public string ToJson()
        {

            Hashtable _dic = new Hashtable();

            _dic.Add("productID", this.productID);
            _dic.Add("currency", this.currency);
            _dic.Add("dataSignature", this.dataSignature);
            _dic.Add("originalJson", this.originalJson);
            _dic.Add("amount", this.amount);

            string data = Json.Serialize(_dic);

            return data;
        }
    }

    public static void UpdateProductList(List<GoogleSkuInfo> skus)
    {
        foreach (GoogleSkuInfo sku in skus)
        {
            if (!knownProducts.ContainsKey(sku.productId))
                knownProducts.Add(sku.productId, sku);
        }
    }


    public static void UpdateProductList(List<AmazonSDKAPI.Product> products)
    {
        foreach (AmazonSDKAPI.Product sku in products)
        {
            if (!amazonKnowProdyProducts.ContainsKey(sku.Sku))
                amazonKnowProdyProducts.Add(sku.Sku, sku);
        }
    }
    
    #if SAMSUNG
    public static void UpdateProductList(List<SamsungProduct> products)
    {
        foreach (SamsungProduct sku in products)
        {
            if (!samsungKnowProdyProducts.ContainsKey(sku.mItemId))
            {
                Log("UpdateProductList : add new product: " + sku.mItemId);
                samsungKnowProdyProducts.Add(sku.mItemId, sku);
            }
        }
    }
    #endif
    

    public static Dictionary<string, GoogleSkuInfo> GetProducts()
    {
        return knownProducts;
    }

    public static Dictionary<string, AmazonSDKAPI.Product> GetAmazonProducts()
    {
        return amazonKnowProdyProducts;
    }

    private static string transactionIDs = string.Empty;

    private static void Log(string msg)
    {
        Debug.LogWarning("BILLING " + msg);
    }

    public static void purchaseSuccessfulEvent(GooglePurchase purchase)
    {

        Transaction transaction = new Transaction();

        transaction.originalJson = purchase.originalJson;
        transaction.dataSignature = purchase.signature;
        transaction.productID = purchase.productId;
        if (knownProducts.ContainsKey(purchase.productId))
        {
            int val = (int)knownProducts[purchase.productId].priceAmountMicros;
            float value = val / 10000;
            transaction.amount = (int)value;             //x 100
            transaction.currency = knownProducts[purchase.productId].priceCurrencyCode;
        }
        else
        {
            Logger.error("GoogleIAP knownproduct = null!");
            transaction.amount = 0;
            transaction.currency = "EUR";
        }

        AddTransactionInQueue(transaction);

        handleTransaction(transaction);
    }
    
    public static void AmazonPurchaseSuccessful(SuccessfulPurchaseUnityResponce responce, string localPrice)
    {
        CAmazonInAppPurchase msg =  new CAmazonInAppPurchase(responce.userData.UserId, responce.token, responce.receiptId, responce.isSandBox, responce.userData.Marketplace, localPrice);

        Env.GetClient().addMsg(msg);
        
        string data =   string.Format("CAmazonInApp send to server user id {0}   token {1} \n recieptID {2} \n is SandBox :{3} localPrice:{4}",
            msg.amazonUserId,
            msg.token,
            msg.receiptId,
            msg.sandbox ,
            localPrice);
            
        Env.GetClient().addMsg(new CMobilePaymentDebugData(data));
    }

    #if SAMSUNG
    public static void SamsungPurchaseSuccessful(SamsungProductPurchaseInfo responce, string localPrice)
    {
        CSamsungInAppPurchace msg = new CSamsungInAppPurchace(responce.mCurrencyUnit, responce.mPaymentId, responce.mItemPrice, responce.mCurrencyCode, responce.mVerifyUrl, responce.mPurchaseDate, responce.mPurchaseId, responce.mItemId, false);

        Env.GetClient().addMsg(msg);
        
        string data =   string.Format("CSamsungInAppPurchace send to server mPaymentId {0}   mPurchaseId {1} \n mItemPrice {2} \n is SandBox :{3} mCurrencyUnit:{4}",
            msg.mPaymentId,
            msg.mPurchaseId,
            msg.mItemPrice,
            msg.sandbox ,
            msg.mCurrencyUnit);
            
        Env.GetClient().addMsg(new CMobilePaymentDebugData(data));
    }
    #endif
    public static void handleTransactionQueue()
    {
        LoadTransactionQueue();
        Logger.debug(new[] { "TransactionQueueHandled trCount:" + transactionQueue.Count });

        foreach (var transaction in transactionQueue.Values)
        {
            handleTransaction(transaction);
        }
        
        Env.GetClient().addMsg(new CMobilePaymentDebugData("handleTransactionQueue queueLength:" + transactionQueue.Count));
    }

    static void handleTransaction(Transaction transaction)
    {
        Logger.debug(new[] { "TransactionHadled pID:" + transaction.productID });
        CAndroidInAppPurchase msg = new CAndroidInAppPurchase(transaction.dataSignature, transaction.originalJson, transaction.currency, transaction.amount, false);

        Env.GetClient().addMsg(msg);

        Env.GetClient().addMsg(new CMobilePaymentDebugData(transaction.dataSignature, "CAndroidInAppPurchase sent to server msgData::" + msg.toString(new StringBuilder())));

    }

    public static bool IsValidTransaction(string transactionId)
    {
        return false;
    }

    public static void TransactionComplete(string transactionId)
    {
        Env.GetClient().addMsg(new CMobilePaymentDebugData(transactionId, "Transaction complete"));
        Logger.debug(new[] { "Transaction complete" });
        RemoveTransactionFromQueue(transactionId);
    }

    private static void AddTransactionInQueue(Transaction transaction)
    {
        Env.GetClient().addMsg(new CMobilePaymentDebugData(transaction.dataSignature, "AddTransactionInQueue"));
        transactionQueue.Add(transaction.dataSignature, transaction);
        SaveTransaction(transaction);
    }

    private static void RemoveTransactionFromQueue(string transactionId)
    {
        Env.GetClient().addMsg(new CMobilePaymentDebugData(transactionId, "RemoveTransactionFromQueue"));
        transactionQueue.Remove(transactionId);
        RemoveTransaction(transactionId);
    }

    private static void SaveTransaction(Transaction transaction)
    {
        PlayerPrefs.SetString("SK_TRANSACTION" + transaction.dataSignature + Env.GetMe().getId(), transaction.ToJson());
        SaveTransactionIDs();
    }

    private static void RemoveTransaction(string transactionId)
    {
        PlayerPrefs.DeleteKey("SK_TRANSACTION" + transactionId+ Env.GetMe().getId());
        SaveTransactionIDs();
    }

    private static void SaveTransactionIDs()
    {
        Logger.debug(new[] { "[Transactions manager]: SaveTransactionIDs" });

        transactionIDs = string.Empty;

        if (transactionQueue.Count > 0)
        {
            foreach (string key in transactionQueue.Keys)
            {
                transactionIDs += key + ",";
            }
            transactionIDs = transactionIDs.Remove(transactionIDs.Length - 1);
        }


        Logger.debug(new[] { "[Transactions manager]: IDs key - SK_TRANSACTION_IDs" + Env.GetMe().getId() });
        Logger.debug(new[] { "[Transactions manager]: IDs - " + transactionIDs });

        PlayerPrefs.SetString("SK_TRANSACTION_IDs"+ Env.GetMe().getId(), transactionIDs);

    }

    private static void LoadTransactionQueue()
    {
        
        Env.GetClient().addMsg(new CMobilePaymentDebugData("LoadTransactionQueue"));
        transactionQueue.Clear();
        Logger.debug(new[] { "[Transactions manager]: LoadTransactionQueue" });
        Logger.debug(new[] { "[Transactions manager]: IDs key - SK_TRANSACTION_IDs" +Env.GetMe().getId() });

        transactionIDs = PlayerPrefs.GetString("SK_TRANSACTION_IDs"+ Env.GetMe().getId());

        if (!string.IsNullOrEmpty(transactionIDs))
        {
            Logger.debug(new[] { "transactionIds : " + transactionIDs });

            transactionQueue = new Dictionary<string, Transaction>();

            string[] ids = transactionIDs.Split(',');

            foreach (string id in ids)
            {
                if (!string.IsNullOrEmpty(id))
                {
                    transactionQueue.Add(id, Transaction.FromJson(PlayerPrefs.GetString("SK_TRANSACTION" + id + Env.GetMe().getId())));
                }
            }
        }
    }
}
}
