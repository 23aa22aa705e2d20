/*
 * Persists client settings and per-player counters through Unity PlayerPrefs. Audio switches,
 * language, account and password use fixed global keys. Level, box-open count, online and offline
 * durations and logout time go through the public setInt/getInt/setStr/getStr helpers, which scope
 * the key to GlVar.userInfor.uid once a user is present. DBPrefsTask uses the same helpers, so the
 * two classes share one key space.
 */
using UnityEngine;

public class DBPrefs {

		//=====================================================
		// key
		//=====================================================

		private const string MusicSwitch = "MusicSwitch";
		/// <summary>
		/// Each constant is the literal PlayerPrefs key, or the suffix of the user-scoped key, so
		/// renaming one leaves values saved under the old name unread.
		/// </summary>
		private const string SoundEffSwitch = "SoundEffSwitch";
		private const string SelectedLanguage = "SelectedLanguage";
		private const string PlayerOldLev = "PlayerOldLev";
		private const string PlayerOpenBoxTimes = "PlayerOpenBoxTimes";
		private const string OnLineDuration = "OnLineDuration"; //当次登录的在线时长
		private const string OffLineDuration = "OffLineDuration"; //当次登录的 距离上次退出游戏的离线时长
		private const string lastLogoutTime = "lastLogoutTime";  //100ns  玩家上次退出游戏的时间
		private const string userAccount = "userAccount";
		private const string password = "password";

		//=====================================================
		// method
		//=====================================================

		public static bool getMusicSwitch ()
		{
				// The switch is stored inverted: 0 means on and 1 means off. A device with nothing
				// saved reads the default 0, so music starts on.
				return PlayerPrefs.GetInt (MusicSwitch, 0) == 0 ? true : false;
		}

		public static void setMusicSwitch (bool value)
		{
				// true writes 0 and false writes 1, matching the inverted read above.
				PlayerPrefs.SetInt (MusicSwitch, value ? 0 : 1);
		}

		public static bool getSoundEffSwitch ()
		{
				// This switch uses the same inverted encoding under its own key, so sound effects
				// also default to on.
				return PlayerPrefs.GetInt (SoundEffSwitch, 0) == 0 ? true : false;
		}

		public static void setSoundEffSwitch (bool value)
		{
				PlayerPrefs.SetInt (SoundEffSwitch, value ? 0 : 1);
		}

		public static string getLangauge ()
		{
				// An empty saved string is treated like no saved value and falls through to the
				// system-language check.
				string language = PlayerPrefs.GetString (SelectedLanguage, string.Empty);
				if (string.IsNullOrEmpty (language)) {
						// The fallback is returned but never saved, so it is worked out again on
						// each call until setLangauge stores a choice.
						language = "English";
						if (Application.systemLanguage == SystemLanguage.Chinese) {
								language = "Chinese";
						}else if (Application.systemLanguage == SystemLanguage.Japanese) {
								language = "Japanese";
						} else if (Application.systemLanguage == SystemLanguage.Vietnamese) {
								language = "Vietnamese";
								// This side effect runs on every call that falls back to
								// Vietnamese, not just once.
								Cfg.self.isWelratro = false;
						}
				}
				return language;
		}

		public static void setLangauge (string language)
		{
				PlayerPrefs.SetString (SelectedLanguage, language);
		}

		//==========================================================

		public static int getPlayerOldLev ()
		{
				return getInt (PlayerOldLev, 0);
		}

		public static void setPlayerOldLev (int lev)
		{
				setInt (PlayerOldLev, lev);
		}

		public static int getPlayerOpenBoxTimes ()
		{
				return getInt (PlayerOpenBoxTimes, 0);
		}

		public static void setPlayerOpenBoxTimes (int times)
		{
				setInt (PlayerOpenBoxTimes, times);
		}

		public static int getOnLineDuration ()
		{
				return getInt (OnLineDuration, 0);
		}

		public static int getOffLineDuration ()
		{
				return getInt (OffLineDuration, 0);
		}

		public static void setOnLineDuration (int m)
		{
				setInt (OnLineDuration, m);
		}

		public static void setOffLineDuration (int m)
		{
				setInt (OffLineDuration, m);
		}

		public static string getLastLogoutTime ()
		{
				return getStr (lastLogoutTime, string.Empty);
		}

		public static void setLastLogoutTime (long time)
		{
				// The long is saved as decimal text because PlayerPrefs stores only int, float and
				// string values, and an int cannot hold a long's range.
				setStr (lastLogoutTime, time.ToString ());
		}

		public static string getAccount ()
		{
				return PlayerPrefs.GetString (userAccount, string.Empty);
		}

		public static string getPassword ()
		{
				return PlayerPrefs.GetString (password, string.Empty);
		}

		public static void setAccount (string val)
		{
				PlayerPrefs.SetString (userAccount, val);
		}

		public static void setPassword (string val)
		{
				PlayerPrefs.SetString (password, val);
		}

		/************************************************/

		public static void setInt (string key, int val)
		{
				// With a user present, the key passed to PlayerPrefs is built by PStr from the
				// uid, an underscore and key; otherwise the bare key is used. All six helpers
				// build keys this way, so a value written before GlVar.userInfor is set is looked
				// up separately from one written after.
				string k = GlVar.userInfor != null ? PStr.begin ().a (GlVar.userInfor.uid).a ("_").a (key).end () : key;
				PlayerPrefs.SetInt (k, val);
		}

		public static void setStr (string key, string val)
		{
				string k = GlVar.userInfor != null ? PStr.begin ().a (GlVar.userInfor.uid).a ("_").a (key).end () : key;
				PlayerPrefs.SetString (k, val);
		}

		public static void setFloat (string key, float val)
		{
				string k = GlVar.userInfor != null ? PStr.begin ().a (GlVar.userInfor.uid).a ("_").a (key).end () : key;
				PlayerPrefs.SetFloat (k, val);
		}

		public static int getInt (string key, int defVal)
		{
				string k = GlVar.userInfor != null ? PStr.begin ().a (GlVar.userInfor.uid).a ("_").a (key).end () : key;
				return PlayerPrefs.GetInt (k, defVal);
		}

		public static string getStr (string key, string defVal)
		{
				string k = GlVar.userInfor != null ? PStr.begin ().a (GlVar.userInfor.uid).a ("_").a (key).end () : key;
				return PlayerPrefs.GetString (k, defVal);
		}

		public static float getFloat (string key, float defVal)
		{
				string k = GlVar.userInfor != null ? PStr.begin ().a (GlVar.userInfor.uid).a ("_").a (key).end () : key;
				return PlayerPrefs.GetFloat (k, defVal);
		}

}
