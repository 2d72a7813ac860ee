/*
 * Turns each typed line into one action on the Engine. Run splits the line into words with Split,
 * and Do picks the action by the first word and passes the remaining words as arguments. Find
 * resolves object names for Touching and for the move, wheel and get commands. Get walks a dotted
 * path by reflection, and Show formats the value it reaches. All output goes through Say. The
 * constructor must run before any command, since it resets the Engine and loads the first scene of
 * the build list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does Unity's part for the typed commands: loads the scenes of the build list, steps the frames
/// and turns what the player types into input, contacts and readings. Coordinates are screen
/// pixels from the top left.
/// </summary>
public class Host
{
	/// <summary>
	/// Reset runs before the build list is set and scene 0 is loaded, so each Host starts with no
	/// objects, empty preferences and a zero clock.
	/// </summary>
	public Host()
	{
		Engine.Reset();
		Engine.Scenes = Scenes.BuildList;
		Engine.Build = Scenes.Build;
		Engine.Load(0);
	}

	static void Say(string text)
	{
		// Flushing first prints any pending repeat count of Engine.Log above this reply. It also
		// clears the last logged line, so a later identical log is printed again instead of being
		// counted as a repeat.
		Engine.Flush();
		Console.WriteLine(text);
	}

	/// <summary>
	/// Invariant culture, so "1.5" parses the same on every locale; a malformed number throws
	/// FormatException, which Run reports.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public void Run(string line)
	{
		List<string> a = Split(line);
		if (a.Count == 0) return;
		try
		{
			// rest is the raw text after the command word, untouched by Split's quote handling,
			// because Get parses its own quotes; for get "Main Camera".enabled it is "Main
			// Camera".enabled.
			Do(a[0], a.Skip(1).ToList(), line.Trim().Substring(a[0].Length).Trim());
		}
		catch (Exception e) when (e is FormatException || e is ArgumentOutOfRangeException || e is OverflowException)
		{
			// Too few words make a[i] throw ArgumentOutOfRangeException; bad numbers throw
			// FormatException or OverflowException. Other exceptions pass on.
			Say("bad arguments for " + a[0]);
		}
	}

	void Do(string command, List<string> a, string rest)
	{
		switch (command)
		{
			case "load": Engine.Load(a[0]); break;
			// A count of zero or below steps no frame.
			case "frames": for (int i = int.Parse(a[0]); i > 0; i--) Engine.Frame(); break;
			case "key": Input.SetKey(a[0], true); break;
			case "unkey": Input.SetKey(a[0], false); break;
			// Input keeps positions from the bottom left, so the typed top-left y is flipped: on
			// the 480-pixel screen y 100 becomes 380. Click and Hold take the typed y unchanged.
			case "touch": Input.SetTouch(int.Parse(a[0]), F(a[1]), Screen.height - F(a[2])); break;
			// LiftTouch is false when no unlifted finger has that id.
			case "lift": if (!Input.LiftTouch(int.Parse(a[0]))) Say("no finger " + a[0]); break;
			case "click": Input.Click(F(a[0]), F(a[1])); break;
			case "hold": Input.Hold(new Vector2(F(a[0]), F(a[1]))); break;
			case "unhold": Input.Hold(null); break;
			case "tilt": Input.acceleration = new Vector3(F(a[0]), 0, 0); break;
			case "pref": PlayerPrefs.SetString(a[0], a[1]); break;
			case "hit": Touching(a, (x, y) => Engine.Contact(x, y)); break;
			case "enter": Touching(a, (x, y) => Engine.Trigger(x, y, true)); break;
			case "leave": Touching(a, (x, y) => Engine.Trigger(x, y, false)); break;
			case "move":
				// Inactive objects count here, so move and wheel can reach objects a scene has
				// switched off.
				GameObject moved = Find(a[0], false);
				if (moved) moved.transform.position = new Vector3(F(a[1]), F(a[2]), F(a[3]));
				break;
			case "wheel":
				GameObject g = Find(a[0], false);
				WheelCollider wheel = g ? g.GetComponent<WheelCollider>() : null;
				// Find has already reported a missing object, so only a found object without the
				// component gets this message.
				if (!wheel) { if (g) Say(a[0] + " has no WheelCollider"); break; }
				wheel.rpm = F(a[1]);
				wheel.sidewaysSlip = a.Count > 2 ? F(a[2]) : 0;
				break;
			case "screen": foreach (Shown s in GUI.Screen) Say(s.ToString()); break;
			case "prefs": foreach (KeyValuePair<string, object> p in PlayerPrefs.All) Say(p.Key + " = " + p.Value); break;
			case "get": Get(rest); break;
			default: Say("unknown command: " + command); break;
		}
	}

	/// <summary>Words split by spaces; a name with a space goes in double quotes.</summary>
	static List<string> Split(string line)
	{
		List<string> words = new List<string>();
		string word = null;
		bool quoted = false;
		foreach (char c in line + " ")
		{
			// A quote toggles quoting and starts a word even if nothing follows, so "" yields an
			// empty word. The space appended to the line ends the last word like any other. key
			// "left arrow" gives key and left arrow.
			if (c == '"') { quoted = !quoted; word = word ?? ""; }
			else if (c == ' ' && !quoted) { if (word != null) words.Add(word); word = null; }
			else word += c;
		}
		return words;
	}

	/// <summary>An object by name, or by parent/child where names repeat; active ones first.</summary>
	static GameObject Find(string path, bool activeOnly)
	{
		// Only the first name is searched among all objects; each later name steps one level down
		// by FindChild. Active matches sort first when names repeat. A failed step leaves g null,
		// and the message names the whole path.
		string[] names = path.Split('/');
		GameObject g = Engine.Objects.Where(o => o.name == names[0] && (!activeOnly || o.activeInHierarchy))
			.OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();
		foreach (string name in names.Skip(1))
		{
			Transform child = g ? g.transform.FindChild(name) : null;
			g = child ? child.gameObject : null;
		}
		if (!g) Say("no " + (activeOnly ? "active " : "") + "object " + path);
		return g;
	}

	static void Touching(List<string> a, Action<GameObject, GameObject> report)
	{
		// Only active objects count, so hit, enter and leave skip anything switched off.
		GameObject x = Find(a[0], true), y = Find(a[1], true);
		if (!x || !y) return;
		if (!x.GetComponent<Collider>() || !y.GetComponent<Collider>()) Say("both need a collider");
		else report(x, y);
	}

	/// <summary>
	/// Class.member, object.member or object.Component.member, and members of those in turn; a name
	/// with a space in double quotes.
	/// </summary>
	static void Get(string path)
	{
		// "Main Camera".Camera.enabled gives name Main Camera and tail Camera.enabled;
		// Controller.start gives Controller and start. An unclosed quote makes IndexOf -1, and
		// Math.Max keeps the length at 0.
		string name = path.StartsWith("\"") ? path.Substring(1, Math.Max(path.IndexOf('"', 1) - 1, 0)) : path.Split('.')[0];
		string tail = path.Substring(Math.Min(path.Length, name.Length + (path.StartsWith("\"") ? 2 : 0))).TrimStart('.');
		Queue<string> members = new Queue<string>(tail.Split('.', StringSplitOptions.RemoveEmptyEntries));
		// The first type with a matching simple name wins, searched in the assemblies that hold
		// PlayerCar_Script and GameObject.
		Type type = new[] { typeof(PlayerCar_Script), typeof(GameObject) }.SelectMany(t => t.Assembly.GetTypes()).FirstOrDefault(t => t.Name == name);
		object value = null;
		// An object of that name goes first, unless the member is the class's (an object "Controller" and Controller.start).
		if (type == null || Engine.Objects.Any(o => o.name == name.Split('/')[0]) && (members.Count == 0 || type.GetMember(members.Peek(), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Length == 0))
		{
			GameObject g = Find(name, false);
			if (!g) return;
			value = g;
			// When the first member names a component of the object, the walk starts from that
			// component; for TractorTrolley.PlayerCar_Script.GearRatio it reads the script's
			// field.
			Component c = members.Count > 0 ? g.GetComponent(members.Peek()) : null;
			if (c) { value = c; members.Dequeue(); }
			type = value.GetType();
		}
		foreach (string member in members)
		{
			MemberInfo m = null;
			// Each class is searched on its own, from the value's type up through its bases, and
			// only fields and properties count. For Class.member, value stays null, which
			// reflection ignores for a static member.
			for (Type t = type; m == null && t != null; t = t.BaseType)
				m = t.GetMember(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly).FirstOrDefault(i => i is FieldInfo || i is PropertyInfo);
			if (m == null) { Say("no member " + member + " in " + type.Name); return; }
			value = m is FieldInfo f ? f.GetValue(value) : ((PropertyInfo)m).GetValue(value);
			// A null ends the walk early, and Show prints "null" without reading the remaining
			// members.
			if (value == null) break;
			type = value.GetType();
		}
		Say(Show(value));
	}

	static string Show(object value)
	{
		// A destroyed Unity object tests false and prints "null" even though the reference is set.
		if (value is UnityEngine.Object o) return o ? o.name : "null";
		// Rounded to four places; adding 0 turns negative zero into zero, so -0.00001 prints "0",
		// not "-0".
		if (value is float f) return (Math.Round(f, 4) + 0).ToString(CultureInfo.InvariantCulture);
		if (value is double d) return (Math.Round(d, 4) + 0).ToString(CultureInfo.InvariantCulture);
		// Strings are left out because they would enumerate as characters; each item of any other
		// collection goes through Show again.
		if (value is IEnumerable e && !(value is string)) return string.Join(", ", e.Cast<object>().Select(Show));
		return value == null ? "null" : value.ToString();
	}
}
