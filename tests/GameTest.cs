using System;
using System.IO;
using UnityEngine;

// Engine state is static, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the example host from cleared PlayerPrefs and drives it with its own commands.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;

	protected GameTest ()
	{
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		Program.Start ();
	}

	public void Dispose () => Console.SetOut (console);

	/// <summary>What the action printed.</summary>
	protected string Printed (Action action)
	{
		int from = output.GetStringBuilder ().Length;
		action ();
		return output.ToString ().Substring (from);
	}

	protected string Run (params string[] commands) => Printed (() => Array.ForEach (commands, Program.Command));

	protected static GameObject Find (string name) => Program.Find (name);
	protected static T Get<T> (string name) => Program.Find (name).GetComponent<T> ();
	protected static bool Exists (string name) => Engine.objects.Exists (g => g.name == name);

	/// <summary>Saves progress up to mission n, restarts and chooses it from the menu.</summary>
	protected string OpenMission (int n)
	{
		PlayerPrefs.SetInt ("UnLockLevels", n - 1);
		Program.Start ();
		return Run ("click Play", "click Mission" + n);
	}

	/// <summary>Opens mission n, lets its statement type out and presses its OK.</summary>
	protected string StartMission (int n) => OpenMission (n) + Run ("wait 3", "click MissionOk");
}
