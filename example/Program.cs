/*
 * Drives the game from standard input. Start clears the engine, registers the scenes and loads
 * scene 0 with one frame, and Main then hands each line to Command until input ends or
 * Application.Quit sets Engine.quit. Command splits the line into words and finds the objects it
 * names through Find. It prints the error of any failed command instead of throwing. It then runs
 * one frame even after a failure, so button handlers and their effects settle before the next
 * line; only wait skips that frame.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The example host: does Unity's part for the game's scripts. It loads scene 0, runs a frame, then
/// takes one command a line from standard input (see README), each followed by one frame.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Command (line);
	}

	public static void Start ()
	{
		Engine.Reset ();
		Scenes.Register ();
		SceneManager.LoadScene (0);
		Engine.Frame ();
	}

	public static void Command (string line)
	{
		// Quoted words keep their spaces and lose their quotes: show "Main Player" gives the two
		// words show and Main Player.
		string[] words = Regex.Matches (line, "\"[^\"]*\"|\\S+").Select (m => m.Value.Trim ('"')).ToArray ();
		if (words.Length == 0)
			return;
		try {
			switch (words [0]) {
			case "wait":
				// The 1e-6 margin absorbs rounding in the 1/60 steps, so wait 1 runs exactly 60
				// frames, not 61.
				double end = Engine.unscaledTime + double.Parse (words [1], CultureInfo.InvariantCulture) - 1e-6;
				while (Engine.unscaledTime < end && !Engine.quit)
					Engine.Frame ();
				// Returns before the trailing frame, which wait has already run.
				return;
			case "key":
				// Frame clears the key at its end, so Input.GetKeyDown sees it only during the
				// frame that this command runs.
				Engine.key = Enum.Parse<KeyCode> (words [1]);
				break;
			case "click":
				GameObject target = Find (words [1]);
				Button button = target.GetComponent<Button> ();
				// The button must be enabled and interactable, and its object active with all its
				// parents.
				if (button != null && button.enabled && button.interactable && target.activeInHierarchy)
					button.onClick.Invoke ();
				else
					Console.WriteLine (words [1] + " cannot be clicked");
				break;
			case "touch":
			case "stay":
			case "leave":
			case "bump":
				Contact (words [0], Find (words [1]), Find (words [2]));
				break;
			case "show":
				Console.WriteLine (Show (Find (words [1])));
				break;
			case "set":
				string[] path = words [2].Split ('.');
				// For example, set "Main Player" vThirdPersonMotor.currentHealth 0 picks the first
				// component whose exact type name matches. A field of that name wins over a
				// property, and the value is converted with the invariant culture.
				Component component = Find (words [1]).GetComponents<Component> ().First (c => c.GetType ().Name == path [0]);
				FieldInfo field = component.GetType ().GetField (path [1]);
				PropertyInfo property = component.GetType ().GetProperty (path [1]);
				object value = Convert.ChangeType (words [3], field?.FieldType ?? property.PropertyType, CultureInfo.InvariantCulture);
				if (field != null)
					field.SetValue (component, value);
				else
					property.SetValue (component, value);
				break;
			default:
				Console.WriteLine ("Unknown command: " + words [0]);
				break;
			}
		} catch (Exception e) {
			Console.WriteLine ("Cannot do '" + line + "': " + e.Message);
		}
		Engine.Frame ();
	}

	/// <summary>The object of that name, an active one first, inactive ones too.</summary>
	public static GameObject Find (string name) =>
		Engine.objects.Where (g => g.name == name).OrderBy (g => !g.activeInHierarchy).FirstOrDefault ()
			?? throw new ArgumentException ("no object named " + name);

	/// <summary>
	/// Both objects need to be active and to have an enabled collider. Each one then gets the
	/// other's collider, or for bump a Collision that wraps it, so scripts on either side react.
	/// </summary>
	static void Contact (string kind, GameObject a, GameObject b)
	{
		Collider colliderA = a.GetComponent<Collider> (), colliderB = b.GetComponent<Collider> ();
		if (!a.activeInHierarchy || !b.activeInHierarchy || colliderA?.enabled != true || colliderB?.enabled != true) {
			Console.WriteLine ("No contact between " + a.name + " and " + b.name);
			return;
		}
		string message = kind == "touch" ? "OnTriggerEnter" : kind == "stay" ? "OnTriggerStay" : kind == "leave" ? "OnTriggerExit" : "OnCollisionEnter";
		a.SendMessage (message, kind == "bump" ? new Collision { collider = colliderB } : colliderB);
		b.SendMessage (message, kind == "bump" ? new Collision { collider = colliderA } : colliderA);
	}

	static string Show (GameObject g)
	{
		// The Transform is left out of the list below, since its position is printed here.
		string s = g.name + ": active " + g.activeSelf + ", in hierarchy " + g.activeInHierarchy + ", tag " + g.tag + ", position " + g.transform.position;
		foreach (Component c in g.GetComponents<Component> ().Where (c => !(c is Transform))) {
			s += "\n  " + c.GetType ().Name + ":";
			foreach (MemberInfo m in c.GetType ().GetMembers (BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
				if ((m is FieldInfo || m is PropertyInfo) && m.DeclaringType != typeof (Component) && m.DeclaringType != typeof (UnityEngine.Object))
					s += " " + m.Name + "=" + Text (m is FieldInfo f ? f.GetValue (c) : ((PropertyInfo) m).GetValue (c));
		}
		return s;
	}

	/// <summary>
	/// Lists are printed recursively in brackets, strings as they are, and null as the word null.
	/// </summary>
	static string Text (object value) => value is IEnumerable list && !(value is string)
		? "[" + string.Join (", ", list.Cast<object> ().Select (Text)) + "]"
		: Convert.ToString (value ?? "null", CultureInfo.InvariantCulture);
}
