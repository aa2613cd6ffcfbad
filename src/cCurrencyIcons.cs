/*
 * Holds three inspector-assigned textures for one currency, tied to a Soomla currency by name.
 * GetCurrencyIcon maps an icon-size enum from cFatStoreManager onto the matching texture.
 */
using UnityEngine;

namespace ElneRex.Store
{
	[System.Serializable]
	public class cCurrencyIcons
	{
		public Texture2D m_IconSmall;
		public Texture2D m_IconMedium;
		public Texture2D m_IconLarge;
		[Tooltip("This should match the currency type name used in soomla")]
		public string m_CurrencyName = string.Empty; 

		public cCurrencyIcons()
		{
		
		}

		public string GetCurrencyName()
		{
			return m_CurrencyName;
		}
		
		/// <summary>
		/// A size outside the three listed cases returns null, as does a texture slot left
		/// unassigned.
		/// </summary>
		public UnityEngine.Texture2D GetCurrencyIcon(cFatStoreManager.eCurrencyIconSizes iconSize)
		{
			switch(iconSize)
			{
			case cFatStoreManager.eCurrencyIconSizes.CURRENCY_ICON_SMALL:
				return GetIconSmall();
				
			case cFatStoreManager.eCurrencyIconSizes.CURRENCY_ICON_MEDIUM:
				return GetIconMedium();
				
			case cFatStoreManager.eCurrencyIconSizes.CURRENCY_ICON_LARGE:
				return GetIconLarge();
			}
			
			return null;
		}
		
		public UnityEngine.Texture2D GetIconSmall()
		{
			return m_IconSmall;
		}
		
		public UnityEngine.Texture2D GetIconMedium()
		{
			return m_IconMedium;
		}
		
		public UnityEngine.Texture2D GetIconLarge()
		{
			return m_IconLarge;
		}
	}
}
