/*
 * Lazily created singleton holding one flag. RequestDatabaseUpload sets it and nothing shown
 * clears it, so IsDatabaseUploadRequested stays true until the instance is replaced.
 */
namespace ElneRex.FFSocial
{
	public class cSocialPlayerManager
	{
		private static cSocialPlayerManager m_Instance = null;
		private bool m_DatabaseUploadRequested = false;

		public static cSocialPlayerManager GetInstance()
		{
			if(m_Instance == null)
			{
				m_Instance = new cSocialPlayerManager();
			}
			return m_Instance;
		}

		public void RequestDatabaseUpload()
		{
			m_DatabaseUploadRequested = true;
		}

		public bool IsDatabaseUploadRequested()
		{
			return m_DatabaseUploadRequested;
		}
	}
}
