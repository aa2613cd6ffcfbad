/*
 * Lazily created singleton that keeps the store's readiness and the outcomes of the latest
 * purchase and restore. Each result overwrites the one before, and callers poll the getters for
 * it. The tests raise StoreEvents only after obtaining this instance, then read its changed state.
 */
using UnityEngine;

namespace ElneRex.Store
{
	public class cFatStoreManager
	{
		public enum eCurrencyIconSizes
		{
			CURRENCY_ICON_SMALL,
			CURRENCY_ICON_MEDIUM,
			CURRENCY_ICON_LARGE
		}

		private static cFatStoreManager m_Instance = null;
		private StoreEventHandler m_StoreEventHandler;
		private bool m_SoomlaInitialised = false;
		private bool m_PurchaseSuccess = false;
		/// <summary>
		/// Starts empty, and a result passed with an empty id stores empty again.
		/// </summary>
		private string m_PurchaseItemId = string.Empty;
		private bool m_RestoreSuccess = false;

		public static cFatStoreManager GetInstance()
		{
			if(m_Instance == null)
			{
				m_Instance = new cFatStoreManager();
			}
			return m_Instance;
		}

		private cFatStoreManager()
		{
			// Created once with the manager, so another handler appears only if the instance is
			// rebuilt.
			m_StoreEventHandler = new StoreEventHandler();
		}

		public void SoomlaHasBeenInitialised()
		{
			m_SoomlaInitialised = true;
		}

		public bool IsSoomlaInitialised()
		{
			return m_SoomlaInitialised;
		}

		public void ProcessPurchase(bool success, string itemId)
		{
			Debug.Log("Purchase complete - success: " + success + " item: " + itemId);
			m_PurchaseSuccess = success;
			m_PurchaseItemId = itemId;
		}

		public bool GetPurchaseSuccess()
		{
			return m_PurchaseSuccess;
		}

		public string GetPurchaseItemId()
		{
			return m_PurchaseItemId;
		}

		public void RestorePurchasesComplete(bool success)
		{
			Debug.Log("Restore purchases complete - success: " + success);
			m_RestoreSuccess = success;
		}

		public bool GetRestoreSuccess()
		{
			return m_RestoreSuccess;
		}
	}
}
