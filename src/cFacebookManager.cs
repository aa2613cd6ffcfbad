/*
 * Holds Facebook readiness and login state, which callbacks set and getters read. Unlike the other
 * singletons it is never created lazily, so GetInstance returns null until something constructs
 * one.
 */
using UnityEngine;

namespace ElneRex.FFSocial
{
	public class cFacebookManager
	{
		private static cFacebookManager m_Instance = null;
		private bool m_Initialised = false;
		private bool m_LoggedIn = false;

		//Created by the scene; until then there is no Facebook manager
		public cFacebookManager()
		{
			// Each construction replaces the shared instance, so callbacks reached through
			// GetInstance go to the newest object.
			m_Instance = this;
		}

		public static cFacebookManager GetInstance()
		{
			return m_Instance;
		}

		public void OnInitComplete(bool initialised)
		{
			m_Initialised = initialised;
		}

		public bool IsInitialised()
		{
			return m_Initialised;
		}

		public void FBLoginCallback_Success()
		{
			m_LoggedIn = true;
		}

		public void FBLoginCallback_Cancelled()
		{
			m_LoggedIn = false;
		}

		public void FBLoginCallback_Failed(string message)
		{
			Debug.Log("Facebook login failed: " + message);
			m_LoggedIn = false;
		}

		public void FBLogoutCallback()
		{
			m_LoggedIn = false;
		}

		public bool IsLoggedIn()
		{
			return m_LoggedIn;
		}
	}
}
