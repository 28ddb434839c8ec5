/*
 * An in-app purchase interface with its callback delegates. Buy answers through success, error and
 * cancel callbacks, product queries answer through a product info callback, and restoring answers
 * through a done callback.
 */
using System.Collections.Generic;

public delegate void IBeLordInApRestorePurchasesDone ();
/// <summary>
/// Receives the bought product id, its receipt, and the quantity.
/// </summary>
public delegate void IBeLordInAppOnSuccess(string productId, string receipt, int quantity);
public delegate void IBeLordInAppOnError(string error);
public delegate void IBeLordInAppProductInfo(List<BeLordProductInfo> productInfo);
	
public interface IBeLordInApp
{
	void Init(string publicKey);
	void UnInit();
	bool CanMakePayments();
	void Buy(string id, int quantity, IBeLordInAppOnSuccess onSuccess, IBeLordInAppOnError onError, IBeLordInAppOnError onCancel);
	string[] GetAllTransactions();
	string[] GetAllTransactionsReceipts();
	void RestorePurchases(IBeLordInApRestorePurchasesDone cb);
	bool IsInAppPurchased(string id);
	void RequestProductData(string[] pids, IBeLordInAppProductInfo onProductInfo, IBeLordInAppOnError onError);
}
