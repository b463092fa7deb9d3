using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's scene is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and loads the game as play/ does.
public class Game {
	protected GameManager manager;
	protected CharacterModel hero;
	protected CameraMovement camera;
	protected Monster monster;
	protected Weapon weapon;

	public Game() {
		Host.Clear();
		manager = Program.Load();
		hero = manager.character.model;
		camera = (CameraMovement)manager.gameObject.GetComponentInChildren(typeof(CameraMovement));
		monster = (Monster)manager.monsterFolder.GetComponentInChildren(typeof(Monster));
		weapon = manager.character.weapon;
	}

	// Holds the key that long, then lets go of it in the next frame.
	protected static void Hold(string key, float seconds) {
		Host.Press(key);
		Program.Wait(seconds);
		Host.Release(key);
		// The extra frame lets the scripts see the key up before the next step begins.
		Program.Wait(1 / 60f);
	}

	/// <summary>
	/// Returns what play wrote to the console. The finally puts the console back even when play
	/// throws, so a failed test does not swallow later output.
	/// </summary>
	protected static string Printed(Action play) {
		TextWriter screen = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try {
			play();
		}
		finally {
			Console.SetOut(screen);
		}
		// Carriage returns are dropped so that expected text can use \n alone on any platform.
		return printed.ToString().Replace("\r", "");
	}

	protected BoxCollider heroBox {
		get { return (BoxCollider)((GameObject)hero.modelObject).GetComponent(typeof(BoxCollider)); }
	}

	protected static void AssertNear(Vector3 expected, Vector3 actual) {
		// Vectors count as equal within a distance of 0.01.
		Assert.True(Vector3.Magnitude(expected - actual) < 0.01f, "expected (" + expected.x + ", " + expected.y + ", " + expected.z + "), was (" + actual.x + ", " + actual.y + ", " + actual.z + ")");
	}

	protected static void AssertColor(float brightness, Renderer renderer) {
		Color color = renderer.material.color;
		AssertNear(new Vector3(brightness, brightness, brightness), new Vector3(color.r, color.g, color.b));
	}
}
