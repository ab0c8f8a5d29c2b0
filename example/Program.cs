// The host's part: loads the first scene, then plays frames on typed input (wait S, click X Y, touch X Y) and prints
// what the screen shows after each line. Run with "touch" for a multi-touch device.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Input.multiTouchEnabled = args.Contains("touch");
Scenes.Register();
Engine.Load("SplashScreen");
Show();
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	float[] numbers = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
	switch (words.FirstOrDefault())
	{
		case "wait": Engine.Play(numbers[0]); break;
		case "click": Engine.Click(numbers[0], numbers[1]); break;
		case "touch": Engine.Touch(numbers[0], numbers[1]); break;
		default: Console.WriteLine("type: wait S | click X Y | touch X Y"); continue;
	}
	Show();
}

static void Show()
{
	GameObject[] live = Engine.Live();
	Console.WriteLine($"scene {Application.loadedLevelName}, time {Time.time:0.00}");
	foreach (GameObject o in live)
	{
		if (o.GetComponent<TextMesh>() is TextMesh label)
		{
			Console.WriteLine($"  {o.name}: {label.text}");
		}
		if (o.GetComponent<GUITexture>() is GUITexture picture)
		{
			Console.WriteLine($"  {o.name}: [{picture.texture?.name}]");
		}
	}
	Console.WriteLine("  sounds: " + string.Join(", ", AudioSource.played.Select(c => c?.name)));
	AudioSource.played.Clear();
	Console.WriteLine("  tags: " + string.Join(", ", live.Where(o => o.tag != "Untagged").GroupBy(o => o.tag).Select(g => $"{g.Key} {g.Count()}")));
}
