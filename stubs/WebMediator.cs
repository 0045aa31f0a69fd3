// Stand-in for the game's native ad / share / score plug-in, which no registry serves: each call says
// on the console what it was given; nothing is shown or sent anywhere.
using UnityEngine;

public static class WebMediator
{
	public static void Install()
	{
		Debug.Log("WebMediator.Install");
	}

	// The ad banner.
	public static void Show()
	{
		Debug.Log("WebMediator.Show");
	}

	public static void Hide()
	{
		Debug.Log("WebMediator.Hide");
	}

	// The ad wall.
	public static void ShowAppC()
	{
		Debug.Log("WebMediator.ShowAppC");
	}

	public static void PreloadNendWeb()
	{
		Debug.Log("WebMediator.PreloadNendWeb");
	}

	public static void RemoveNendWeb()
	{
		Debug.Log("WebMediator.RemoveNendWeb");
	}

	public static void DoTweet(string text)
	{
		Debug.Log("WebMediator.DoTweet: " + text);
	}

	public static void UpdateScore(int score)
	{
		Debug.Log("WebMediator.UpdateScore: " + score);
	}

	// Ends the app.
	public static void Quit()
	{
		Debug.Log("WebMediator.Quit");
		Application.Quit();
	}
}
