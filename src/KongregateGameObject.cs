/*
 * Bridges the game to the Kongregate portal. Each portal event refreshes the user's guest status,
 * id, name and auth token, and asks whether the user owns any items. The ready event reports an
 * Initialized stat, requests the item list, starts the play stopwatch, and flags Update to create
 * the main scene's GameManager. Update also sends the stopwatch's total seconds as PlayTime
 * through the page's JavaScript every sixty seconds, and pausing the application stops the
 * stopwatch. Purchase keeps one callback and shop entry, which the portal's success or failure
 * handler later answers through DispatchPurchaseCallback.
 */
using System.Diagnostics;
using System.Collections.Generic;
using UnityEngine;

public class KongregateGameObject : MonoBehaviorSingleton<KongregateGameObject>
{
    public const string MAIN_SCENE = "MainScene";
    /// <summary>
    /// Seconds between PlayTime submissions, and also the value the countdown is reset to.
    /// </summary>
    private const float PLAY_TIME_SUBMIT_PERIOD = 60;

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
    private Dictionary<string, object> mTransactionsInVerification;
    private Stopwatch mPlayTimer;
    /// <summary>
    /// Set by Purchase and read by DispatchPurchaseCallback; only the latest purchase's callback
    /// and shop entry are kept, so a new Purchase replaces them.
    /// </summary>
    private KongregatePurchaseResultDelegate purchaseCallback;
    private ShopEntry purchaseShopEntry;
    private Dictionary<string, object> purchaseFields;
    /// <summary>
    /// Set by the ready event and cleared by the next Update, so the GameManager is created from
    /// Update rather than inside the event handler.
    /// </summary>
    private bool canLoadMainScene;
    private CounterTimer timer;

    /// <summary>
    /// Creates the stopwatch in a stopped state and the countdown at one full submit period.
    /// </summary>
    protected override void Initialize()
    {
        mPlayTimer = new Stopwatch();
        timer = new CounterTimer(PLAY_TIME_SUBMIT_PERIOD);
    }

    private void OnEnable()
    {
        KongregateAPI.Connect(HandleKongregateEvent);
    }

    /// <summary>
    /// The main scene's game starts once the portal is ready; the play time goes to the portal now and then.
    /// </summary>
    public void Update()
    {
        if (canLoadMainScene)
        {
            // Cleared first so that each ready event creates the main scene object once.
            canLoadMainScene = false;
            new GameObject(MAIN_SCENE).AddComponent<GameManager>();
        }
        timer.time -= Time.deltaTime;
        if (timer.time <= 0)
        {
            timer.time = PLAY_TIME_SUBMIT_PERIOD;
            // The total elapsed seconds, truncated, are sent each time, not the increase since the
            // last send; before the ready event starts the stopwatch, this is 0.
            Application.ExternalCall("kongregate.stats.submit", "PlayTime", (int)mPlayTimer.Elapsed.TotalSeconds);
        }
    }

    private void SubmitInitializedStat()
    {
        Application.ExternalCall("kongregate.stats.submit", "Initialized", 1);
    }

    public void Purchase(ShopEntry shopEntry, int serverTime, string context, KongregatePurchaseResultDelegate purchaseCallback)
    {
        this.purchaseCallback = purchaseCallback;
        purchaseShopEntry = shopEntry;
        // The portal buys by market id, taken from the market entry whose ShopId equals the shop
        // entry's Id.
        KongregateAPI.PurchaseItem(ShopMarketMasterList.Instance.GetEntries().Find(market => market.ShopId == shopEntry.Id).MarketId, OnPurchaseSuccessful, OnPurchaseFailed);
    }

    private void SetupPurchases()
    {
        KongregateAPI.RequestItemList(OnProductListReceived, OnProductListRequestFailed);
    }

    private void DispatchPurchaseCallback(bool ok, string token)
    {
        // Passes the shop entry stored by the last Purchase call; the token is non-null only on
        // success.
        purchaseCallback(ok, purchaseShopEntry, token);
    }

    public void OnApplicationPause(bool pausing)
    {
        if (pausing)
        {
            mPlayTimer.Stop();
        }
        else
        {
            mPlayTimer.Start();
        }
    }

    public void UpdateUserInventory()
    {
        // The answer arrives later through the callback, which sets mInventory to true when the
        // user has any item.
        KongregateAPI.RequestUserItemList(mUsername, items => mInventory = items.Count > 0);
    }

    /// <summary>
    /// The page's events: its API is ready, with the portal's user or its guest, or a guest signed in.
    /// </summary>
    public void HandleKongregateEvent(string eventName)
    {
        if (debug)
        {
            UnityEngine.Debug.Log("Kongregate event " + eventName);
        }
        // This runs on every event, not only ready; a guest counts as not authenticated.
        mGuest = KongregateAPI.IsGuest;
        mUserId = KongregateAPI.UserId;
        mUsername = KongregateAPI.Username;
        mAuthToken = KongregateAPI.GameAuthToken;
        mAuthenticated = !mGuest;
        UpdateUserInventory();
        // Only the ready event starts play time counting and lets Update create the main scene;
        // other events only refresh the user.
        if (eventName == KongregateAPI.READY_EVENT)
        {
            SubmitInitializedStat();
            SetupPurchases();
            mPlayTimer.Start();
            canLoadMainScene = true;
        }
    }

    private void OnProductListReceived(List<StoreKitProduct> allProducts)
    {
        // The product list itself is not kept; only purchase readiness is recorded.
        mPurchaseReady = true;
    }

    private void OnPurchaseSuccessful(StoreKitTransaction transaction)
    {
        mRecentPurchase = true;
        // Requests the inventory again, then answers the caller with the portal's transaction
        // identifier as the token.
        UpdateUserInventory();
        DispatchPurchaseCallback(true, transaction.transactionIdentifier);
    }

    private void OnProductListRequestFailed(string errorMsg)
    {
        mPurchaseReady = false;
        UnityEngine.Debug.LogWarning("Kongregate items: " + errorMsg);
    }

    private void OnPurchaseFailed(string errorMsg)
    {
        // The error text is dropped; the caller gets false and a null token.
        DispatchPurchaseCallback(false, null);
    }
}
