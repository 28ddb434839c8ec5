// Stand-in for the Kongregate page's JavaScript API, its purchases only: there is no portal here, so a
// purchase is answered unpaid unless a test sets Pays.
using System;

public static class KongregateAPI
{
    public static bool Pays;
    private static int purchases;

    public static void PurchaseItem(string itemId, Action<StoreKitTransaction> onSuccess, Action<string> onFailure)
    {
        if (!Pays)
        {
            onFailure("unpaid");
            return;
        }
        StoreKitTransaction transaction = new StoreKitTransaction();
        transaction.transactionIdentifier = "kongregate-" + ++purchases;
        onSuccess(transaction);
    }
}
