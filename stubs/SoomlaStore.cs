// Stand-in for the Soomla Store billing service, which is not rebuilt: the events that the store code
// subscribes to and the item types it names. It answers unpaid: only a caller's own call raises an event.
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
	public class PurchasableVirtualItem
	{
		public string ItemId;
	}

	public class VirtualGood : PurchasableVirtualItem
	{
	}

	public class EquippableVG : VirtualGood
	{
	}

	public class UpgradeVG : VirtualGood
	{
	}

	public class VirtualCurrency
	{
	}

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem> OnMarketRefund;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static Action<EquippableVG> OnGoodEquipped;
		public static Action<EquippableVG> OnGoodUnEquipped;
		public static Action<VirtualGood, UpgradeVG> OnGoodUpgrade;
		public static Action OnBillingSupported;
		public static Action OnBillingNotSupported;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted;
		public static Action<PurchasableVirtualItem> OnItemPurchaseStarted;
		public static Action<int> OnUnexpectedStoreError;
		public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
		public static Action<VirtualGood, int, int> OnGoodBalanceChanged;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
		public static Action OnRestoreTransactionsStarted;
		public static Action<bool> OnRestoreTransactionsFinished;
		public static Action OnSoomlaStoreInitialized;
		public static Action OnIabServiceStarted;
		public static Action OnIabServiceStopped;
	}
}
