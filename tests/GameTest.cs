using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays a fresh flight scene, built as the example builds it.</summary>
public abstract class GameTest
{
	protected FlightScene s;

	protected MoveAirPlane Mover { get { return s.dragon.GetComponent<MoveAirPlane>(); } }

	protected static GameManager Manager { get { return SingeltonBase<GameManager>.Instance; } }

	protected static GameManager.GameState State { get { return Manager.GetCurrentGameState(); } }

	/// <summary>Builds the level's scene; the statics that a player keeps across levels start over.</summary>
	protected FlightScene Build(int episode = 1, int level = 2)
	{
		Console.SetError(TextWriter.Null);
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Constants.AIRCRAFT_STARTED = false;
		MoveAirPlane.TutorialState = 0;
		MoveAirPlane.LoadMenuCalled = false;
		SwitchCameras.currentCamera = 0;
		GroundTrigger.triggered = 0;
		return s = FlightScene.Build(episode, level);
	}

	/// <summary>Builds the level and plays its first frame, in which the scripts start.</summary>
	protected FlightScene Level(int episode = 1, int level = 2)
	{
		Build(episode, level);
		Host.Frame();
		return s;
	}

	protected static void Click(string name) { GameObject.Find(name).SendMessage("OnClick"); }

	protected void Send(string message, string name) { s.Contact(message, GameObject.Find(name)); }

	protected static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

	/// <summary>An euler angle in (-180, 180].</summary>
	protected static float Signed(float angle) { return angle > 180f ? angle - 360f : angle; }
}
