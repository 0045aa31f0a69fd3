/*
 * Keeps the game's shared static state: the best clear time, the running alien kill count and the
 * weapon unlocks derived from it. Init reads the saved time and count from PlayerPrefs and then
 * calls GetLevel, so weapon must be filled before gameplay reads it. UpdateRecord and
 * UpdateTotalAlienCount change the in-memory values and write them back under the same keys that
 * Init reads. Times are stored as six-character strings, and RecordFloatToStr and RecordStrToFloat
 * convert between that form and seconds.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public static class Data
{
	// 定数
	[System.NonSerialized]
	public static int NO;
	[System.NonSerialized]
	public static int total_alien_count;
	/// <summary>
	/// L2 to L5 are kill-count thresholds, and GetLevel and GetNextLevelReminder compare
	/// total_alien_count against them in ascending order.
	/// </summary>
	[System.Serializable]
	public enum LEVEL
	{
		L1 = 0,
		L2 = 1000,
		L3 = 4000,
		L4 = 9000,
		L5 = 17000,
		MAX = 5
	}
    [System.NonSerialized]
	public static int prom_icon;
    [System.NonSerialized]
	public static int YES = 1;
    [System.NonSerialized]
	public static float record = 90f;
    [System.NonSerialized]
	public static string TITLE = "[これから地球に向かいます]で ";
    [System.NonSerialized]
	public static string APP_IOS = "iPhone\u30a2\u30d7\u30ea ";
    [System.NonSerialized]
	public static string LINK_IOS = "http://app-link.example/ios";
    [System.NonSerialized]
	public static string TAG_IOS_JP = " #iphonejp";
    [System.NonSerialized]
	public static string TAG_IOS_EN = " #iphone";
    [System.NonSerialized]
	public static string APP_ANDROID = "Android\u30a2\u30d7\u30ea ";
    [System.NonSerialized]
	public static string LINK_ANDROID = "http://app-link.example/android";
    [System.NonSerialized]
	public static string TAG_ANDROID_JP = " #androidjp";
    [System.NonSerialized]
	public static string TAG_ANDROID_EN = " #android";
    [System.NonSerialized]
	public static int PROM_ICON_MAX = 3;
    [System.NonSerialized]
	public static int WEAPON_COUNT = 3;
    /// <summary>
    /// Sized by WEAPON_COUNT; GetLevel writes only indices 1 and 2 as the level rises.
    /// </summary>
    [System.NonSerialized]
	public static int[] weapon = new int[Data.WEAPON_COUNT];

	// データ初期化
	public static void Init()
	{
		string key = ".CLEARED_RECORD";
		string init_record_str = PlayerPrefs.GetString(key);
		Debug.Log("INIT(str): " + init_record_str);
		// The length check guarantees indices 0 to 5 exist for RecordStrToFloat; a missing or
		// shorter value leaves record at its 90-second default.
		if (init_record_str != null && init_record_str.Length >= 6)
		{
			record = Data.RecordStrToFloat(init_record_str);
			Debug.Log("INIT: " + record);
		}
		key = ".TOTAL_ALIEN";
		total_alien_count = PlayerPrefs.GetInt(key);
		Debug.Log("INIT(total_alien): " + total_alien_count);

		// Called only to refresh weapon from the loaded count; the returned level is discarded.
		Data.GetLevel();
	}

	// 次のレベルまでの残り匹数を取得
	public static int GetNextLevelReminder()
	{
		int reminder = 0;

		// Picks the first threshold above the current count, e.g. 2500 kills is below L3, so 4000
		// - 2500 = 1500 remain; at L5 or more it returns 0.
		if (total_alien_count < (int)Data.LEVEL.L2)
		{
			reminder = (int)Data.LEVEL.L2 - total_alien_count;
		}
		else if (total_alien_count < (int)Data.LEVEL.L3)
		{
			reminder = (int)Data.LEVEL.L3 - total_alien_count;
		}
		else if (total_alien_count < (int)Data.LEVEL.L4)
		{
			reminder = (int)Data.LEVEL.L4 - total_alien_count;
		}
		else if (total_alien_count < (int)Data.LEVEL.L5)
		{
			reminder = (int)Data.LEVEL.L5 - total_alien_count;
		}
		else
		{
			reminder = 0;
		}

		return reminder;
	}

	// レベルを取得
	public static int GetLevel()
	{
		int level = 0;

		if (total_alien_count < (int)Data.LEVEL.L2)
		{
			level = 1;
		}
		else if (total_alien_count < (int)Data.LEVEL.L3)
		{
			Data.weapon[1] = 1;	//破壊光線先端追加

			level = 2;
		}
		else if (total_alien_count < (int)Data.LEVEL.L4)
		{
			Data.weapon[1] = 3;	//破壊光線後方追加
			
			level = 3;
		}
		else if (total_alien_count < (int)Data.LEVEL.L5)
		{
			Data.weapon[1] = 3;	//破壊光線後方追加
			Data.weapon[2] = 1;	//攻撃追加

			level = 4;
		}
		else
		{
			Data.weapon[1] = 3;	//破壊光線後方追加
			Data.weapon[2] = 3;	//攻撃追加

			level = 5;
		}
		return level;
	}

	// 記録の更新
	public static bool UpdateRecord(float new_record)
	{
		bool is_updated = false;
		// A lower time is better, so only a strictly smaller value replaces the stored record.
		if (new_record < Data.record)
		{
			Data.record = new_record;

			// スコアを送信
			int score = (int)(new_record * 1000);
			WebMediator.UpdateScore(score);

			Debug.Log("SAVE: " + Data.record);
			string key = ".CLEARED_RECORD";
			string str = Data.RecordFloatToStr(new_record);
			Debug.Log("SAVE(str): " + str);
			PlayerPrefs.SetString(key, str);
			PlayerPrefs.Save();
			is_updated = true;
		}
		return is_updated;
	}

	// 撃墜数を更新
	public static void UpdateTotalAlienCount(int alien_count)
	{
		Data.total_alien_count += alien_count;

		Debug.Log("SAVE(total_alien): " + Data.total_alien_count);

		string key = ".TOTAL_ALIEN";
		PlayerPrefs.SetInt(key, Data.total_alien_count);

		// Recomputes weapon unlocks after the count grows.
		Data.GetLevel();
	}

	// プロモのリンクを取得
	public static string GetPromLink(int icon)
	{
		// Icons 0 to 2 match PROM_ICON_MAX; any other value returns null.
		switch (icon)
		{
			case 0:
				return "https://play.google.com/store/apps/details?id=com.Renlevel.Sheep";
			case 1:
				return "https://play.google.com/store/apps/details?id=com.Renlevel.Wunyo";
			case 2:
				return "https://play.google.com/store/apps/details?id=com.Renlevel.HairStyle";
			default:
				return null;
		}
	}

	// 記録文字列を返す
	public static string GetTweetStr(float r)
	{
		string str = string.Empty;

        // The two branches differ only in the hashtag they append.
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            str = Data.APP_ANDROID + Data.TITLE + Data.RecordFloatToStr(r) + " 秒を記録 " + Data.LINK_ANDROID + Data.TAG_ANDROID_JP;
        }
        else
        {
            str = Data.APP_ANDROID + Data.TITLE + Data.RecordFloatToStr(r) + " 秒を記録 " + Data.LINK_ANDROID + Data.TAG_ANDROID_EN;
        }

        Debug.Log(str);

        return str;
	}

	// 記録文字列　→　記録数
	public static float RecordStrToFloat(string r)
	{
		// Index 2 holds the decimal point, so it is skipped, e.g. "12.345" gives 10 + 2 + 0.3 +
		// 0.04 + 0.005 = 12.345.
		int tens = UnityBuiltins.parseInt(r.Substring(0, 1));
		int ones = UnityBuiltins.parseInt(r.Substring(1, 1));
		int tenths = UnityBuiltins.parseInt(r.Substring(3, 1));
		int hundredths = UnityBuiltins.parseInt(r.Substring(4, 1));
		int thousandths = UnityBuiltins.parseInt(r.Substring(5, 1));

		float result = tens * 10 + ones + tenths / 10f + hundredths / 100f + thousandths / 1000f;

		return result;
	}

	// 記録数　→　記録文字列
	public static string RecordFloatToStr(float r)
	{
		int[] n = new int[6];

		// Works in whole thousandths, e.g. 12.345 gives f = 12345, so seconds is 12 and k is 345.
		float f = (float)System.Math.Round(r * 1000);
		int seconds = 0;
		int k = 0;

		// Under one second only the fraction digits are set, e.g. 500 gives "00.500"; a value of
		// 100000 or more matches neither branch and leaves every digit 0.
		if (f < 1000)
		{
			int i = 0;
			if (f < 100)
			{
				i = (int)f;
			}
			else if (f < 1000)
			{
				i = (int)f;
			}

			n[3] = i / 100 % 10;
			n[4] = i / 10 % 10;
			n[5] = i % 10;
		}
		else if (f < 100000)
		{
			if (f < 10000)
			{
				seconds = (int)(f / 1000);
				k = (int)(f % 1000);

				n[1] = seconds;
			}
			else if (f < 100000)
			{
				seconds = (int)(f / 1000);
				k = (int)(f % 1000);

				n[0] = seconds / 10 % 10;
				n[1] = seconds % 10;
			}

			// Splitting k by size keeps the leading fraction digits at 0, e.g. k = 7 gives ".007".
			if (k < 10)
			{
				n[5] = k % 10;
			}
			else if (k < 100)
			{
				n[4] = k / 10 % 10;
				n[5] = k % 10;
			}
			else
			{
				n[3] = k / 100 % 10;
				n[4] = k / 10 % 10;
				n[5] = k % 10;
			}
		}

		// Builds "tens ones . tenths hundredths thousandths", the same six-character layout that
		// RecordStrToFloat and Init expect.
		string str = n[0] + string.Empty + n[1] + "." + n[3] + string.Empty + n[4] + string.Empty + n[5];
		
		return str;
	}
}
