// Stand-in for the Kongregate page's JavaScript API: there is no portal here, so the page has no user signed
// in (it is its guest's), the portal lists no items for the game, and a purchase is answered unpaid unless a
// test sets Pays. The user's inventory holds the items bought paid, and the portal confirms only their tokens.
using System;
using System.Collections.Generic;

public static class KongregateAPI
{
    public const string READY_EVENT = "ready";

    public static bool Pays;
    private static readonly List<string> paidTokens = new List<string>();
    private static readonly List<string> inventory = new List<string>();

    public static bool IsGuest { get { return true; } }
    public static long UserId { get { return 0; } }
    public static string Username { get { return "Guest"; } }
    public static string GameAuthToken { get { return ""; } }

    // The page's API is loaded at once; the page's events go to onEvent by name.
    public static void Connect(Action<string> onEvent)
    {
        onEvent(READY_EVENT);
    }

    public static void RequestItemList(Action<List<StoreKitProduct>> onSuccess, Action<string> onFailure)
    {
        onSuccess(new List<StoreKitProduct>());
    }

    public static void RequestUserItemList(string username, Action<List<string>> onSuccess)
    {
        onSuccess(new List<string>(inventory));
    }

    public static void PurchaseItem(string itemId, Action<StoreKitTransaction> onSuccess, Action<string> onFailure)
    {
        if (!Pays)
        {
            onFailure("unpaid");
            return;
        }
        StoreKitTransaction transaction = new StoreKitTransaction();
        transaction.transactionIdentifier = "kongregate-" + (paidTokens.Count + 1);
        paidTokens.Add(transaction.transactionIdentifier);
        inventory.Add(itemId);
        onSuccess(transaction);
    }

    public static bool IsPaid(string token)
    {
        return paidTokens.Contains(token);
    }
}
