// The start: does the Unity player's part for the flight level. Arguments: EPISODE LEVEL (1 1 is the
// tutorial). Then one command a line on standard input, each answered by a status line:
//   wait S | click NAME | key NAME | release NAME | axis NAME V | tilt X Y Z | slide NAME V
//   hit NAME | leave NAME | touch NAME | lift NAME | tap
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		if (args.Length != 2)
		{
			Console.WriteLine("usage: EPISODE LEVEL, then commands on standard input");
			return 2;
		}
		FlightScene scene = FlightScene.Build(int.Parse(args[0]), int.Parse(args[1]));
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			string error = Command(words, scene);
			Console.WriteLine(error ?? scene.Status());
		}
		return 0;
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	/// <summary>Carries out one command; gives an error message, or null.</summary>
	static string Command(string[] w, FlightScene scene)
	{
		GameObject target = w.Length > 1 ? GameObject.Find(w[1]) : null;
		switch (w[0])
		{
			case "wait": Host.Run(Number(w[1])); return null;
			case "key": Host.SetKey(w[1], true); return null;
			case "release": Host.SetKey(w[1], false); return null;
			case "axis": Host.SetAxis(w[1], Number(w[2])); return null;
			case "tilt": Host.Tilt(Number(w[1]), Number(w[2]), Number(w[3])); return null;
			case "tap": Host.Tap(); return null;
		}
		if (target == null) return "no active object named " + (w.Length > 1 ? w[1] : "(none)");
		switch (w[0])
		{
			case "click": target.SendMessage("OnClick"); return null;
			case "slide": target.GetComponent<UISlider>().sliderValue = Number(w[2]); return null;
			case "hit": scene.Contact("OnCollisionEnter", target); return null;
			case "leave": scene.Contact("OnCollisionExit", target); return null;
			case "touch": scene.Contact("OnTriggerEnter", target); return null;
			case "lift": scene.Contact("OnTriggerExit", target); return null;
		}
		return "unknown command " + w[0];
	}
}
