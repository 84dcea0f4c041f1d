// Stand-in for the Unibill billing service. Nobody pays here: a purchase fails, unless a test has set
// paysForTest itself. Handlers of objects from an ended scene (an earlier run) are not called.
using System;
using UnityEngine;

public enum UnibillState { SUCCESS, SUCCESS_WITH_ERRORS, CRITICAL_ERROR }

public class PurchasableItem
{
	public string Id;
}

public static class Unibiller
{
	public static bool paysForTest;

	public static event Action<UnibillState> onBillerReady;
	public static event Action<bool> onTransactionsRestored;
	public static event Action<PurchasableItem> onPurchaseComplete;
	public static event Action<PurchasableItem> onPurchaseCancelled;
	public static event Action<PurchasableItem> onPurchaseFailed;
	public static event Action<PurchasableItem> onPurchaseRefunded;

	static void Raise<T>(Action<T> handlers, T argument)
	{
		if (handlers == null) return;
		foreach (Action<T> handler in handlers.GetInvocationList())
			if (handler.Target is not UnityEngine.Object owner || owner != null) handler(argument);
	}

	public static void Initialise(object products) { Raise(onBillerReady, UnibillState.SUCCESS); }
	// Nothing was bought before, so there is nothing to restore.
	public static void restoreTransactions() { Raise(onTransactionsRestored, true); }
	public static PurchasableItem GetPurchasableItemById(string id) { return new PurchasableItem { Id = id }; }

	public static void initiatePurchase(PurchasableItem item, string developerPayload)
	{
		Debug.Log("Unibill: purchase of " + item.Id + (paysForTest ? " paid" : " not paid"));
		Raise(paysForTest ? onPurchaseComplete : onPurchaseFailed, item);
	}
}
