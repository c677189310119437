using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene of the example on a cleared engine and plays the example's own input lines.
/// run returns what the game printed since the last call; a printed error fails the test.
/// </summary>
public static class Play
{
	static StringWriter output;
	static int mark;

	public static string start(string scene = "Gameplay", params string[] lines)
	{
		output = new StringWriter();
		mark = 0;
		Console.SetOut(output);
		Host.start(scene);
		return run(lines);
	}

	public static string run(params string[] lines)
	{
		foreach (string line in lines)
		{
			Host.run(line);
		}
		string printed = output.ToString().Substring(mark);
		mark += printed.Length;
		Assert.DoesNotContain("[error]", printed);
		return printed;
	}

	public static GameObject find(string name) { return Host.find(name); }
	public static T get<T>(string name) { return Host.find(name).GetComponent<T>(); }
	public static Vector3 at(string name) { return Host.find(name).transform.position; }
	public static void place(string name, float x, float z) { Host.find(name).transform.position = new Vector3(x, 0, z); }
	public static int count(string text, string part) { return text.Split(part).Length - 1; }
}
