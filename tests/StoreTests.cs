/*
 * Raises the Soomla StoreEvents and ProfileEvents, then checks that the app's store, social and
 * Facebook managers end in the expected state, reading Debug.Log output to see alerts. Because the
 * managers are static singletons, tests reset chosen ones by reflection before steps whose result
 * must not depend on earlier tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ElneRex;
using ElneRex.FFSocial;
using ElneRex.Store;
using Soomla.Profile;
using Soomla.Store;
using UnityEngine;
using Xunit;

//Events and singletons are static: the tests stay in one class, so they never run in parallel
public class StoreTests
{
	/// <summary>
	/// A new test object is built for each test, but this always fetches the one shared store
	/// manager and creates it on first use.
	/// </summary>
	private cFatStoreManager m_Store = cFatStoreManager.GetInstance();

	private static void ResetInstance(Type type)
	{
		// Nulling the private static field makes the next GetInstance build a fresh object with
		// default flags.
		type.GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	private static string GetLog(Action raise)
	{
		StringWriter log = new StringWriter();
		// Console output is redirected before raise runs, so the returned text holds only what
		// that call wrote.
		Console.SetOut(log);
		raise();
		return log.ToString();
	}

	private void AssertPurchase(bool success, string itemId)
	{
		Assert.Equal(success, m_Store.GetPurchaseSuccess());
		Assert.Equal(itemId, m_Store.GetPurchaseItemId());
	}

	[Fact]
	public void PurchasesAndFailuresReachTheStoreManager()
	{
		// Each assertion sees only the latest event. Failures leave an empty id, and an upgrade
		// reports the good's id rather than the upgrade's.
		StoreEvents.OnMarketPurchase(new PurchasableVirtualItem { ItemId = "coins" }, "token", new Dictionary<string, string>());
		AssertPurchase(true, "coins");
		StoreEvents.OnMarketPurchaseCancelled(new PurchasableVirtualItem { ItemId = "coins" });
		AssertPurchase(false, string.Empty);
		StoreEvents.OnItemPurchased(new VirtualGood { ItemId = "sword" }, string.Empty);
		AssertPurchase(true, "sword");
		StoreEvents.OnBillingNotSupported();
		AssertPurchase(false, string.Empty);
		StoreEvents.OnGoodUpgrade(new VirtualGood { ItemId = "shield" }, new UpgradeVG { ItemId = "shield_2" });
		AssertPurchase(true, "shield");
	}

	[Fact]
	public void RestoreAndReadinessReachTheStoreManager()
	{
		StoreEvents.OnSoomlaStoreInitialized();
		Assert.True(m_Store.IsSoomlaInitialised());
		StoreEvents.OnRestoreTransactionsFinished(true);
		Assert.True(m_Store.GetRestoreSuccess());
		StoreEvents.OnRestoreTransactionsFinished(false);
		Assert.False(m_Store.GetRestoreSuccess());
	}

	[Fact]
	public void CurrencyIconIsTheSizeAskedFor()
	{
		cCurrencyIcons icons = new cCurrencyIcons { m_IconSmall = new Texture2D(), m_IconMedium = new Texture2D(), m_IconLarge = new Texture2D() };
		// Assert.Same checks reference identity, so each size must return its own texture object.
		Assert.Same(icons.m_IconSmall, icons.GetCurrencyIcon(cFatStoreManager.eCurrencyIconSizes.CURRENCY_ICON_SMALL));
		Assert.Same(icons.m_IconMedium, icons.GetCurrencyIcon(cFatStoreManager.eCurrencyIconSizes.CURRENCY_ICON_MEDIUM));
		Assert.Same(icons.m_IconLarge, icons.GetCurrencyIcon(cFatStoreManager.eCurrencyIconSizes.CURRENCY_ICON_LARGE));
	}

	[Theory]
	[InlineData(0, "An error occured when trying to purchase.")]
	[InlineData(2, "Purchase verification failed.")]
	[InlineData(3, "An error occured when trying to purchase. Please check your internet connection and iTunes settings")]
	public void StoreErrorShowsOneTranslatedAlertAndFailsThePurchase(int errorCode, string desc)
	{
		// Resetting FatApp clears any alert type recorded by an earlier case, so the first error
		// here must show an alert.
		ResetInstance(typeof(FatApp));
		StoreEvents.OnMarketPurchase(new PurchasableVirtualItem { ItemId = "coins" }, "token", null);
		// For code 2 the expected log line has the title Error, the text "Purchase verification
		// failed." and the button OK, and the pending purchase becomes failed with an empty id.
		Assert.Contains("Error: " + desc + " [OK]", GetLog(() => StoreEvents.OnUnexpectedStoreError(errorCode)));
		AssertPurchase(false, string.Empty);

		StoreEvents.OnMarketPurchase(new PurchasableVirtualItem { ItemId = "coins" }, "token", null);
		// FatApp is not reset again, so its recorded alert type is still set and the repeated
		// error must produce no alert.
		Assert.DoesNotContain("[OK]", GetLog(() => StoreEvents.OnUnexpectedStoreError(errorCode)));
		AssertPurchase(false, string.Empty);
	}

	[Fact]
	public void VerificationTimeoutShowsNoAlertAndEndsThePurchase()
	{
		ResetInstance(typeof(FatApp));
		// Failing first makes the later switch to success visible, and code 1 ends the purchase
		// without any alert.
		StoreEvents.OnBillingNotSupported();
		Assert.DoesNotContain("[OK]", GetLog(() => StoreEvents.OnUnexpectedStoreError(1)));
		AssertPurchase(true, string.Empty);
	}

	[Fact]
	public void StoreChangesRequestAnUpload()
	{
		VirtualGood good = new VirtualGood { ItemId = "sword" };
		EquippableVG hat = new EquippableVG { ItemId = "hat" };
		Action[] storeChanges =
		{
			() => StoreEvents.OnItemPurchased(good, string.Empty),
			() => StoreEvents.OnGoodUpgrade(good, new UpgradeVG()),
			() => StoreEvents.OnGoodEquipped(hat),
			() => StoreEvents.OnGoodUnEquipped(hat),
			() => StoreEvents.OnGoodBalanceChanged(good, 2, 1)
		};
		foreach(Action raise in storeChanges)
		{
			// Resetting before each event means a flag left by an earlier event cannot satisfy the
			// assertion.
			ResetInstance(typeof(cSocialPlayerManager));
			raise();
			Assert.True(cSocialPlayerManager.GetInstance().IsDatabaseUploadRequested());
		}
	}

	[Fact]
	public void FacebookEventsMoveTheFacebookManager()
	{
		// Constructing replaces the shared Facebook instance, so the events below reach this
		// object.
		cFacebookManager facebook = new cFacebookManager();
		UserProfile player = new UserProfile { Provider = Provider.FACEBOOK };
		ProfileEvents.OnSoomlaProfileInitialized();
		Assert.True(facebook.IsInitialised());
		ProfileEvents.OnLoginFinished(player, false, string.Empty);
		Assert.True(facebook.IsLoggedIn());
		ProfileEvents.OnLoginCancelled(Provider.FACEBOOK, false, string.Empty);
		Assert.False(facebook.IsLoggedIn());
		// Logging in again before the failure and before the logout makes each later false come
		// from that event alone.
		ProfileEvents.OnLoginFinished(player, false, string.Empty);
		Assert.Contains("denied", GetLog(() => ProfileEvents.OnLoginFailed(Provider.FACEBOOK, "denied", false, string.Empty)));
		Assert.False(facebook.IsLoggedIn());
		ProfileEvents.OnLoginFinished(player, false, string.Empty);
		ProfileEvents.OnLogoutFinished(Provider.FACEBOOK);
		Assert.False(facebook.IsLoggedIn());
	}

	[Fact]
	public void OtherProvidersLeaveTheFacebookManagerAsItWas()
	{
		cFacebookManager facebook = new cFacebookManager();
		ProfileEvents.OnLoginFinished(new UserProfile { Provider = Provider.TWITTER }, false, string.Empty);
		Assert.False(facebook.IsLoggedIn());
		// This Facebook login sets the flag to true, so the final assertion shows that the Twitter
		// cancel, failure and logout were ignored.
		ProfileEvents.OnLoginFinished(new UserProfile { Provider = Provider.FACEBOOK }, false, string.Empty);
		ProfileEvents.OnLoginCancelled(Provider.TWITTER, false, string.Empty);
		ProfileEvents.OnLoginFailed(Provider.TWITTER, "denied", false, string.Empty);
		ProfileEvents.OnLogoutFinished(Provider.TWITTER);
		Assert.True(facebook.IsLoggedIn());
	}
}
