using System;
using System.IO;
using System.Reflection.Emit;
using UnityEngine;

// Starts the game through the start's scene builder, with a prefs file of the test's own, and keeps what it prints.
public static class Play
{
	public static StringWriter console;
	public static string prefs_path;

	// Prefs as the file holds them: one "key<TAB>value" a line.
	public static void Start(string prefs = "")
	{
		prefs_path = Path.GetTempFileName();
		File.WriteAllText(prefs_path, prefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs_path);
		Restart();
	}

	// As a new process would: the scripts' statics as first set, then the start.
	public static void Restart()
	{
		foreach (Type type in typeof(Data).Assembly.GetTypes())
		{
			if (type.TypeInitializer == null || type.IsGenericTypeDefinition) continue;
			DynamicMethod initialize = new DynamicMethod("initialize", null, null, type.Module, true);
			initialize.GetILGenerator().Emit(OpCodes.Call, type.TypeInitializer);
			initialize.GetILGenerator().Emit(OpCodes.Ret);
			initialize.Invoke(null, null);
		}
		console = new StringWriter();
		Console.SetOut(console);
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
		Host.Run(FormattableString.Invariant($"tap {rect.x + rect.width / 2} {rect.y + rect.height / 2}"));
	}
}
