using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the scenes that example/ lays out and plays them as a player would. Screen points: player 1's
// buttons Blue, GatherBlue, KillerBlue, Res, Nuke, Mag at x 35 to 335 step 60, player 2's at x 465 to 765, all at
// y 455; the pause control at (400, 455); Resume (320, 240) and Quit (480, 240); player 1's half x < 400.
public abstract class Play
{
	protected Play()
	{
		Scenes.Register();
		Time.timeScale = 1;
		Input.multiTouchEnabled = false;
		AudioSource.played.Clear();
	}

	// The level, one second in: both stores hold 50.
	protected static void StartGame()
	{
		Engine.Load("Game");
		Engine.Play(1.1f);
	}

	// Chooses a thing with player 1's or 2's button at (button, 455), then clicks the field at (x, y).
	protected static void Place(float button, float x, float y)
	{
		Engine.Click(button, 455);
		Engine.Click(x, y);
	}

	protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	protected static string Text(string label) => Get<TextMesh>(label).text;

	protected static string[] Heard() => AudioSource.played.Select(c => c.name).ToArray();

	protected static void Until(Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds / 0.02 && !done(); i++)
		{
			Engine.Frame();
		}
		Assert.True(done());
	}
}
