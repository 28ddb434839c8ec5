// Stand-in for the StoreKit in-app purchase plugin: a product of the store's product list.
public class StoreKitProduct
{
}
