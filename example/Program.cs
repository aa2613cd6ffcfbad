using System;
using ElneRex.FFSocial;
using ElneRex.Store;
using Soomla.Profile;
using Soomla.Store;

//Does the engine's part: creates the game's objects as a scene would, then raises what the store and profile services would
public class Program
{
	public static void Main()
	{
		cFatStoreManager store = cFatStoreManager.GetInstance();
		cFacebookManager facebook = new cFacebookManager();

		StoreEvents.OnSoomlaStoreInitialized();
		ProfileEvents.OnSoomlaProfileInitialized();
		ProfileEvents.OnLoginFinished(new UserProfile { Provider = Provider.FACEBOOK }, false, string.Empty);
		Console.WriteLine("Store ready: " + store.IsSoomlaInitialised() + ", Facebook initialised: " + facebook.IsInitialised() + ", logged in: " + facebook.IsLoggedIn());

		StoreEvents.OnMarketPurchaseCancelled(new PurchasableVirtualItem { ItemId = "coins_100" });
		StoreEvents.OnBillingNotSupported();
		StoreEvents.OnUnexpectedStoreError(3);
	}
}
