/*
 * Each test starts a fresh game through Play with its own prefs text, drives it with tap, drag and
 * wait commands, and checks the textures drawn, the digits read off them, the Game's fields and
 * the prefs file. A .TOTAL_ALIEN pref sets the level before the start, and with it the weapon uses
 * a round gets. Alien points come from Host.State, in pixels from the top left. A wait of S
 * seconds runs round(S × 30) frames plus the one every command adds, so timing checks allow about
 * a frame of slack.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// A round: count-down, swipe, waves, weapons, pause, clear, share and time up.
public class RoundTests
{
	[Fact]
	public void RoundStartsOnTheHelpPageThenCountsDownThenPlays()
	{
		Play.Start();
		Play.Tap("title_start");
		Assert.Equal("black_back help", Play.Drawn());
		// The tap leaves the help page; 0.6 s later the first count-down texture is up and the
		// music has not begun.
		Play.Run("tap 300 300", "wait 0.6");
		Renderer count_up = GameObject.Find("count_up").renderer;
		Assert.Equal("speech_start_1", count_up.material.mainTexture.name);
		Assert.False(GameObject.Find("BGM").audio.isPlaying);
		Play.Run("wait 1.5");
		Assert.Equal("speech_start_2", count_up.material.mainTexture.name);
		Assert.True(GameObject.Find("BGM").audio.isPlaying);
		Assert.Equal(Game.GAME_COUNT, Play.game.state);
		Play.Run("wait 1.5");
		Assert.Equal(Game.GAME_PLAY, Play.game.state);
		// The counter starts at 145 and drops by one for each alien lifted.
		Assert.Equal("145", Play.Digits("game_count_back"));
		float time = Play.game.time;
		Play.Run("wait 1");
		// wait 1 runs 30 frames and Run adds one, so about 31/30 ≈ 1.03 s pass.
		Assert.InRange(Play.game.time - time, 1, 1.1f);
	}

	[Fact]
	public void SwipingUpLiftsAliensAndAnEmptiedUfoFallsForTheNextWave()
	{
		Play.Start();
		Play.StartRound();
		int[] alien = Play.Aliens()[0];
		// A downward drag and then a plain tap must lift nothing, so the counter stays at 145.
		Play.Run($"drag {alien[2]} {alien[3]} {alien[2]} {alien[3] + 100}");
		alien = Play.Aliens()[0];
		Play.Run($"tap {alien[2]} {alien[3]}");
		Assert.Equal("145", Play.Digits("game_count_back"));
		// A finger held where aliens walk may take more than the one it went down on.
		Mover first = Play.game.mover[0];
		Play.Swipe(Play.Aliens()[0]);
		Assert.InRange(first.alien_manager.alien_count, 1, 2);
		// alien_count is the number taken from that UFO, so the counter reads 145 minus it.
		Assert.Equal((145 - first.alien_manager.alien_count).ToString(), Play.Digits("game_count_back"));

		while (Play.game.mover_info_pos == 0) Play.Swipe(Play.Aliens()[0]);
		// The first UFO's ten aliens are gone: 145 − 10 = 135.
		Assert.Equal("135", Play.Digits("game_count_back"));
		Assert.True(first.smoke.isPlaying);
		// The emptied UFO has left mover[0] for the next wave's UFO, and it falls.
		Assert.NotSame(first, Play.game.mover[0]);
		float height = first.transform.position.y;
		Play.Run("wait 0.5");
		Assert.True(first.transform.position.y < height);
		// The camera has followed the next wave's UFO.
		Assert.Equal(Play.game.mover[0].transform.position.x, Camera.main.transform.position.x, 3);
		Assert.Equal(Play.game.mover[0].transform.position.y, Camera.main.transform.position.y, 3);
	}

	// Two fingers, the second on the alien.
	static void Catch(int[] alien)
	{
		// The first finger drags from (100,500) to (200,500) while the second holds still on the
		// alien; four numbers a finger make eight.
		Play.Run($"drag 100 500 200 500 {alien[2]} {alien[3]} {alien[2]} {alien[3]}");
	}

	[Fact]
	public void CatcherLiftsAWholeUfoForOneUseAndGoesAtNone()
	{
		// A total of 4000 is level 3, with three catcher uses.
		Play.Start(".TOTAL_ALIEN\t4000\n");
		Play.StartRound();
		Play.Tap("game_weapon_catcher");
		Assert.Contains("game_weapon_catcher game_weapon_3", Play.Drawn());
		// Two fingers with no alien under either lift nothing, and the later game_weapon_2 shows
		// no use was spent.
		Play.Run("drag 100 500 200 500 100 300 200 300");
		Assert.Equal("145", Play.Digits("game_count_back"));
		Catch(Play.Aliens()[0]);
		Assert.True(Play.game.catcher_audio.audio.isPlaying);
		// One catch takes the whole first UFO of ten.
		Assert.Equal("135", Play.Digits("game_count_back"));
		Assert.Contains("game_weapon_catcher game_weapon_2", Play.Drawn());

		// A total of 1000 gives a single use; once it is spent the button goes, weapon is back to
		// 0 and the arms hide.
		Play.Start(".TOTAL_ALIEN\t1000\n");
		Play.StartRound();
		Play.Tap("game_weapon_catcher");
		Catch(Play.Aliens()[0]);
		Assert.Equal("135", Play.Digits("game_count_back"));
		Assert.DoesNotContain("game_weapon_catcher", Play.Drawn());
		Assert.Equal(0, Play.game.weapon);
		Assert.False(Play.game.catcher_arm_l.activeSelf);
	}

	[Fact]
	public void ThunderShakesTheCameraAndEmptiesTheUfoTapped()
	{
		// A total of 17000 is the top level: three catchers and three thunders.
		Play.Start(".TOTAL_ALIEN\t17000\n");
		Play.StartRound();
		Play.Tap("game_weapon_catcher");
		while (Play.game.mover_info_pos < 2)
		{
			Catch(Play.Aliens()[0]);
			Play.Run("wait 0.5");
		}
		// The third wave has two UFOs: tap the second where the first does not cover it.
		Mover first = Play.game.mover[0], second = Play.game.mover[1];
		Play.Tap("game_weapon_thunder");
		Vector3 point = Camera.main.WorldToScreenPoint(second.transform.Find("ufo").position);
		// The x offset adds +8, −16, +24, −32…, so the point tries centre +8, −8, +16, −16… until
		// only one ufo collider lies under it.
		for (int step = 0; Array.FindAll(Physics.RaycastAll(Camera.main.ScreenPointToRay(point)), hit => hit.collider.gameObject.name == "ufo").Length > 1; step++)
		{
			point.x += (step % 2 == 0 ? 1 : -1) * 8 * (step + 1);
		}
		float eye = Camera.main.transform.position.x;
		// Screen.height − y turns Unity's bottom-up screen y into the top-left pixels Run takes.
		Play.Run(FormattableString.Invariant($"tap {point.x} {Screen.height - point.y}"));
		Assert.NotEqual(eye, Camera.main.transform.position.x);
		Play.Run("wait 1");
		Assert.Equal(eye, Camera.main.transform.position.x, 0);
		// The tapped UFO lost all ten while the first lost none.
		Assert.Equal(10, second.alien_manager.alien_count);
		Assert.Equal(0, first.alien_manager.alien_count);
		Assert.Contains("game_weapon_thunder game_weapon_2", Play.Drawn());
	}

	[Fact]
	public void PauseStopsTheTimeUntilNoAndYesLeavesForTheTitle()
	{
		Play.Start();
		Play.StartRound();
		Play.Tap("game_stop");
		Assert.Contains("black_back game_stop_prompt b_yes b_no", Play.Drawn());
		float time = Play.game.time;
		Play.Run("wait 1");
		// While the prompt is up the round's time does not move at all.
		Assert.Equal(time, Play.game.time);
		Play.Tap("b_no");
		Play.Run("wait 1");
		Assert.True(Play.game.time > time + 0.9f);
		Play.Tap("game_stop");
		Play.Tap("b_yes");
		Assert.StartsWith("title ", Play.Drawn());

		// During the count-down too: it waits, then goes on.
		Play.Tap("title_start");
		Play.Run("tap 300 300");
		Play.Tap("game_stop");
		// Four seconds is longer than the count-down, yet the prompt is still up.
		Play.Run("wait 4");
		Assert.Contains("game_stop_prompt", Play.Drawn());
		Play.Tap("b_no");
		Play.Run("wait 4");
		Assert.Equal(Game.GAME_PLAY, Play.game.state);
		// Player writes a script's exception to the console and goes on, so this catches one
		// thrown in any frame above.
		Assert.DoesNotContain("Exception", Play.console.ToString());
	}

	[Fact]
	public void ClearingShowsTheTimeAndKeepsOnlyABetterOne()
	{
		Play.Start(".TOTAL_ALIEN\t900\n");
		Play.StartRound();
		Play.ClearRound();
		float time = Play.game.time;
		string record = Data.RecordFloatToStr(time);
		Assert.Matches(@"^\d\d\.\d\d\d$", record);
		Assert.StartsWith("black_back cleared_title cleared_success_back cleared_new_record b_back b_tweet num_", Play.Drawn());
		Assert.Equal(record.TrimStart('0'), Play.Digits().TrimStart('0'));
		Assert.Contains("WebMediator.UpdateScore: " + (int)(time * 1000) + "\n", Play.console.ToString());
		Assert.Contains(".CLEARED_RECORD\t" + record + "\n", File.ReadAllText(Play.prefs_path));
		// The 145 aliens of the round are added to the saved 900: 1045.
		Assert.Equal(1045, PlayerPrefs.GetInt(".TOTAL_ALIEN"));
		Play.Tap("b_back");
		Assert.Equal(record.TrimStart('0'), Play.Digits("title_record").TrimStart('0'));

		// A saved 10.000 beats these clears, so the old record stays, no score is sent and the
		// file is unchanged.
		Play.Start(".CLEARED_RECORD\t10.000\n");
		Play.StartRound();
		Play.ClearRound();
		Assert.StartsWith("black_back cleared_title cleared_success_back cleared_record ", Play.Drawn());
		Assert.DoesNotContain("UpdateScore", Play.console.ToString());
		Assert.Equal(".CLEARED_RECORD\t10.000\n", File.ReadAllText(Play.prefs_path));
	}

	[Fact]
	public void TweetSendsTheTimeWithTheTagOfTheSystemLanguage()
	{
		Play.Start();
		Play.StartRound();
		Play.ClearRound();
		string text = Data.APP_ANDROID + Data.TITLE + Data.RecordFloatToStr(Play.game.time) + " 秒を記録 " + Data.LINK_ANDROID;
		Play.Tap("b_tweet");
		// The tag depends on Application.systemLanguage; Japanese gives the jp form.
		Assert.EndsWith("WebMediator.DoTweet: " + text + " #android\n", Play.console.ToString());
		Application.systemLanguage = SystemLanguage.Japanese;
		Play.Tap("b_tweet");
		Application.systemLanguage = SystemLanguage.English;
		Assert.EndsWith("WebMediator.DoTweet: " + text + " #androidjp\n", Play.console.ToString());
	}

	[Fact]
	public void TimeUpSendsTheUfosAwayAndShowsTheFailureScreen()
	{
		Play.Start(".CLEARED_RECORD\t42.195\n");
		Play.StartRound();
		Mover first = Play.game.mover[0];
		Play.Run("wait 90", "wait 2");
		// Two seconds after time up each UFO grows for half a second, then goes.
		Assert.True(first != null);
		Play.Run("wait 0.5");
		// Unity objects compare equal to null once destroyed, which is why == and not "is null" is
		// used.
		Assert.True(first == null);
		Play.Run("wait 1");
		Assert.Equal("black_back cleared_title cleared_failure_back b_back", Play.Drawn());
		Play.Tap("b_back");
		Assert.Equal("42.195", Play.Digits("title_record"));
		// Time up leaves the saved record and the file as they were.
		Assert.Equal(".CLEARED_RECORD\t42.195\n", File.ReadAllText(Play.prefs_path));
	}

	[Fact]
	public void ASecondStartShowsTheBestTimeAndLevelTheFirstSaved()
	{
		Play.Start(".TOTAL_ALIEN\t900\n");
		Play.StartRound();
		Play.ClearRound();
		string record = Data.RecordFloatToStr(Play.game.time);
		Play.Tap("b_back");
		Play.Run("quit");
		// Restart resets the statics and starts again, so only the prefs file carries the record
		// and the level.
		Play.Restart();
		Assert.Equal(record.TrimStart('0'), Play.Digits("title_record").TrimStart('0'));
		Play.Tap("title_weapon");
		// 900 + 145 = 1045 lifted is level 2.
		Assert.Contains("weapon_level_back num_2 ", Play.Drawn());
	}
}
