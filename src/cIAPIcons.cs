/*
 * Pairs an inspector-assigned icon texture with a Soomla item id, readable through a return value
 * or an out parameter.
 */
using UnityEngine;

namespace ElneRex.Store
{
	[System.Serializable]
	public class cIAPIcons
	{
		public Texture2D m_Icon;
		public string m_SoomlaID = string.Empty;

		public cIAPIcons()
		{
		
		}
		
		public string GetSoomlaID()
		{
			return m_SoomlaID;
		}
		
		public UnityEngine.Texture2D GetTexture()
		{
			return m_Icon;
		}
		
		public void GetTexture(out UnityEngine.Texture2D tex)
		{
			tex = m_Icon;
		}
	}
}
