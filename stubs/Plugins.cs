// Plain stand-ins for the ad (AdMob), Facebook and in-app billing plug-ins and for CloudSystem.Runtime's
// PublishManager: they print what they are asked and serve nothing. Billing answers unpaid; only a test's own
// call (payForTest) makes it answer paid. PublishManager answers an app-store build, never PublishedByMe.
using UnityEngine;

public enum AdMobAdPlacement { Bottom, READY_SCREEN }

public class AdMobUIManager
{
	static AdMobUIManager instance = new AdMobUIManager();
	public AdMobAdPlacement placement;

	public static AdMobUIManager sharedInstace() { return instance; }
	public void createBanner() { Engine.Print("AdMob createBanner " + placement); }
	public void showBanner() { Engine.Print("AdMob showBanner " + placement); }
	public void showInterstital() { Engine.Print("AdMob showInterstital"); }
}

public class FacebookSNS
{
	static FacebookSNS instance = new FacebookSNS();

	public static FacebookSNS Instance() { return instance; }
	public void InviteFriends(string to, string title, string message, bool frictionless)
	{
		Engine.Print("Facebook InviteFriends \"" + title + "\": " + message);
	}
	public void PostMessage(string message, string link, string name, string picture, string description)
	{
		Engine.Print("Facebook PostMessage \"" + message + "\" " + link);
	}
}

public class InAppBillingController
{
	static InAppBillingController instance = new InAppBillingController();
	internal bool payForTest;

	public static InAppBillingController sharedInstance() { return instance; }

	public void buyProductWithId(string productId, GameObject target, string success, string failure, string cancel)
	{
		Engine.Print("Billing buyProductWithId " + productId + (payForTest ? ": paid" : ": not paid"));
		if (payForTest) target.SendMessage(success, productId);
		else target.SendMessage(failure);
	}
}

namespace CloudSystem.Runtime
{
	public static class PublishManager
	{
		public enum Store { GooglePlay, AppStore, PublishedByMe }
		public static Store getStore() { return Store.GooglePlay; }
	}
}
