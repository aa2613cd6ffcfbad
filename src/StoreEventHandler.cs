/*
 * Connects Soomla store and profile events to the game's singleton managers. Constructing an
 * instance subscribes every handler below to the static StoreEvents and ProfileEvents. No
 * unsubscription exists here, so each further instance adds another full set of handlers, and
 * every event then runs once per instance. Purchase outcomes all go to
 * cFatStoreManager.ProcessPurchase: true with the item id for completed purchases and upgrades,
 * false with an empty id for cancellations, missing billing and most errors. Inventory changes ask
 * cSocialPlayerManager for a database upload, and login and logout events reach cFacebookManager
 * only for the Facebook provider.
 */
using UnityEngine;
using System.Collections.Generic;
using ElneRex.FFSocial;
using Soomla;
using Soomla.Store;
using Soomla.Profile;

namespace ElneRex.Store
{
	public class StoreEventHandler {
		/// <summary>
		/// A subscription only catches events raised after it is added, so an initialisation event
		/// fired before this constructor runs never reaches onSoomlaStoreInitialized or
		/// onProfileInitComplete.
		/// </summary>
		public StoreEventHandler()
		{
			StoreEvents.OnMarketPurchase += onMarketPurchase;
			StoreEvents.OnMarketRefund += onMarketRefund;
			StoreEvents.OnItemPurchased += onItemPurchased;
			StoreEvents.OnGoodEquipped += onGoodEquipped;
			StoreEvents.OnGoodUnEquipped += onGoodUnequipped;
			StoreEvents.OnGoodUpgrade += onGoodUpgrade;
			StoreEvents.OnBillingSupported += onBillingSupported;
			StoreEvents.OnBillingNotSupported += onBillingNotSupported;
			StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
			StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;
			StoreEvents.OnUnexpectedStoreError += onUnexpectedStoreError;
			StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
			StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
			StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
			StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
			StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
			StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
			StoreEvents.OnIabServiceStarted += onIabServiceStarted;
			StoreEvents.OnIabServiceStopped += onIabServiceStopped;
			
			ProfileEvents.OnSoomlaProfileInitialized += onProfileInitComplete;
			ProfileEvents.OnLoginFinished += onLoginSuccess;
			ProfileEvents.OnLoginCancelled += onLoginCancelled;
			ProfileEvents.OnLoginFailed += onLoginFailed;
			ProfileEvents.OnLogoutFinished += onLogoutSuccess;
			ProfileEvents.OnLogoutFailed += onLogoutFailed;
			ProfileEvents.OnSocialActionStarted += onSocialActionStarted;
			ProfileEvents.OnSocialActionFinished += onSocialActionFinished;
			ProfileEvents.OnSocialActionFailed += onSocialActionFailed;
			ProfileEvents.OnSocialActionCancelled += onSocialActionCancelled;
		}

		// StoreEvents Callbacks

		public void onMarketPurchase(PurchasableVirtualItem pvi, string purchaseToken, Dictionary<string, string> dict) 
		{
			// Reports success keyed by the item's id; unlike onItemPurchased, no database upload
			// is requested here.
			cFatStoreManager.GetInstance().ProcessPurchase(true, pvi.ItemId);
		}

		public void onMarketRefund(PurchasableVirtualItem pvi) 
		{
			
		}

		public void onItemPurchased(PurchasableVirtualItem pvi, string payload)
		{
			// Reports the purchase first, then requests an upload so the changed inventory is
			// stored.
			cFatStoreManager.GetInstance().ProcessPurchase(true, pvi.ItemId);
			cSocialPlayerManager.GetInstance().RequestDatabaseUpload();
		}

		public void onGoodEquipped(EquippableVG good) 
		{
			// Equipping and unequipping touch no purchase state and only trigger an upload.
			cSocialPlayerManager.GetInstance().RequestDatabaseUpload();
		}

		public void onGoodUnequipped(EquippableVG good) 
		{
			cSocialPlayerManager.GetInstance().RequestDatabaseUpload();
		}

