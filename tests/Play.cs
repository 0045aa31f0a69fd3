using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Reflection.Emit;
using UnityEngine;

// Starts the game through the start's scene builder, with a prefs file of the test's own, and keeps what it
// prints (errors too).
public static class Play
{
	public static StringWriter console;
	public static string prefs_path;

	// Prefs as the file holds them: one "key<TAB>value" a line.
	public static void Start(string prefs = "")
	{
		// A fresh temp file each start, so prefs written by an earlier test never carry into the
		// next.
		prefs_path = Path.GetTempFileName();
		File.WriteAllText(prefs_path, prefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs_path);
		Restart();
	}

	// As a new process would: the scripts' statics as first set, then the start.
	public static void Restart()
	{
		// The runtime runs a static constructor only once, so this calls each one again through
		// emitted IL. That puts every static field back to its first value. Open generic
		// definitions have no initializer that can be called, so they are skipped.
		foreach (Type type in typeof(Data).Assembly.GetTypes())
		{
			if (type.TypeInitializer == null || type.IsGenericTypeDefinition) continue;
			DynamicMethod initialize = new DynamicMethod("initialize", null, null, type.Module, true);
			ILGenerator code = initialize.GetILGenerator();
			code.Emit(OpCodes.Call, type.TypeInitializer);
			code.Emit(OpCodes.Ret);
			initialize.Invoke(null, null);
		}
		// Set after the reset so this writer holds only what this start prints.
		console = new StringWriter();
		Console.SetOut(console);
		Console.SetError(console);
		Host.Start();
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands) Host.Run(command);
	}

	// The textures the last frame drew, in the order drawn.
	public static string Drawn()
	{
		return string.Join(" ", Player.drawn.ConvertAll(drawn => drawn.texture.name));
	}

	// Taps the middle of where the texture was drawn.
	public static void Tap(string texture)
	{
		Rect rect = Player.drawn.Find(drawn => drawn.texture.name == texture).rect;
		// Invariant formatting keeps "." as the decimal point whatever the culture.
		Host.Run(FormattableString.Invariant($"tap {rect.x + rect.width / 2} {rect.y + rect.height / 2}"));
	}

	public static Game game => ((Manager)UnityEngine.Object.FindObjectsOfType(typeof(Manager))[0]).game;

	// From the title: the help page, a tap, the count-down; then the round is in play.
	public static void StartRound()
	{
		Tap("title_start");
		// The 3.6 seconds cover the whole count-down, which reaches play at 0.6 + 1.5 + 1.5.
		Run("tap 300 300", "wait 3.6");
	}

	// The digits drawn in a row from where the texture was drawn (else all of them), "." for the dot.
	public static string Digits(string after = null)
	{
		Rect start = after == null ? new Rect(0, 0, Screen.width, Screen.height) : Player.drawn.Find(drawn => drawn.texture.name == after).rect;
		// Same row means y from start.y up to but not including start.y + height, and x no less
		// than start.x.
		List<(Texture texture, Rect rect, Color color)> digits = Player.drawn.FindAll(drawn => drawn.texture.name.StartsWith("num_") && drawn.rect.x >= start.x && drawn.rect.y >= start.y && drawn.rect.y < start.y + start.height);
		// Strips the four-letter "num_" prefix: "num_7" gives "7".
		return string.Concat(digits.ConvertAll(digit => digit.texture.name == "num_dot" ? "." : digit.texture.name.Substring(4)));
	}

	// The aliens the start shows on screen, not lifted: UFO id, alien id, x, y.
	public static List<int[]> Aliens()
	{
		List<int[]> aliens = new List<int[]>();
		foreach (Match alien in Regex.Matches(Host.State(), @"^alien (\d+) (\d+) at (\d+),(\d+)$", RegexOptions.Multiline))
		{
			aliens.Add(Array.ConvertAll(new[] { 1, 2, 3, 4 }, group => int.Parse(alien.Groups[group].Value)));
		}
		return aliens;
	}

	public static void Swipe(int[] alien)
	{
		// Moves 100 towards a smaller y; in these tests a drag to a larger y lifts nothing.
		Run($"drag {alien[2]} {alien[3]} {alien[2]} {alien[3] - 100}");
	}

	// Swipes up each alien in reach until the round leaves play, then waits for the screen that follows.
	public static void ClearRound()
	{
		while (game.running)
		{
			// Only aliens with y under 760 are swiped; with none in reach it waits 0.2 s and looks
			// again.
			int[] alien = Aliens().Find(found => found[3] < 760);
			if (alien == null) Run("wait 0.2");
			else Swipe(alien);
		}
		Run("wait 3.5");
	}
}
