/*
 * Turns text commands into player input on the simulated game and answers each with a line of
 * text. Do splits a command into words, and Command dispatches on the first word. Tap and Drag
 * first get the object through Touchable, which refuses it with a reason. They then point at it,
 * press, run frames and release through Host, so the scene's own mouse handlers do the work. Pick
 * calls the scene script as a panel button would, while Show and State only read objects,
 * components, GameManager and PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A player's taps, drags and picks, typed as commands, and what the screen shows.
/// </summary>
public static class Player
{
	/// <summary>
	/// Touchable counts an object whose world centre lies beyond ±HalfWidth in x or ±HalfHeight in
	/// y as off camera. MoveSeconds is how long Drag spends moving the pointer.
	/// </summary>
	const float HalfWidth = 2.8125f, HalfHeight = 5f, MoveSeconds = 0.25f;

	/// <summary>Runs one command and says what it did.</summary>
	public static string Do(string command)
	{
		try
		{
			return Command(command.Split(' ', StringSplitOptions.RemoveEmptyEntries), command);
		}
		catch (FormatException)
		{
			// Only a FormatException from Number becomes a message here; any other exception
			// reaches the caller.
			return "not a number in: " + command;
		}
	}

	static string Command(string[] words, string command)
	{
		// A single word other than state maps to the empty string and so to default, which lets
		// the cases read words[1] without a length check; "tap" alone gives unknown command.
		switch (words.Length > 1 || words.Length == 1 && words[0] == "state" ? words[0] : "")
		{
			case "tap": return Tap(words[1]);
			// With fewer than four words the guard fails and the command falls to default; a fifth
			// word is the hold time, so "drag Wax 0 1" holds for 0.1 s.
			case "drag" when words.Length >= 4:
				return Drag(words[1], Number(words[2]), Number(words[3]), words.Length > 4 ? Number(words[4]) : 0.1f);
			case "pick": return Pick(words[1]);
			case "wait":
				Host.RunSeconds(Number(words[1]));
				return "waited " + words[1] + " s";
			case "show": return Show(words[1]);
			case "state": return State();
			default: return "unknown command: " + command;
		}
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same under any machine locale.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static string Format(Vector3 v) { return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", v.x, v.y); }

	static void PointAt(Vector3 world) { Host.MovePointer(Camera.main.WorldToScreenPoint(world)); }

	/// <summary>The object under the player's finger, or null with why it cannot be touched.</summary>
	static GameObject Touchable(string name, out string why)
	{
		GameObject go = Host.FindAny(name);
		BoxCollider2D box = go?.GetComponent<BoxCollider2D>();
		// The checks run in this order and the first failure gives the reason; the bounds test
		// uses the centre, so an object at (3, 0) is off view because 3 > 2.8125.
		why = go == null ? name + ": no such object"
			: !go.activeInHierarchy ? name + " is inactive"
			: Math.Abs(go.transform.position.x) > HalfWidth || Math.Abs(go.transform.position.y) > HalfHeight ? name + " is off the camera's view"
			: box == null || !box.enabled ? name + " has no enabled collider"
			: null;
		return why == null ? go : null;
	}

	static string Tap(string name)
	{
		GameObject go = Touchable(name, out string why);
		if (go == null) return why;
		PointAt(go.transform.position);
		Host.Press(go);
		// Press acts on the next frame, which sends OnMouseDown; the frame after Release sends
		// OnMouseUp.
		Host.RunFrames(1);
		Host.Release();
		Host.RunFrames(1);
		return "tapped " + name;
	}

	/// <summary>The pointer goes down on the object and moves so that the object, keeping its grab offset, arrives at (x, y).</summary>
	static string Drag(string name, float x, float y, float hold)
	{
		GameObject go = Touchable(name, out string why);
		if (go == null) return why;
		Vector3 start = go.transform.position, end = new Vector3(x, y, 0);
		PointAt(start);
		Host.Press(go);
		Host.RunFrames(1);
		// There is one pointer step per frame: with a deltaTime of 1/60 s that is 0.25 × 60 = 15
		// steps. With a deltaTime of 0.5 s or more it rounds to 0, and the pointer never leaves
		// start.
		int steps = (int)Math.Round(MoveSeconds / Time.deltaTime);
		for (int i = 1; i <= steps; i++)
		{
			PointAt(start + (end - start) * ((float)i / steps));
			Host.RunFrames(1);
		}
		// The pointer stays down at end for hold seconds, so the object's scripts get those frames
		// of OnMouseDrag before the release.
		Host.RunSeconds(hold);
		Host.Release();
		Host.RunFrames(1);
		// The resting position is read after release, and it differs from end when the object's
		// scripts move it.
		return "dragged " + name + " to " + Format(end) + "; it rests at " + Format(go.transform.position);
	}

	/// <summary>As the scene's Button.onClick would: select the button, then the scene's handler for its panel.</summary>
	static string Pick(string name)
	{
		GameObject go = Host.FindAny(name);
		GameObject panel = go?.transform.parent?.gameObject;
		// A panel button is a direct child of an object with a ScrollRect, as Scenes builds
		// Crayon_Panel and Candy_Panel.
		if (panel == null || panel.GetComponent<ScrollRect>() == null) return name + ": no such panel button";
		if (!go.activeInHierarchy) return name + " is in a closed panel";
		PointAt(go.transform.position);
		EventSystem.current.SetSelectedGameObject(go);
		// The scene object is named after the level plus one, so level 2 sends to SceneNo3.
		Host.FindAny("SceneNo" + (Application.loadedLevel + 1)).SendMessage(panel.name == "Crayon_Panel" ? "crayon_select" : "Candy_Topping");
		Host.RunFrames(1);
		return "picked " + name;
	}

	static string Show(string name)
	{
		GameObject go = Host.FindAny(name);
		if (go == null) return name + ": no such object";
		List<string> lines = new List<string>
		{
			name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", position " + Format(go.transform.position)
				+ ", scale " + Format(go.transform.localScale) + ", rotation " + go.transform.eulerAngles.z.ToString("0.0", CultureInfo.InvariantCulture)
		};
		foreach (Component c in Host.ComponentsOf(go).Where(c => !(c is Transform)))
			lines.Add("  " + c.GetType().Name + Detail(c));
		lines.Add("  children " + go.transform.childCount);
		return string.Join("\n", lines);
	}

	static string Detail(Component c)
	{
		switch (c)
		{
			case tk2dSprite s: return " " + s.CurrentSprite.name + ", alpha " + s.color.a.ToString("0.000", CultureInfo.InvariantCulture) + ", order " + s.SortingOrder;
			case AudioSource a: return (a.isPlaying ? " playing" : " not playing") + ", at " + a.time.ToString("0.00", CultureInfo.InvariantCulture) + " s";
			case ParticleSystem p: return p.isPlaying ? " playing" : " not playing";
			case Behaviour b when b is tk2dButton || b is BoxCollider2D: return b.enabled ? " enabled" : " disabled";
			case ScrollRect r: return " at " + r.horizontalNormalizedPosition.ToString("0.00", CultureInfo.InvariantCulture);
			default: return "";
		}
	}

	static string State()
	{
		GameManager g = GameManager.Instance;
		return "level " + Application.loadedLevel
			+ "\nselection " + g.selection + ", crayon_color " + g.crayon_color
			+ "\nlipstick " + g.lipstick + ", eyemakeup " + g.eyemakeup + ", blushon " + g.blushon
			+ "\nlipstick_flag " + g.lipstick_flag + ", eyemakeup_flag " + g.eyemakeup_flag + ", blushon_flag " + g.blushon_flag
			+ ", blushon_pending " + g.blushon_pending + ", eyeshade_pending " + g.eyeshade_pending
			+ "\nValue " + PlayerPrefs.GetInt("Value", 0)
			+ "\nexceptions " + Host.Exceptions;
	}
}
