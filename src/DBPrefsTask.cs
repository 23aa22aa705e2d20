/*
 * Keeps daily counters (per-ship counts, two rob counters, pet strengthening) in DBPrefs'
 * user-scoped storage and resets them when the login day changes. setLoginDate reads the saved
 * login time, compares it with Utl.now(), and only then overwrites it. It must therefore be given
 * the new login time for the reset to fire once per day.
 */
using System;
using UnityEngine;

public class DBPrefsTask {

		private const string loginDate = "loginDate";

		private const string robShipTimes = "robShipTimes";
		private const string robPlayerTimes = "robPlayerTimes";
		private const string strengthenPetTimes = "strengthenPetTimes";

		//==============
		// method
		//==============

		public static DateTime getLoginDate ()
		{
				// The saved text holds milliseconds since the Unix epoch. A value of 86,400,000
				// yields the epoch plus exactly one day, as a UTC DateTime.
				long t = NumEx.stringToLong (DBPrefs.getStr (loginDate, string.Empty));
				DateTime time = new DateTime (1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds (t);//毫秒(从1970起)转为c#的时间
				return time;
		}

		public static void setLoginDate (string val)
		{
				DateTime lastLogin = getLoginDate ();
				DateTime now = Utl.now ();
				Debug.Log ("lastLogin==" + lastLogin + "       now=" + now);

				// All three calendar parts are compared, so a login on the same day number in a
				// different month still counts as a new day.
				if (lastLogin.Year != now.Year || lastLogin.Month != now.Month || lastLogin.Day != now.Day) {
						// 是新的一天
						for (int i = 0; i<DBGIDS.Ships.Length; i++) {
								setShipNum (DBGIDS.Ships [i], 0);
						}
						setRobShipTimes (0);
						setRobPlayerTimes (0);
						setStrengthenPetTimes (0);
				}

				// The next getLoginDate parses val as epoch milliseconds, so it must be in that
				// form for the next day check to work.
				DBPrefs.setStr (loginDate, val);// 在下方存储，用于跟 lastLogin做比较
		}

//==============
		public static void addShip (int gid, int num)
		{
				int n = getShipNum (gid);
				// This is a read-modify-write: with 2 stored and num 3 the result is 5, and a
				// negative num lowers the count.
				setShipNum (gid, n + num);
		}

		public static int getShipNum (int gid)
		{
				// gid 7 gives the key ship_7, which DBPrefs.getInt then scopes to the current
				// user.
				string key = "ship_" + gid;
				return DBPrefs.getInt (key, 0);
		}

		public static void setShipNum (int gid, int num)
		{
				string key = "ship_" + gid;
				DBPrefs.setInt (key, num);
		}

//==============
		public static void addRobShipTimes (int num)
		{
				int n = getRobShipTimes ();
				setRobShipTimes (n + num);
		}

		public static int getRobShipTimes ()
		{
				return DBPrefs.getInt (robShipTimes, 0);
		}

		public static void setRobShipTimes (int val)
		{
				DBPrefs.setInt (robShipTimes, val);
		}

//==============
		public static void addRobPlayerTimes (int num)
		{
				int n = getRobPlayerTimes ();
				setRobPlayerTimes (n + num);
		}

		public static int getRobPlayerTimes ()
		{
				return DBPrefs.getInt (robPlayerTimes, 0);
		}

		public static void setRobPlayerTimes (int val)
		{
				DBPrefs.setInt (robPlayerTimes, val);
		}

		//==============
		public static void addStrengthenPetTimes (int num)
		{
				int n = getStrengthenPetTimes ();
				setStrengthenPetTimes (n + num);
		}

		public static int getStrengthenPetTimes ()
		{
				return DBPrefs.getInt (strengthenPetTimes, 0);
		}

		public static void setStrengthenPetTimes (int val)
		{
				DBPrefs.setInt (strengthenPetTimes, val);
		}
}
