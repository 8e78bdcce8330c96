using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Every test starts from an empty engine and fails if a script threw; tests run one at a time, as the engine
// is one per process.
[Collection("Host")]
public abstract class HostTest : IDisposable
{
	protected HostTest()
	{
		Host.Reset();
		UnityEngine.Random.seed = 1;
	}

	public void Dispose() { Assert.Equal(0, Host.Exceptions); }

	// Loads one of the example's scenes, as the player would reach it.
	protected static void Load(int scene)
	{
		Program.Setup();
		Host.LoadLevel(scene);
		Host.Frame();
	}

	// Plays the example's commands: wait, tap, hold, release, button, set, seed.
	protected static void Play(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	protected static T Find<T>() where T : Object { return (T)Object.FindObjectOfType(typeof(T)); }
}
