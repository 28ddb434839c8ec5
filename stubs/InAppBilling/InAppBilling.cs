// Stand-in for the platforms' in-app billing (StoreKit, Google Play billing) behind the game's
// IBeLordInApp: there is no store here, so a purchase is cancelled (unpaid) unless a test sets Pays; paid
// purchases stay as the store's transactions, and the store confirms only the receipts it gave for them.
// Built into the game, as it implements the game's interface.
using System.Collections.Generic;

public class InAppBilling : IBeLordInApp
{
    public static bool Pays;
    private List<string> products = new List<string>();
    private List<string> receipts = new List<string>();
    private static readonly List<string> paid = new List<string>();

    public void Init(string publicKey) {}
    public void UnInit() {}
    public bool CanMakePayments() { return true; }

    public void Buy(string id, int quantity, IBeLordInAppOnSuccess onSuccess, IBeLordInAppOnError onError, IBeLordInAppOnError onCancel)
    {
        if (!Pays)
        {
            onCancel("unpaid");
            return;
        }
        products.Add(id);
        receipts.Add("receipt-" + paid.Count);
        paid.Add(receipts[receipts.Count - 1]);
        onSuccess(id, receipts[receipts.Count - 1], quantity);
    }

    public string[] GetAllTransactions() { return products.ToArray(); }
    public string[] GetAllTransactionsReceipts() { return receipts.ToArray(); }
    public void RestorePurchases(IBeLordInApRestorePurchasesDone cb) { cb(); }
    public bool IsInAppPurchased(string id) { return products.Contains(id); }
    public static bool IsPaid(string receipt) { return paid.Contains(receipt); }
    public void RequestProductData(string[] pids, IBeLordInAppProductInfo onProductInfo, IBeLordInAppOnError onError) { onError("no store"); }
}
