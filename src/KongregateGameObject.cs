using System.Diagnostics;
using System.Collections.Generic;

/// <summary>
/// Single scene object that handles the web game portal login, play time, stats and purchases.
/// </summary>
public class KongregateGameObject : MonoBehaviorSingleton<KongregateGameObject>
{
    /// <summary>
    /// Scene name that is loaded once the portal is ready.
    /// </summary>
    public const string MAIN_SCENE = "MainScene";

    public KongregateEnvironment environment;
    public bool debug;
    private string mAuthToken;
    private long mUserId;
    private string mUsername;
    private bool mHasKongPlus;
    private bool mGuest;
    private bool mRecentPurchase;
    private bool mPurchaseReady;
    private bool mInventory;
    private bool mKongregateWindowOpen;
    private bool mAuthenticated;
    /// <summary>
    /// Transactions waiting for confirmation, by key.
    /// </summary>
    private Dictionary<string, object> mTransactionsInVerification;
    /// <summary>
    /// Measures play time to report to the portal.
    /// </summary>
    private Stopwatch mPlayTimer;
    /// <summary>
    /// The callback, shop entry and fields of the purchase in progress; only one purchase is
    /// tracked at a time.
    /// </summary>
    private KongregatePurchaseResultDelegate purchaseCallback;
    private ShopEntry purchaseShopEntry;
    private Dictionary<string, object> purchaseFields;
    private bool canLoadMainScene;
    private CounterTimer timer;

    protected override void Initialize()
    {
    }

    private void OnEnable()
    {
    }

    public void Update()
    {
    }

    private void SubmitInitializedStat()
    {
    }

    /// <summary>
    /// Result is delivered later through purchaseCallback, not by return.
    /// </summary>
    public void Purchase(ShopEntry shopEntry, int serverTime, string context, KongregatePurchaseResultDelegate purchaseCallback)
    {
        this.purchaseCallback = purchaseCallback;
        purchaseShopEntry = shopEntry;
        KongregateAPI.PurchaseItem(ShopMarketMasterList.Instance.GetEntries().Find(market => market.ShopId == shopEntry.Id).MarketId, OnPurchaseSuccessful, OnPurchaseFailed);
    }

    private void SetupPurchases()
    {
    }

    /// <summary>
    /// Passes the outcome and token to the stored purchase callback.
    /// </summary>
    private void DispatchPurchaseCallback(bool ok, string token)
    {
        purchaseCallback(ok, purchaseShopEntry, token);
    }

    /// <summary>
    /// Unity calls this when the app is paused or resumed.
    /// </summary>
    public void OnApplicationPause(bool pausing)
    {
    }

    public void UpdateUserInventory()
    {
    }

    public void HandleKongregateEvent(string eventName)
    {
    }

    private void OnProductListReceived(List<StoreKitProduct> allProducts)
    {
    }

    private void OnPurchaseSuccessful(StoreKitTransaction transaction)
    {
        DispatchPurchaseCallback(true, transaction.transactionIdentifier);
    }

    private void OnProductListRequestFailed(string errorMsg)
    {
    }

    private void OnPurchaseFailed(string errorMsg)
    {
        DispatchPurchaseCallback(false, null);
    }
}
