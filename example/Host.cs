using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: loads a scene, runs frames of 1/30 s and turns typed lines into touches.
/// </summary>
public static class Host
{
	const float frame = 1f / 30;

	static void Main()
	{
		start("Menu");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			run(line);
		}
	}

	public static void start(string scene)
	{
		Engine.reset();
		Scenes.register();
		Engine.load(scene);
		Engine.step(frame);
	}

	// The object of that name, active ones first.
	public static GameObject find(string name)
	{
		return Engine.objects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
	}

	public static void wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / frame); i++)
		{
			Engine.step(frame);
		}
	}

	/// <summary>
	/// One command: tap OBJECT METHOD [ARG], press/release/click OBJECT, mouse X Y, wait SECONDS,
	/// show. A touch takes one frame.
	/// </summary>
	public static void run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#"))
		{
			return;
		}
		GameObject g = w.Length > 1 ? find(w[1]) : null;
		switch (w[0])
		{
			case "wait":
				wait(float.Parse(w[1], CultureInfo.InvariantCulture));
				return;
			case "show":
				show();
				return;
			case "mouse":
				Engine.click(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture));
				break;
			case "tap" when g && w.Length > 2:
				tap(g, w[2], w.Length > 3 ? w[3] : null);
				break;
			case "press" when g:
				foreach (IPointerDownHandler h in g.GetComponents<IPointerDownHandler>()) h.OnPointerDown(new PointerEventData());
				break;
			case "release" when g:
				foreach (IPointerUpHandler h in g.GetComponents<IPointerUpHandler>()) h.OnPointerUp(new PointerEventData());
				break;
			case "click" when g:
				foreach (IPointerClickHandler h in g.GetComponents<IPointerClickHandler>()) h.OnPointerClick(new PointerEventData());
				break;
			default:
				Console.WriteLine(g || w.Length < 2 ? "? " + line : "no object " + w[1]);
				return;
		}
		Engine.step(frame);
	}

	static void tap(GameObject g, string method, string arg)
	{
		foreach (MonoBehaviour c in g.GetComponents<MonoBehaviour>())
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
			if (m != null)
			{
				ParameterInfo[] p = m.GetParameters();
				try
				{
					m.Invoke(c, p.Length == 0 ? null : new[] { Convert.ChangeType(arg, p[0].ParameterType, CultureInfo.InvariantCulture) });
				}
				catch (Exception e)
				{
					Debug.LogError(method + ": " + (e.InnerException ?? e).Message);
				}
				return;
			}
		}
		Console.WriteLine("no method " + method + " on " + g.name);
	}

	// The active objects two levels under the Canvas, each text, and the player and money.
	static void show()
	{
		GameObject canvas = GameObject.Find("Canvas");
		GameObject[] ui = Engine.objects.Where(g => g.activeInHierarchy && depth(g, canvas) > 0).ToArray();
		Console.WriteLine("screen: " + string.Join(", ", ui.Where(g => depth(g, canvas) < 3).Select(g => g.name)));
		foreach (Text t in ui.Select(g => g.GetComponent<Text>()).Where(t => t && t.text != ""))
		{
			Console.WriteLine("  " + t.name + ": " + t.text.Trim());
		}
		GameObject player = find("Player");
		GameObject GM = GameObject.Find("Game_Manager");
		if (player && GM)
		{
			Console.WriteLine("player " + player.transform.position + " health " + GM.GetComponent<Game_Manager>().health + ", " + GM.GetComponent<Game_Manager>().state);
		}
		Console.WriteLine("money " + PlayerPrefs.GetInt("money"));
	}

	// How many levels g lies under root; 0 when it is not under it.
	static int depth(GameObject g, GameObject root)
	{
		int d = 0;
		for (Transform t = g.transform; t != null; t = t.parent, d++)
		{
			if (t.gameObject == root) return d;
		}
		return 0;
	}
}
