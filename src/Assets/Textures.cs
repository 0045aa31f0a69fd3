/*
 * Holds the game's UI and sprite textures in static fields and loads them from Resources screen by
 * screen. Each screen has a Start method that fills its fields by resource name and a Stop method
 * that sets those fields to null and then calls Resources.UnloadUnusedAssets, so an asset can be
 * freed only once its reference here is dropped. Calls should come in Start/Stop pairs around each
 * screen. Some fields, such as the black backdrop and the back button, are filled by more than one
 * screen, so a Stop for one screen also clears them for any other screen still showing. Init loads
 * the digit glyphs, and no Stop method clears them.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

public static class Textures {
	[NonSerialized]
	public static Texture2D t_help = null;
	[NonSerialized]
	public static Texture2D t_title = null;
	[NonSerialized]
	public static Texture2D t_title_prom = null;
	[NonSerialized]
	public static Texture2D t_title_start = null;
	[NonSerialized]
	public static Texture2D t_title_weapon = null;
	[NonSerialized]
	public static Texture2D t_title_appc = null;
	[NonSerialized]
	public static Texture2D t_title_self = null;
	[NonSerialized]
	public static Texture2D t_title_record = null;
	[NonSerialized]
	public static Texture2D t_start_1 = null;
	[NonSerialized]
	public static Texture2D t_start_2 = null;
	[NonSerialized]
	public static Texture2D t_alien_0 = null;
	[NonSerialized]
	public static Texture2D t_alien_1_0 = null;
	[NonSerialized]
	public static Texture2D t_alien_1_1 = null;
	[NonSerialized]
	public static Texture2D t_alien_1_2 = null;
	[NonSerialized]
	public static Texture2D t_alien_2_0 = null;
	[NonSerialized]
	public static Texture2D t_alien_2_1 = null;
	[NonSerialized]
	public static Texture2D t_alien_2_2 = null;
	[NonSerialized]
	public static Texture2D t_alien_3 = null;
	[NonSerialized]
	public static Texture2D t_alien_4 = null;
	[NonSerialized]
	public static Texture2D t_alien_5 = null;
	[NonSerialized]
	public static Texture2D t_alien_6 = null;
	/// <summary>
	/// Length comes from Speech.SAFE_AFTER_MAX (7). StartGame fills indices 0 through 6 by fixed
	/// index, so the length must stay at least 7.
	/// </summary>
	[NonSerialized]
	public static Texture2D[] t_speech_safe = new Texture2D[Speech.SAFE_AFTER_MAX];
	/// <summary>
	/// Length comes from Speech.PANIC_MAX (7), and StartGame fills indices 0 through 6 by fixed
	/// index.
	/// </summary>
	[NonSerialized]
	public static Texture2D[] t_speech_panic = new Texture2D[Speech.PANIC_MAX];
	/// <summary>
	/// One slot per decimal digit, so t_num[d] holds the glyph for digit d.
	/// </summary>
	[NonSerialized]
	public static Texture2D[] t_num = new Texture2D[10];
	[NonSerialized]
	public static Texture2D t_num_dot = null;
	[NonSerialized]
	public static Texture2D t_game_time_back = null;
	[NonSerialized]
	public static Texture2D t_game_time_comment = null;
	[NonSerialized]
	public static Texture2D t_game_count_back = null;
	[NonSerialized]
	public static Texture2D t_game_stop = null;
	[NonSerialized]
	public static Texture2D t_game_weapon_swipe = null;
	[NonSerialized]
	public static Texture2D t_game_weapon_catcher = null;
	[NonSerialized]
	public static Texture2D t_game_weapon_thunder = null;
	/// <summary>
	/// Four slots, but StartGame loads only indices 1 to 3, each matching its resource suffix.
	/// StopGame clears all four.
	/// </summary>
	[NonSerialized]
	public static Texture2D[] t_game_weapon_count = new Texture2D[4];
	[NonSerialized]
	public static Texture2D t_black_back = null;
	[NonSerialized]
	public static Texture2D t_cleared_title = null;
	[NonSerialized]
	public static Texture2D t_cleared_back = null;
	[NonSerialized]
	public static Texture2D t_cleared_record = null;
	/// <summary>
	/// One slot per prom icon index from 0 to PROM_ICON_MAX-1, filled by StartCleared.
	/// </summary>
	[NonSerialized]
	public static Texture2D[] t_cleared_prom = new Texture2D[Data.PROM_ICON_MAX];
	[NonSerialized]
	public static Texture2D t_weapon_title = null;
	[NonSerialized]
	public static Texture2D t_weapon_desc = null;
	[NonSerialized]
	public static Texture2D t_weapon_level_back = null;
	[NonSerialized]
	public static Texture2D t_weapon_nlevel_back = null;
	[NonSerialized]
	public static Texture2D t_b_yes = null;
	[NonSerialized]
	public static Texture2D t_b_no = null;
	[NonSerialized]
	public static Texture2D t_b_back = null;
	[NonSerialized]
	public static Texture2D t_b_tweet = null;
	[NonSerialized]
	public static Texture2D t_b_prev = null;
	[NonSerialized]
	public static Texture2D t_b_next = null;
	[NonSerialized]
	public static Texture2D t_game_stop_prompt = null;
	/// <summary>
	/// Loads the ten digit textures and the decimal point. No Stop method clears these, so they
	/// stay loaded across every screen change.
	/// </summary>
	public static void Init() {
		for ( int i = 0; i < 10; i++ )
			Textures.t_num[i] = (Texture2D)Resources.Load("num_" + i);
		Textures.t_num_dot = (Texture2D)Resources.Load("num_dot");
	}
	public static void StartHelp() {
		Textures.t_help = (Texture2D)Resources.Load("help");
		Textures.t_black_back = (Texture2D)Resources.Load("black_back");
	}
	public static void StopHelp() {
		Textures.t_help = null;
		Textures.t_black_back = null;
		// The fields are nulled first because UnloadUnusedAssets frees only assets that nothing
		// still references. The unload also runs asynchronously, so memory is not reclaimed before
		// this method returns.
		Resources.UnloadUnusedAssets();
	}
	public static void StartTitle() {
		Textures.t_title = (Texture2D)Resources.Load("title");
		Textures.t_title_start = (Texture2D)Resources.Load("title_start");
		Textures.t_title_weapon = (Texture2D)Resources.Load("title_weapon");
		// Random.Range with int arguments excludes the upper bound, so the icon index is 0 to
		// PROM_ICON_MAX-1. That index is stored in Data.prom_icon and also names the texture
		// loaded on the next line.
		Data.prom_icon = UnityEngine.Random.Range(0, Data.PROM_ICON_MAX);
		Textures.t_title_prom = (Texture2D)Resources.Load("prom_icon_" + Data.prom_icon);
		Textures.t_title_appc = (Texture2D)Resources.Load("title_appc");
		Textures.t_title_self = (Texture2D)Resources.Load("title_self");
		Textures.t_title_record = (Texture2D)Resources.Load("title_record");
	}
	public static void StopTitle() {
		Textures.t_title = null;
		Textures.t_title_start = null;
		Textures.t_title_prom = null;
		Textures.t_title_weapon = null;
		Textures.t_title_appc = null;
		Textures.t_title_self = null;
		Textures.t_title_record = null;
		Resources.UnloadUnusedAssets();
	}
	public static void StartGame() {
		Textures.t_game_time_back = (Texture2D)Resources.Load("game_time_back");
		// Prints the just-loaded texture. A null here means no resource named game_time_back was
		// found.
		Boo.Lang.Builtins.print(Textures.t_game_time_back);
		Textures.t_game_count_back = (Texture2D)Resources.Load("game_count_back");
		Textures.t_game_stop = (Texture2D)Resources.Load("game_stop");
		Textures.t_start_1 = (Texture2D)Resources.Load("speech_start_1");
		Textures.t_start_2 = (Texture2D)Resources.Load("speech_start_2");
		Textures.t_alien_0 = (Texture2D)Resources.Load("alien_0");
		Textures.t_alien_1_0 = (Texture2D)Resources.Load("alien_1_0");
		Textures.t_alien_1_1 = (Texture2D)Resources.Load("alien_1_1");
		Textures.t_alien_1_2 = (Texture2D)Resources.Load("alien_1_2");
		Textures.t_alien_2_0 = (Texture2D)Resources.Load("alien_2_0");
		Textures.t_alien_2_1 = (Texture2D)Resources.Load("alien_2_1");
		Textures.t_alien_2_2 = (Texture2D)Resources.Load("alien_2_2");
		Textures.t_alien_4 = (Texture2D)Resources.Load("alien_4");
		Textures.t_alien_5 = (Texture2D)Resources.Load("alien_5");
		Textures.t_alien_6 = (Texture2D)Resources.Load("alien_6");
		// Resource names count from 1 while array slots count from 0, so pattern p shows
		// speech_safe_{p+1}. For example, slot 0 holds speech_safe_1.
		Textures.t_speech_safe[0] = (Texture2D)Resources.Load("speech_safe_1");
		Textures.t_speech_safe[1] = (Texture2D)Resources.Load("speech_safe_2");
		Textures.t_speech_safe[2] = (Texture2D)Resources.Load("speech_safe_3");
		Textures.t_speech_safe[3] = (Texture2D)Resources.Load("speech_safe_4");
		Textures.t_speech_safe[4] = (Texture2D)Resources.Load("speech_safe_5");
		Textures.t_speech_safe[5] = (Texture2D)Resources.Load("speech_safe_6");
		Textures.t_speech_safe[6] = (Texture2D)Resources.Load("speech_safe_7");
		// The same offset applies here: slot p holds speech_panic_{p+1}.
		Textures.t_speech_panic[0] = (Texture2D)Resources.Load("speech_panic_1");
		Textures.t_speech_panic[1] = (Texture2D)Resources.Load("speech_panic_2");
		Textures.t_speech_panic[2] = (Texture2D)Resources.Load("speech_panic_3");
		Textures.t_speech_panic[3] = (Texture2D)Resources.Load("speech_panic_4");
		Textures.t_speech_panic[4] = (Texture2D)Resources.Load("speech_panic_5");
		Textures.t_speech_panic[5] = (Texture2D)Resources.Load("speech_panic_6");
		Textures.t_speech_panic[6] = (Texture2D)Resources.Load("speech_panic_7");
		Textures.t_game_weapon_swipe = (Texture2D)Resources.Load("game_weapon_swipe");
		Textures.t_game_weapon_catcher = (Texture2D)Resources.Load("game_weapon_catcher");
		Textures.t_game_weapon_thunder = (Texture2D)Resources.Load("game_weapon_thunder");
		// Slot n holds game_weapon_n, so the array index matches the number in the resource name.
		Textures.t_game_weapon_count[1] = (Texture2D)Resources.Load("game_weapon_" + 1);
		Textures.t_game_weapon_count[2] = (Texture2D)Resources.Load("game_weapon_" + 2);
		Textures.t_game_weapon_count[3] = (Texture2D)Resources.Load("game_weapon_" + 3);
	}
	public static void StopGame() {
		Textures.t_game_time_back = null;
		Textures.t_game_count_back = null;
		Textures.t_game_stop = null;
		Textures.t_start_1 = null;
		Textures.t_start_2 = null;
		Textures.t_alien_0 = null;
		Textures.t_alien_1_0 = null;
		Textures.t_alien_1_1 = null;
		Textures.t_alien_1_2 = null;
		Textures.t_alien_2_0 = null;
		Textures.t_alien_2_1 = null;
		Textures.t_alien_2_2 = null;
		Textures.t_alien_4 = null;
		Textures.t_alien_5 = null;
		Textures.t_alien_6 = null;
		// Looping to Length clears every slot whatever size SAFE_AFTER_MAX gives the array.
		for ( int i = 0; i < Textures.t_speech_safe.Length; i++ )
		Textures.t_speech_safe[i] = null;
		for ( int i = 0; i < Textures.t_speech_panic.Length; i++ )
		Textures.t_speech_panic[i] = null;
		Textures.t_game_weapon_swipe = null;
		Textures.t_game_weapon_catcher = null;
		Textures.t_game_weapon_thunder = null;
		// Slot 0 is cleared even though StartGame never loads it, which leaves the whole array
		// empty after a game.
		Textures.t_game_weapon_count[0] = null;
		Textures.t_game_weapon_count[1] = null;
		Textures.t_game_weapon_count[2] = null;
		Textures.t_game_weapon_count[3] = null;
		Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// Loads a confirmation overlay on top of the game screen, and it leaves the game textures in
	/// place. t_black_back is the same field that the help and cleared screens fill.
	/// </summary>
	public static void StartGameStop() {
		Textures.t_black_back = (Texture2D)Resources.Load("black_back");
		Textures.t_game_stop_prompt = (Texture2D)Resources.Load("game_stop_prompt");
		Textures.t_b_yes = (Texture2D)Resources.Load("b_yes");
		Textures.t_b_no = (Texture2D)Resources.Load("b_no");
	}
	public static void StopGameStop() {
		// This clears the shared backdrop even when another screen loaded it. StopGameStop should
		// therefore not run while the help or cleared screen still needs that backdrop.
		Textures.t_black_back = null;
		Textures.t_game_stop_prompt = null;
		Textures.t_b_yes = null;
		Textures.t_b_no = null;
		Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// success chooses the success or failure background. Only on success are the tweet button and
	/// a record badge loaded, and new_record picks which badge. On failure, t_b_tweet and
	/// t_cleared_record keep their earlier values, which are null after StopCleared.
	/// </summary>
	public static void StartCleared( bool success, bool new_record ) {
		Textures.t_black_back = (Texture2D)Resources.Load("black_back");
		Textures.t_cleared_title = (Texture2D)Resources.Load("cleared_title");
		Textures.t_b_back = (Texture2D)Resources.Load("b_back");
		if ( success == true ) {
			Textures.t_cleared_back = (Texture2D)Resources.Load("cleared_success_back");
			Textures.t_b_tweet = (Texture2D)Resources.Load("b_tweet");
			if ( new_record) {
				Textures.t_cleared_record = (Texture2D)Resources.Load("cleared_new_record");
			} else {
				Textures.t_cleared_record = (Texture2D)Resources.Load("cleared_record");
			}
		} else {
			Textures.t_cleared_back = (Texture2D)Resources.Load("cleared_failure_back");
		}
		// Every prom icon is loaded, not only the one chosen in StartTitle, so the cleared screen
		// can index any of them.
		for ( int i = 0; i < Data.PROM_ICON_MAX; i++ )
		Textures.t_cleared_prom[i] = (Texture2D)Resources.Load("prom_icon_" + i);
	}
	public static void StopCleared() {
		Textures.t_black_back = null;
		Textures.t_cleared_title = null;
		Textures.t_b_back = null;
		Textures.t_cleared_back = null;
		// Nulling the tweet button and record badge is harmless after a failure run that never
		// loaded them.
		Textures.t_b_tweet = null;
		Textures.t_cleared_record = null;
		for ( int i = 0; i < Data.PROM_ICON_MAX; i++ )
		Textures.t_cleared_prom[i] = null;
		Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// The first description comes from ChangeWeapon(0), which loads weapon_desc_0 and also runs an
	/// unused-asset sweep before the remaining weapon-screen textures load.
	/// </summary>
	public static void StartWeapon() {
		Textures.t_weapon_title = (Texture2D)Resources.Load("weapon_title");
		ChangeWeapon(0);
		Textures.t_weapon_level_back = (Texture2D)Resources.Load("weapon_level_back");
		Textures.t_weapon_nlevel_back = (Texture2D)Resources.Load("weapon_nlevel_back");
		Textures.t_b_next = (Texture2D)Resources.Load("b_next");
		Textures.t_b_prev = (Texture2D)Resources.Load("b_prev");
		Textures.t_b_back = (Texture2D)Resources.Load("b_back");
	}
	/// <summary>
	/// Drops the current description, sweeps unused assets, and then loads the one for index. For
	/// example, index 2 loads weapon_desc_2. An index with no matching resource leaves
	/// t_weapon_desc null, and every call costs a full unused-asset sweep.
	/// </summary>
	public static void ChangeWeapon( int index ) {
		Textures.t_weapon_desc = null;
		Resources.UnloadUnusedAssets();
		Textures.t_weapon_desc = (Texture2D)Resources.Load("weapon_desc_" + index);
	}
	public static void StopWeapon() {
		Textures.t_weapon_title = null;
		Textures.t_weapon_level_back = null;
		Textures.t_weapon_nlevel_back = null;
		Textures.t_b_next = null;
		Textures.t_b_prev = null;
		// t_b_back is the same field that StartCleared fills, so this also clears the cleared
		// screen's back button.
		Textures.t_b_back = null;
		Resources.UnloadUnusedAssets();
	}
}