		public void onGoodUpgrade(VirtualGood good, UpgradeVG currentUpgrade) 
		{
			// The upgrade is reported as a successful purchase of the upgraded good's id, not of
			// the UpgradeVG passed in.
			cFatStoreManager.GetInstance().ProcessPurchase(true, good.ItemId);
			cSocialPlayerManager.GetInstance().RequestDatabaseUpload();
		}
					  
		public void onBillingSupported() 
		{
		
		}

		public void onBillingNotSupported() 
		{
			//For some reason we don't have billing support
			cFatStoreManager.GetInstance().ProcessPurchase(false, string.Empty);
		}

		public void onMarketPurchaseStarted(PurchasableVirtualItem pvi) 
		{
			//Purchase Started
		}

		public void onItemPurchaseStarted(PurchasableVirtualItem pvi) 
		{
		
		}

		public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi) 
		{	
			//Purchase or restore cancelled
			cFatStoreManager.GetInstance().ProcessPurchase(false, string.Empty);
		}

		public void onUnexpectedStoreError(int errorCode) 
		{
			//Purchase or restore hit an error
			switch (errorCode) {
				case 0:
				default:
					Debug.Log("Unexpected Store Error - general error. No further info");
					// Skips the alert when a native message is already on screen, so alerts don't
					// stack. ProcessPurchase(false) below still runs either way.
					if(!FatApp.GetInstance().IsShowingNativeMessage())
					{
						string title =  "Error";
						string desc =  "An error occured when trying to purchase.";
						string ok = "OK";
						
						// Title and button terms are the same in every branch; only the
						// description key changes per case.
						I2.Loc.LocalizationManager.TryGetTermTranslation("SYS_ERR_01", out title);
						I2.Loc.LocalizationManager.TryGetTermTranslation("SYS_PUR_ERR_01", out desc);
						I2.Loc.LocalizationManager.TryGetTermTranslation("SYS_OK_01", out ok);

						// Every error branch uses NATIVE_MESSAGE_NO_CONNECTION_FOR_PURCHASE as the
						// message type, including the verification failure.
						FatApp.GetInstance().ShowNativeAlert(FatApp.eNativeMessageType.NATIVE_MESSAGE_NO_CONNECTION_FOR_PURCHASE, title, desc, ok);
					}
					cFatStoreManager.GetInstance().ProcessPurchase(false, string.Empty);
					break;
				case 1:
					Debug.Log("Unexpected Store Error - verification timeout");

					// A verification timeout shows no alert and is passed on as success with no
					// id. For example, error code 1 leads to ProcessPurchase(true, "").
					cFatStoreManager.GetInstance().ProcessPurchase(true, string.Empty);
					break;
				case 2:
					Debug.Log("Unexpected Store Error - verification error");

					if(!FatApp.GetInstance().IsShowingNativeMessage())
					{
						string title =  "Error";
						string desc =  "Purchase verification failed.";
						string ok = "OK";
						
						I2.Loc.LocalizationManager.TryGetTermTranslation("SYS_ERR_01", out title);
						I2.Loc.LocalizationManager.TryGetTermTranslation("SYS_PUR_ERR_02", out desc);
						I2.Loc.LocalizationManager.TryGetTermTranslation("SYS_OK_01", out ok);

						FatApp.GetInstance().ShowNativeAlert(FatApp.eNativeMessageType.NATIVE_MESSAGE_NO_CONNECTION_FOR_PURCHASE, title, desc, ok);
					}
					cFatStoreManager.GetInstance().ProcessPurchase(false, string.Empty);
					break;
				case 3:
					Debug.Log("Unexpected Store Error - purchase failure");

					if(!FatApp.GetInstance().IsShowingNativeMessage())
					{
						string title =  "Error";
						string desc =  "An error occured when trying to purchase. Please check your internet connection and iTunes settings";
						string ok = "OK";
						
						I2.Loc.LocalizationManager.TryGetTermTranslation("SYS_ERR_01", out title);
						I2.Loc.LocalizationManager.TryGetTermTranslation("SYS_PUR_ERR_03", out desc);
						I2.Loc.LocalizationManager.TryGetTermTranslation("SYS_OK_01", out ok);

						FatApp.GetInstance().ShowNativeAlert(FatApp.eNativeMessageType.NATIVE_MESSAGE_NO_CONNECTION_FOR_PURCHASE, title, desc, ok);
					}
					cFatStoreManager.GetInstance().ProcessPurchase(false, string.Empty);
					break;
			}
		}

