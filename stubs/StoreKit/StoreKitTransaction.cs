// Stand-in for the StoreKit in-app purchase plugin: a completed purchase.
public class StoreKitTransaction
{
    public string transactionIdentifier;
}
