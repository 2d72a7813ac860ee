using System;
using System.IO;
using System.Linq;
using UnityEngine;

// The scripts keep static state, as Unity's do: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A run of the start program: commands typed as a player would, and what came back.</summary>
public class Session
{
	readonly Host host;
	readonly StringWriter output = new StringWriter();

	public Session(string scene = null)
	{
		Console.SetOut(output);
		host = new Host();
		if (scene != null) Do("load " + scene);
	}

	/// <summary>A level with its objective button pressed.</summary>
	public static Session Started(string scene)
	{
		Session s = new Session(scene);
		s.Do("frames 1", "click 400 240", "frames 1");
		return s;
	}

	public string Do(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string c in commands) host.Run(c);
		Engine.Flush();
		return output.ToString().Substring(from);
	}

	public string Get(string path) { return Do("get " + path).TrimEnd().Split('\n').Last(); }
	public float Number(string path) { return float.Parse(Get(path), System.Globalization.CultureInfo.InvariantCulture); }
	public string Screen() { return Do("screen"); }
}