		public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded) 
		{
		
		}

		public void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded) 
		{
		    // Any change in a good's balance requests an upload, while currency balance changes
		    // above do not.
		    cSocialPlayerManager.GetInstance().RequestDatabaseUpload();
		}

		public void onRestoreTransactionsStarted() 
		{
		
		}

		public void onRestoreTransactionsFinished(bool success) 
		{
			// Passes the restore result straight through, for both success and failure.
			cFatStoreManager.GetInstance().RestorePurchasesComplete(success);
		}

		public void onSoomlaStoreInitialized() 
		{
			// Tells the store manager that Soomla is ready.
			cFatStoreManager.GetInstance().SoomlaHasBeenInitialised();
		}

		public void onIabServiceStarted() 
		{
		
		}

		public void onIabServiceStopped() 
		{
		
		}


		// Soomla Profile

		public void onProfileInitComplete ()
		{
			// When no Facebook manager exists, the null check skips forwarding and the event is
			// dropped.
			if(cFacebookManager.GetInstance() != null)
			{
				cFacebookManager.GetInstance().OnInitComplete(true);
			}
		}
		
		public void onLoginSuccess (UserProfile userProfile, bool autoLogin, string payload)
		{
			// Logins through any other provider are ignored.
			if (userProfile.Provider == Soomla.Profile.Provider.FACEBOOK) 
			{
				if(cFacebookManager.GetInstance() != null)
				{
					cFacebookManager.GetInstance().FBLoginCallback_Success();
				}
			}
		}
		
		public void onLoginCancelled (Soomla.Profile.Provider provider, bool autoLogin, string payload)
		{
			if (provider == Soomla.Profile.Provider.FACEBOOK) 
			{
				if(cFacebookManager.GetInstance() != null)
				{
					cFacebookManager.GetInstance().FBLoginCallback_Cancelled();
				}
			}
		}

		public void onLoginFailed (Soomla.Profile.Provider provider, string message, bool autoLogin, string payload)
		{
			if (provider == Soomla.Profile.Provider.FACEBOOK) 
			{	
				if(cFacebookManager.GetInstance() != null)
				{
					// Only the failure message is forwarded; autoLogin and payload are dropped.
					cFacebookManager.GetInstance().FBLoginCallback_Failed(message);
				}
			}
		}
		
		public void onLogoutSuccess (Soomla.Profile.Provider provider)
		{
			if (provider == Soomla.Profile.Provider.FACEBOOK) 
			{
				if(cFacebookManager.GetInstance() != null)
				{
					cFacebookManager.GetInstance().FBLogoutCallback();
				}
			}
		}

		public void onLogoutFailed (Soomla.Profile.Provider provider, string payload)
		{
			if (provider == Soomla.Profile.Provider.FACEBOOK) 
			{
				if(cFacebookManager.GetInstance() != null)
				{
					// A failed logout calls the same FBLogoutCallback as a successful one, so the
					// manager receives no signal that the logout failed.
					cFacebookManager.GetInstance().FBLogoutCallback();
				}
			}
		}

		public void onSocialActionStarted (Soomla.Profile.Provider provider, SocialActionType action, string msg)
		{
		
		}

		public void onSocialActionFinished (Soomla.Profile.Provider provider, SocialActionType action, string msg)
		{
		
		}
		
		public void onSocialActionFailed (Soomla.Profile.Provider provider, SocialActionType action, string msg, string msg2)
		{
		
		}
		
		public void onSocialActionCancelled (Soomla.Profile.Provider provider, SocialActionType action, string msg)
		{
		
		}
	}
}
