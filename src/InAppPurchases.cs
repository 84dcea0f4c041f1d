/*
 * Runs in-app purchases through Unibiller's static API. Start initialises it with a null argument,
 * and the handlers attached in OnEnable react to readiness, restores and purchase outcomes. A
 * completed purchase is matched by id against four product ids. A match either credits coins to
 * the GameManager's player or turns on ad-free mode, and PlayerPrefs is then saved. The public
 * purchase methods only start a purchase; any reward is granted later, in the completion handler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InAppPurchases : MonoBehaviour {
	private const string SKU_PURCHASE_COIN_PKG_ONE = "com.prideto.norberio.coins.1500";
	private const string SKU_PURCHASE_COIN_PKG_TWO = "com.prideto.norberio.coins.4000";
	private const string SKU_PURCHASE_COIN_PKG_THREE = "com.prideto.norberio.coins.10000";
	private const string SKU_ADREMOVE = "com.prideto.hiddenobjects.adsfree";

	private static InAppPurchases instance;
	/// <summary>
	/// Found with FindObjectOfType on first use and cached. If no InAppPurchases exists in the
	/// scene, this returns null and searches again on the next call.
	/// </summary>
	public static InAppPurchases Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(InAppPurchases)) as InAppPurchases;
			}
			return instance;
		}
	}
	
	private static Dictionary<string, int> bp;
	
	void Start () {
		Unibiller.Initialise(null);
	}
	
	/// <summary>
	/// OnEnable runs before Start, so the six handlers are already attached when Initialise is
	/// called and can receive its ready event.
	/// </summary>
	private void OnEnable()
	{
		Unibiller.onBillerReady += OnBillerReady;
		Unibiller.onTransactionsRestored += OnTransactionsRestored;
		Unibiller.onPurchaseComplete += OnPurchaseComplete;
		Unibiller.onPurchaseCancelled += OnPurchaseCancelled;
		Unibiller.onPurchaseFailed += OnPurchaseFailed;
		Unibiller.onPurchaseRefunded += OnPurchaseRefunded;
	}

	private void OnDisable()
	{
	}
	
	private void OnBillerReady(UnibillState state)
	{
		// Both success states ask to restore transactions, and the outcome arrives through
		// OnTransactionsRestored. A critical error only logs.
		switch (state)
		{
		case UnibillState.SUCCESS:
			Debug.Log("Unibill Init SUCCESS");
			Unibiller.restoreTransactions();
			break;
		case UnibillState.SUCCESS_WITH_ERRORS:
			Debug.Log("Unibill Init SUCCESS with ERRORS");
			Unibiller.restoreTransactions();
			break;
		case UnibillState.CRITICAL_ERROR:
			Debug.Log("Unibill Init ERROR");
			break;
		}
	}

	private void OnTransactionsRestored(bool isRestored)
	{
		const bool success = true;
		if (isRestored == success)
		{
			Debug.Log("Unibill OnTransactionsRestored SUCCESS");
		}
		else
		{
			Debug.Log("Unibill OnTransactionsRestored FAILED");
		}
	}
	
	private void OnPurchaseComplete(PurchasableItem purchase)
	{
		Debug.Log("Unibill OnPurchaseComplete : " + purchase.Id);
		// The cases are const strings, so the switch compares the id exactly. An id matching no
		// case grants nothing but still reaches the Save call after the switch.
		switch (purchase.Id)
		{
			case SKU_PURCHASE_COIN_PKG_ONE :
				UniversalAnalytics.LogEvent(Constants.GA_CATEGORY_TYPE_INAPP, Constants.GA_ACTION_TYPE_INAPP_PURCHASE, "IAP Single Coins Package (1500) Purchased", 1);
				// The amount repeats the number at the end of the product id; package one adds
				// 1500. is_score_updated is set only after the score has changed.
				Singleton<GameManager>.Instance.player.UpdatePlayerScore(1500);
				Singleton<GameManager>.Instance.player.is_score_updated = true;
				break;
			case SKU_PURCHASE_COIN_PKG_TWO :
				UniversalAnalytics.LogEvent(Constants.GA_CATEGORY_TYPE_INAPP, Constants.GA_ACTION_TYPE_INAPP_PURCHASE, "IAP Double Coins Package (4000) Purchased", 1);
				Singleton<GameManager>.Instance.player.UpdatePlayerScore(4000);
				Singleton<GameManager>.Instance.player.is_score_updated = true;
				break;
			case SKU_PURCHASE_COIN_PKG_THREE :
				UniversalAnalytics.LogEvent(Constants.GA_CATEGORY_TYPE_INAPP, Constants.GA_ACTION_TYPE_INAPP_PURCHASE, "IAP Triple Coins Package (10000) Purchased", 1);
				Singleton<GameManager>.Instance.player.UpdatePlayerScore(10000);
				Singleton<GameManager>.Instance.player.is_score_updated = true;
				break;
			case SKU_ADREMOVE :
				// Ad-free state is written under two keys. One is AdsManager's own key via
				// SetAdsFreeModeEnabled, which is the key ShowGameStateAd reads. The other is the
				// product id itself, set to "true".
				AdsManager.SetAdsFreeModeEnabled();
				UniversalAnalytics.LogEvent(Constants.GA_CATEGORY_TYPE_INAPP, Constants.GA_ACTION_TYPE_INAPP_PURCHASE, "IAP_ADS_FREE_Purchased", 1);
				PlayerPrefs.SetString(SKU_ADREMOVE, "true");
				break;
		}
		PlayerPrefs.Save();
	}
	
	private void OnPurchaseCancelled(PurchasableItem purchase)
	{
		Debug.Log("Unibill OnPurchaseCancelled : " + purchase.Id);
	}

	private void OnPurchaseFailed(PurchasableItem purchase)
	{
		Debug.Log("Unibill OnPurchaseFailed : " + purchase.Id);
	}

	private void OnPurchaseRefunded(PurchasableItem purchase)
	{
		Debug.Log("Unibill OnPurchaseRefunded : " + purchase.Id);
	}

	/// <summary>
	/// Looks the item up by its product id and starts the purchase with an empty second argument.
	/// Coins are credited only when OnPurchaseComplete fires.
	/// </summary>
	public void purchaseCoinPkgOne()
	{
		Unibiller.initiatePurchase(Unibiller.GetPurchasableItemById(SKU_PURCHASE_COIN_PKG_ONE), string.Empty);
	}
	
	public void purchaseCoinPkgTwo()
	{
		Unibiller.initiatePurchase(Unibiller.GetPurchasableItemById(SKU_PURCHASE_COIN_PKG_TWO), string.Empty);
	}
	
	public void purchaseCoinPkgThree()
	{
		Unibiller.initiatePurchase(Unibiller.GetPurchasableItemById(SKU_PURCHASE_COIN_PKG_THREE), string.Empty);
	}

	public void RemoveAds() {
		Unibiller.initiatePurchase(Unibiller.GetPurchasableItemById(SKU_ADREMOVE), string.Empty);
		UniversalAnalytics.LogEvent(Constants.GA_CATEGORY_TYPE_INAPP, Constants.GA_ACTION_TYPE_INAPP_PURCHASE, "IAP_ADS_FREE_Purchased", 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
