using UnityEngine;

namespace MELVERIX
{
	/// <summary>
	/// Static wrapper over PlayerPrefs; every call swallows and logs exceptions, so callers never
	/// see a failure and get the default instead.
	/// </summary>
	public class QYSerializeData  
	{

		public const string KEY_USER_NAME = "user_name";
		public const string KEY_PWD = "pwd";
		public const string KEY_SERVER_ID = "server_name";
		public const string KEY_SERVER_GROUNP = "server_tab_id";
		public const string KEY_TOKEN = "token";
		public const string KEY_ACCOUNT = "account";
		public const string KEY_USERID = "userid";
		public const string LAST_USED_ROLE_ID = "last_used_role_id";


		public const string KEY_BARRAGE_COLOR_ID = "barrage_color_id";
		public const string KEY_BARRAGE_ON = "barrage_on";

		// battle
		public const string KEY_BATTLECAMERA = "KeepBattleCamera";
		public const string KEY_BATTLE_SPEED_UP_INDEX = "BattleSpeedUp";
		public const string KEY_AUTOVOICECH = "AutoVoiceCH";
		
		// resources
		public const string KEY_LIMIT_DIAMOND_CHANG_TIPS = "LimitDiamondChangTips";

		public const string KEY_COMMON_POPUPUI_TOGGLE = "popupKey";

		// Gym experience pool 
		public const string KEY_ExpPool_Full_Time = "LastTime";

		/// <summary>
		/// Gets the user data setting.
		/// </summary>
		/// <param name="key">Key.</param>
		public static string GetString(string key, string defaultValue = null)
		{
			try
			{
				if(PlayerPrefs.HasKey(key))
				{	
					string ret = PlayerPrefs.GetString(key, string.Empty);
					// Stored values are URL-escaped by SetString, so they must be unescaped here;
					// reading a raw PlayerPrefs string written elsewhere would be decoded too.
					ret = WWW.UnEscapeURL(ret);
					return ret;
				}
			}
			catch(System.Exception e)
			{
				QDebug.Log("QYSerializeData GetString Exceptione: " + e.ToString());
			}
			// A missing key or an exception both yield the default, and a null default becomes an
			// empty string, so this never returns null.
			return defaultValue!=null?defaultValue : string.Empty;
		}
		
		/// <summary>
		/// Sets the user setting.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		public static void SetString(string key, string value)
		{
			try
			{
				// Escaping keeps arbitrary text in the stored form; values written here must be
				// read back through GetString, not PlayerPrefs directly.
				string tmpValue = WWW.EscapeURL(value);
				PlayerPrefs.SetString(key, tmpValue);
			}
			catch(System.Exception e)
			{
				QDebug.Log("QYSerializeData SetString Exceptione: " + e.ToString());
			}
		}

		/// <summary>
		/// Saves the user setting.
		/// </summary>
		public static void SaveData()
		{
			try
			{
				// Set calls only change memory until this writes them to disk; callers must invoke
				// it after changing credentials or settings.
				PlayerPrefs.Save();
			}
			catch(System.Exception e)
			{
				QDebug.Log("QYSerializeData SaveData Exceptione: " + e.ToString());
			}
		}


		/// <summary>
		/// Gets the user setting int.
		/// </summary>
		/// <returns>The user setting int.</returns>
		/// <param name="key">Key.</param>
		public static int GetInt(string key, int defaultValue = 0)
		{
			try
			{
				// HasKey is checked so an absent key returns the caller's default rather than
				// PlayerPrefs' own zero.
				return  PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : defaultValue;
			}
			catch(System.Exception e)
			{
				QDebug.Log("QYSerializeData GetInt Exceptione: " + e.ToString());
			}
			return defaultValue;
		}
		
		/// <summary>
		/// Sets the user setting int.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		public static void SetInt(string key, int value)
		{
			try
			{
				PlayerPrefs.SetInt(key, value);
			}
			catch(System.Exception e)
			{
				QDebug.Log("QYSerializeData SetInt Exceptione: " + e.ToString());
			}
		}

		
		/// <summary>
		/// Gets the user setting float.
		/// </summary>
		/// <returns>The user setting float.</returns>
		/// <param name="key">Key.</param>
		public static float GetFloat(string key, float defaultValue = 0)
		{
			try
			{
				return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetFloat(key) : defaultValue;
			}
			catch(System.Exception e)
			{
				QDebug.Log("QYSerializeData GetFloat Exceptione: " + e.ToString());
			}
			
			return defaultValue;
		}
		
		/// <summary>
		/// Sets the user setting float.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		public static void SetFloat(string key, float value)
		{
			try
			{
				PlayerPrefs.SetFloat(key, value);
			}
			catch(System.Exception e)
			{
				QDebug.Log("QYSerializeData SetFloat Exceptione: " + e.ToString());
			}
		}

	}
	
} // MELVERIX
