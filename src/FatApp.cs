/*
 * Lazily created singleton that remembers the type of the last native alert. ShowNativeAlert
 * writes the title, text and button to the Unity log and records the type, and
 * IsShowingNativeMessage then reports it.
 */
using UnityEngine;

namespace ElneRex
{
	public class FatApp
	{
		public enum eNativeMessageType
		{
			NATIVE_MESSAGE_NONE,
			NATIVE_MESSAGE_NO_CONNECTION_FOR_PURCHASE
		}

		private static FatApp m_Instance = null;
		private eNativeMessageType m_NativeMessageType = eNativeMessageType.NATIVE_MESSAGE_NONE;

		public static FatApp GetInstance()
		{
			if(m_Instance == null)
			{
				m_Instance = new FatApp();
			}
			return m_Instance;
		}

		public void ShowNativeAlert(eNativeMessageType type, string title, string desc, string ok)
		{
			//No device here: the alert goes to the log
			Debug.Log(title + ": " + desc + " [" + ok + "]");
			// Nothing shown sets this back except passing NONE as the type.
			m_NativeMessageType = type;
		}

		public bool IsShowingNativeMessage()
		{
			return m_NativeMessageType != eNativeMessageType.NATIVE_MESSAGE_NONE;
		}
	}
}
