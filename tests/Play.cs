using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as a player does, through the scenes that example/ builds. The engine,
/// GameManager and PlayerPrefs are static, so each test sets up the state it needs and checks
/// that no script threw on its path.
/// </summary>
public abstract class Play : IDisposable
{
	readonly TextWriter console = Console.Out, errors = Console.Error;
	readonly int exceptionsBefore;
	protected readonly StringWriter Log = new StringWriter();

	protected Play()
	{
		Console.SetOut(Log);
		Console.SetError(TextWriter.Null);
		Scenes.Register();
		GameManager g = GameManager.Instance;
		g.selection = g.lipstick_flag = g.blushon_flag = g.eyemakeup_flag = g.blushon_pending = g.eyeshade_pending = 0;
		g.crayon_color = g.lipstick = g.eyemakeup = g.blushon = null;
		PlayerPrefs.SetInt("Value", 0);
		exceptionsBefore = Host.Exceptions;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Console.SetError(errors);
	}

	protected void NoScriptThrew() { Assert.Equal(exceptionsBefore, Host.Exceptions); }

	/// <summary>Runs the commands and returns what the last one said.</summary>
	protected string Run(params string[] commands)
	{
		string said = null;
		foreach (string command in commands) Log.WriteLine(said = Player.Do(command));
		return said;
	}

	protected int Count(string text)
	{
		string log = Log.ToString();
		int count = 0;
		for (int i = log.IndexOf(text); i >= 0; i = log.IndexOf(text, i + 1)) count++;
		return count;
	}

	protected static GameObject Find(string name) { return Host.FindAny(name); }
	protected static tk2dSprite Sprite(string name) { return Find(name).GetComponent<tk2dSprite>(); }
	protected static bool Playing(string name) { return Find(name).GetComponent<AudioSource>()?.isPlaying ?? Find(name).GetComponent<ParticleSystem>().isPlaying; }
	protected static Vector3 At(string name) { return Find(name).transform.position; }
	protected static int Components<T>(string name) { return Host.ComponentsOf(Find(name)).OfType<T>().Count(); }

	/// <summary>A making screen (2, 3 or 4) as the menu leaves it.</summary>
	protected void Load(int level)
	{
		GameManager.Instance.selection = level - 1;
		Host.LoadLevel(level);
		Run("wait 0.1");
	}

	/// <summary>Switch, boiling, and the jug poured: the wax, or in level 4 the water jug, comes in.</summary>
	protected void Boil() { Run("tap Jug_Button", "wait 8", "drag Jug 0 -2.5", "wait 4"); }

	/// <summary>Wax, or water, then powder into the bowl: the crayons and the candy jar come in.</summary>
	protected void Pour(int level)
	{
		if (level == 4) Run("drag Water_Jug 0 0", "wait 3.5");
		else Run("drag Wax 0 0", level == 2 ? "wait 4.5" : "wait 3.5");
		if (level != 2) Run("drag Powder 0 0", "wait 4.5");
	}

	protected void Toppings(params string[] colours)
	{
		Run("tap Crayons", "wait 1.6");
		foreach (string colour in colours) Run("pick " + colour);
		Run("tap Candy_Jar_Button", "pick Candy1", "pick Candy2", "wait 1.5");
	}

	/// <summary>The mixing sound runs on through the strokes; the toppings fade out and the fade stops.</summary>
	protected void Stir()
	{
		Run("drag Spoon 0.5 -2 1");
		Assert.True(Find("Mixing_Sound").GetComponent<AudioSource>().time > 1);
		Run("drag Spoon 0.5 -2 2", "wait 1.5");
		foreach (string holder in new[] { "Crayon_Holder", "Candy_Holder" })
			for (int i = 0; i < Find(holder).transform.childCount; i++)
				Assert.InRange(Find(holder).transform.GetChild(i).GetComponent<tk2dSprite>().color.a, -0.21f, 0f);
	}

	/// <summary>Bowl into the mould, mould through the freezer, and the product to its holder at (x, y).</summary>
	protected void Finish(float x, float y)
	{
		Run("drag Bowl 1.8 -1.5", "wait 4.5", "drag Mold -1 0", "wait 6", FormattableString.Invariant($"drag Lipstick_in_Mold {x} {y}"), "wait 1");
	}

	/// <summary>Loads the face screen for a selection made in that colour.</summary>
	protected void Face(int selection, string colour)
	{
		GameManager.Instance.selection = selection;
		GameManager.Instance.crayon_color = colour;
		Host.LoadLevel(5);
		Run("wait 1.5");
	}

	protected void Lips() { Run("drag Lipstick_Holder 0.28 -1.13 4.5", "wait 2.5"); }
}
