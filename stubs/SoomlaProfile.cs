// Stand-in for the Soomla Profile sign-in service, which is not rebuilt: the events that the store code
// subscribes to and the types it names. Only a caller's own call raises an event.
using System;

namespace Soomla.Profile
{
	public enum Provider
	{
		FACEBOOK,
		TWITTER
	}

	public enum SocialActionType
	{
		UPDATE_STATUS
	}

	public class UserProfile
	{
		public Provider Provider;
	}

	public static class ProfileEvents
	{
		public static Action OnSoomlaProfileInitialized;
		public static Action<UserProfile, bool, string> OnLoginFinished;
		public static Action<Provider, bool, string> OnLoginCancelled;
		public static Action<Provider, string, bool, string> OnLoginFailed;
		public static Action<Provider> OnLogoutFinished;
		public static Action<Provider, string> OnLogoutFailed;
		public static Action<Provider, SocialActionType, string> OnSocialActionStarted;
		public static Action<Provider, SocialActionType, string> OnSocialActionFinished;
		public static Action<Provider, SocialActionType, string, string> OnSocialActionFailed;
		public static Action<Provider, SocialActionType, string> OnSocialActionCancelled;
	}
}
