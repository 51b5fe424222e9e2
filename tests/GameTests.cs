/*
 * Plays the game end to end through the Play base class's commands and checks what a player would
 * see: positions and scales, sprite names and alpha, the loaded level, and lines the stubs print
 * to the captured log. Jobs walks each screen in turn, from home and menu through the three making
 * screens to the face screen and its end buttons. Rules covers the edge cases those paths rest on,
 * such as missed drops, the spoon's timing and paused stirring. Each test builds its own start,
 * because the engine state is static, and ends with NoScriptThrew.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job, played through the scenes as example/ builds them.</summary>
public class Jobs : Play
{
	[Fact]
	public void Home_pulses_and_turns_and_its_play_button_leads_to_the_menu_with_the_music_on()
	{
		// Music outlives level loads, so any copy left by an earlier test is destroyed first, with
		// a frame run after each Destroy before looking again; the Music found after LoadLevel(0)
		// is then the one this load makes.
		for (GameObject old = Find("Music"); old != null; old = Find("Music"))
		{
			Object.Destroy(old);
			Host.RunFrames(1);
		}
		Host.LoadLevel(0);
		GameObject music = Find("Music");
		Run("wait 0.3");
		Assert.True(Find("Play_Button").transform.localScale.x > 1.01f);
		Assert.True(Find("Rays").transform.eulerAngles.z < -100);
		Run("tap Play_Button", "wait 0.4");
		// Still level 0 after 0.4 s but level 1 by 0.6 s, so the tap loads the menu only after a
		// delay.
		Assert.Equal(0, Application.loadedLevel);
		Run("wait 0.2");
		Assert.Equal(1, Application.loadedLevel);
		// Assert.Same fails if the menu made a second Music object instead of keeping the one from
		// home.
		Assert.Same(music, Find("Music"));
		Assert.True(Playing("Music"));
		NoScriptThrew();
	}

	[Fact]
	public void Menu_buttons_choose_the_makeup_and_load_its_screen_once_with_an_interstitial()
	{
		string[] buttons = { "Lipstick_Button", "Eye_Makeup_Button", "Blush_on_Button" };
		// Each pass taps button i and then the next one, and only the first tap may count: pass 0
		// expects selection 1 and level 2, pass 2 expects selection 3 and level 4. The log is not
		// cleared between passes, so the interstitial count grows by one each pass.
		for (int i = 0; i < 3; i++)
		{
			Host.LoadLevel(1);
			Run("wait 3", "tap " + buttons[i], "tap " + buttons[(i + 1) % 3], "wait 0.6");
			Assert.Equal(i + 1, GameManager.Instance.selection);
			Assert.Equal(i + 2, Application.loadedLevel);
			Assert.Equal(i + 1, Count("ad: Chartboost interstitial"));
		}
		NoScriptThrew();
	}

	[Fact]
	public void Lipstick_is_made_from_the_switch_to_the_holder_and_next_leads_to_the_face()
	{
		Load(2);
		Boil();
		Assert.False(Find("Bar").activeSelf);
		Pour(2);
		Assert.Equal(1f, Find("Wax_in_Bowl").transform.localScale.x, 2);
		Toppings("Red", "Pink");
		// With Red picked before Pink, the colour kept is the last one picked, and both crayons
		// and both candies stay as children of their holders.
		Assert.Equal("Pink", GameManager.Instance.crayon_color);
		Assert.Equal(2, Find("Crayon_Holder").transform.childCount);
		Assert.Equal(2, Find("Candy_Holder").transform.childCount);
		Stir();
		// After Stir the mixture shows the frame named for the last colour, Pink.
		Assert.Equal("Pinkmix5", Sprite("Mixture").CurrentSprite.name);
		Finish(2.2f, -0.4f);
		Assert.Equal("Pink_ls", Sprite("Lipstick").CurrentSprite.name);
		// The finished product is fully shown while the copy in the mould is hidden.
		Assert.Equal(1f, Sprite("Lipstick").color.a);
		Assert.Equal(0f, Sprite("Lipstick_in_Mold").color.a);
		Run("tap Next_Button", "wait 0.6");
		// Next from a making screen leads to level 5, the screen Face loads.
		Assert.Equal(5, Application.loadedLevel);
		NoScriptThrew();
	}

	[Fact]
	public void Eye_shadow_is_made_with_wax_then_powder() { MakeThenNext(3, "Purple", "Powder_in_Bowl", "Purple_es"); }

	[Fact]
	public void Blush_is_made_with_the_water_jug_then_powder() { MakeThenNext(4, "Red", "Water_in_Bowl", "Red_bl"); }

	/// <summary>
	/// Levels 3 and 4 differ from level 2 in what is poured first, and in a powder that follows it,
	/// and their product is dropped at (1.7, -2) instead of (2.2, -0.4). The mould copy and the
	/// product then carry the same sprite name, e.g. Purple_es for level 3.
	/// </summary>
	void MakeThenNext(int level, string colour, string poured, string product)
	{
		Load(level);
		Boil();
		Pour(level);
		Assert.Equal(1f, Find(poured).transform.localScale.x, 2);
		Toppings(colour);
		Stir();
		Finish(1.7f, -2f);
		Assert.Equal(product, Sprite("Lipstick_in_Mold").CurrentSprite.name);
		Assert.Equal(product, Sprite("Lipstick").CurrentSprite.name);
		Run("tap Next_Button", "wait 0.6");
		Assert.Equal(5, Application.loadedLevel);
		NoScriptThrew();
	}

	[Fact]
	public void Pausing_hides_the_panel_only_at_the_toppings_and_the_ads_alternate_with_next()
	{
		Load(2);
		// Paused before any step, the panel grows to full scale within 1 s and its resume button
		// is live; resuming shrinks it back to 0, and Main_Panel stays hidden because the toppings
		// have not come yet.
		Run("tap Paused_Menu", "wait 1");
		Assert.Equal(1f, Find("P_Bg").transform.localScale.x, 2);
		Assert.True(Find("P_Resume_X").GetComponent<tk2dButton>().enabled);
		Run("tap P_Resume_X", "wait 1.5");
		Assert.Equal(0f, Find("P_Bg").transform.localScale.x, 2);
		Assert.False(Find("Main_Panel").activeSelf);
		Boil();
		Pour(2);
		// At the toppings Main_Panel is hidden while paused and shown again on resume.
		Run("tap Paused_Menu", "wait 1");
		Assert.False(Find("Main_Panel").activeSelf);
		Run("tap P_Resume_X", "wait 1.5");
		Assert.True(Find("Main_Panel").activeSelf);
		Toppings("Red");
		Stir();
		Finish(2.2f, -0.4f);
		Run("tap Next_Button", "wait 0.6");
		// The two pauses and Next give three ad lines, alternating between the interstitial and
		// the Unity ad, in that order.
		Assert.Equal(new[] { "ad: Chartboost interstitial", "ad: Unity ad", "ad: Chartboost interstitial" },
			Log.ToString().Split('\n').Select(line => line.Trim()).Where(line => line.StartsWith("ad: ")));
		// The Value pref, set to 0 in Play's constructor, ends at 1 after these three ads.
		Assert.Equal(1, PlayerPrefs.GetInt("Value", 0));
		NoScriptThrew();
	}

	[Fact]
	public void Face_lipstick_fades_the_lips_in_then_the_holder_leaves_the_buttons_come_and_the_eyes_blink()
	{
		Face(1, "Red");
		Assert.True(Find("hand1").activeSelf);
		// A 2 s drag to the lips: at its end the lip alpha is still near 0, the hint hand is gone,
		// and the holder rests at x 0.33 rather than at the drag's 0.28.
		Run("drag Lipstick_Holder 0.28 -1.13 2");
		float halfway = Sprite("Lipstick_on_Charceter").color.a;
		Assert.InRange(halfway, -0.5f, 0.5f);
		Assert.False(Find("hand1").activeSelf);
		Assert.Equal(0.33f, At("Lipstick_Holder").x, 2);
		Lips();
		Assert.Equal("Red_lips", Sprite("Lipstick_on_Charceter").CurrentSprite.name);
		// After Lips the alpha has passed 1, the holder has left to x 10, and the end buttons sit
		// at these x positions.
		Assert.True(Sprite("Lipstick_on_Charceter").color.a > 1);
		Assert.Equal(10f, At("Lipstick_Holder").x, 2);
		Assert.Equal(new[] { -1.91f, 0.1f, 2.144183f }, new[] { "Home_Button", "Replay_Button", "Rate_Button" }.Select(b => At(b).x));
		HashSet<bool> eyes = new HashSet<bool>();
		// Twenty-five samples 0.1 s apart must see Eyes both active and inactive, so a blink comes
		// within 2.5 s.
		for (int i = 0; i < 25; i++)
		{
			Run("wait 0.1");
			eyes.Add(Find("Eyes").activeSelf);
		}
		Assert.Equal(2, eyes.Count);
		NoScriptThrew();
	}

	[Fact]
	public void Face_eye_shadow_brush_takes_colour_from_its_palette_and_shades_both_eyelids()
	{
		Face(2, "Purple");
		// Dropping the brush on its palette at (1.0, -2.78) sets it shaking: more than five
		// distinct x values across ten samples 0.1 s apart.
		Run("drag EyeShade_Brush 1.0 -2.78", "wait 0.5");
		HashSet<float> shake = new HashSet<float>();
		for (int i = 0; i < 10; i++)
		{
			Run("wait 0.1");
			shake.Add(At("EyeShade_Brush").x);
		}
		Assert.True(shake.Count > 5);
		Run("wait 2");
		// Once the shake ends, the brush settles at x -1.166865, Scene6.y is 1, and both eyelid
		// hints show.
		Assert.Equal(-1.166865f, At("EyeShade_Brush").x, 3);
		Assert.Equal(1, Find("SceneNo6").GetComponent<Scene6>().y);
		Assert.True(Find("hand3").activeSelf && Find("hand4").activeSelf);
		// One 3.5 s stroke per eyelid brings each eye shade to an alpha of about 0.7; brush and
		// holder then leave to x 10, and Rate_Button ends near y -3.
		Run("drag EyeShade_Brush 0.012 0.886 3.5", "drag EyeShade_Brush -1.174 0.886 3.5", "wait 3");
		Assert.InRange(Sprite("Right_Eyeshade").color.a, 0.7f, 0.71f);
		Assert.InRange(Sprite("Left_Eyeshade").color.a, 0.7f, 0.71f);
		Assert.Equal(10f, At("EyeShade_Brush").x, 2);
		Assert.Equal(10f, At("EyeShade_Holder").x, 2);
		Assert.Equal(-3.001856f, At("Rate_Button").y, 2);
		NoScriptThrew();
	}

	[Fact]
	public void Face_blush_brush_takes_colour_from_its_palette_and_colours_both_cheeks()
	{
		Face(3, "Pink");
		// The blush palette sets Scene6.x rather than y. After strokes on both cheeks,
		// Right_Blushon is named Pink_rb from Face's colour, the brush leaves to x 10 and its
		// holder to x -10.
		Run("drag Blushon_Brush -0.87 -2.74", "wait 3.5");
		Assert.Equal(1, Find("SceneNo6").GetComponent<Scene6>().x);
		Run("drag Blushon_Brush 1.812 0.173 4", "drag Blushon_Brush 0.27 0.13 4", "wait 3");
		Assert.Equal("Pink_rb", Sprite("Right_Blushon").CurrentSprite.name);
		Assert.True(Sprite("Right_Blushon").color.a >= 1 && Sprite("Left_Blushon").color.a >= 1);
		Assert.Equal(10f, At("Blushon_Brush").x, 2);
		Assert.Equal(-10f, At("Blushon_Holder").x, 2);
		Assert.Equal(-3.001856f, At("Home_Button").y, 2);
		NoScriptThrew();
	}

	[Fact]
	public void Earlier_looks_come_back_and_are_cleared_once_all_three_are_applied()
	{
		// Face only loads the screen and never drags, yet the next face screen shows Red_lips at
		// full alpha while the eye shade, not yet applied, sits at -1.
		Face(1, "Red");
		Face(2, "Purple");
		Assert.Equal("Red_lips", Sprite("Lipstick_on_Charceter").CurrentSprite.name);
		Assert.Equal(1f, Sprite("Lipstick_on_Charceter").color.a);
		Assert.Equal(-1f, Sprite("Right_Eyeshade").color.a);
		// On the third screen the eye shade returns as Purple_re, and with all three looks
		// recorded the three flags are back to 0.
		Face(3, "Pink");
		Assert.Equal("Purple_re", Sprite("Right_Eyeshade").CurrentSprite.name);
		Assert.Equal(1f, Sprite("Left_Eyeshade").color.a);
		GameManager g = GameManager.Instance;
		Assert.Equal(new[] { 0, 0, 0 }, new[] { g.lipstick_flag, g.eyemakeup_flag, g.blushon_flag });
		NoScriptThrew();
	}

	[Fact]
	public void End_buttons_rate_replay_and_home()
	{
		// Rate prints the store address once, Replay goes to the menu and Home to level 0, and the
		// log holds two interstitial lines across these taps.
		Face(1, "Pink");
		Lips();
		Run("tap Rate_Button", "wait 0.6");
		Assert.Equal(1, Count("open URL https://play.google.com/store/apps/details?id="));
		Run("tap Replay_Button", "wait 0.6");
		Assert.Equal(1, Application.loadedLevel);
		Face(1, "Pink");
		Lips();
		Run("tap Home_Button", "wait 0.6");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(2, Count("ad: Chartboost interstitial"));
		NoScriptThrew();
	}

	[Fact]
	public void A_drag_raises_its_down_move_and_up_events()
	{
		Load(2);
		// The handlers are added only after the Jug has come in, so the counts cover just the one
		// drag to (2, 2): one down, more than ten moves, one up.
		Run("tap Jug_Button", "wait 8");
		Drag drag = Find("Jug").GetComponent<Drag>();
		int down = 0, move = 0, up = 0;
		drag.ActionDownEvent += () => down++;
		drag.ActionMoveEvent += () => move++;
		drag.ActionUpEvent += () => up++;
		Run("drag Jug 2 2");
		Assert.Equal(1, down);
		Assert.True(move > 10);
		Assert.Equal(1, up);
		NoScriptThrew();
	}
}

/// <summary>The rules that the jobs rest on.</summary>
public class Rules : Play
{
	[Fact]
	public void A_missed_drop_snaps_back_and_the_step_waits_and_the_bowl_waits_for_the_stirring()
	{
		Load(2);
		Boil();
		// A wax drop away from the bowl, at (2, 2), returns the wax to its start within 3 s.
		Vector3 start = At("Wax");
		Run("drag Wax 2 2", "wait 3");
		Assert.Equal(start.x, At("Wax").x, 3);
		Assert.Equal(start.y, At("Wax").y, 3);
		// The retry leaves one Drag and one ScaleBtnEffect on the wax, its particles stay off, and
		// the hand3 hint stays.
		Assert.Equal(1, Components<Drag>("Wax"));
		Assert.Equal(1, Components<ScaleBtnEffect>("Wax"));
		Assert.False(Playing("Wax_Particle"));
		Assert.True(Find("hand3").activeSelf);
		// Before the stirring the bowl has no enabled collider, so the drag is refused and Run
		// returns that message.
		Assert.Equal("Bowl has no enabled collider", Run("drag Bowl 1.8 -1.5"));
		NoScriptThrew();
	}

	[Fact]
	public void The_spoon_comes_once_after_one_crayon_and_two_candies()
	{
		Load(2);
		Boil();
		Pour(2);
		// Two candies alone leave the spoon off at x 10, and one crayon then brings it to x 0.08;
		// further picks add no second Drag or ScaleBtnEffect to the spoon.
		Run("tap Candy_Jar_Button", "pick Candy1", "pick Candy2", "wait 1.5");
		Assert.Equal(10f, At("Spoon").x, 2);
		Run("tap Crayons", "pick Red", "wait 1.5");
		Assert.Equal(0.08f, At("Spoon").x, 2);
		Run("pick Pink", "tap Candy_Jar_Button", "pick Candy3", "wait 1.5");
		Assert.Equal(1, Components<Drag>("Spoon"));
		Assert.Equal(1, Components<ScaleBtnEffect>("Spoon"));
		NoScriptThrew();
	}

	[Fact]
	public void Stirring_outside_the_zone_pauses_the_mixture_and_its_sound_until_it_comes_back()
	{
		Load(2);
		Boil();
		Pour(2);
		Toppings("Red");
		// A 0.5 s stroke in the zone followed by a drag out to (2, 2) freezes the mixture frame
		// and pauses the mixing sound, and a further second outside keeps the frame.
		Run("drag Spoon 0.5 -2 0.5", "drag Spoon 2 2");
		string paused = Sprite("Mixture").CurrentSprite.name;
		float pausedAt = Find("Mixing_Sound").GetComponent<AudioSource>().time;
		Assert.False(Playing("Mixing_Sound"));
		Run("drag Spoon 2 2 1");
		Assert.Equal(paused, Sprite("Mixture").CurrentSprite.name);
		Run("drag Spoon 0.5 -2 0.6");
		Assert.NotEqual(paused, Sprite("Mixture").CurrentSprite.name);
		Assert.True(Playing("Mixing_Sound"));
		// The sound time must pass pausedAt by more than 0.5 s after the 0.6 s stroke, which holds
		// when playback resumes from the paused point.
		Assert.True(Find("Mixing_Sound").GetComponent<AudioSource>().time > pausedAt + 0.5f);
		NoScriptThrew();
	}

	[Fact]
	public void The_eye_shadow_hint_hands_and_the_water_jug_pulse_come_back_on_release()
	{
		Face(2, "Red");
		// A drop away from the eyes, at (-1, -1), sends the brush back to y -3.468028.
		Run("drag EyeShade_Brush -1 -1");
		Assert.Equal(-3.468028f, At("EyeShade_Brush").y, 3);
		NoScriptThrew();
		Run("drag EyeShade_Brush 1.0 -2.78", "wait 4");
		// After the palette, pressing the brush hides both eyelid hints; releasing it shows them
		// again, with their iTween enabled.
		Host.Press(Find("EyeShade_Brush"));
		Host.RunFrames(2);
		Assert.False(Find("hand3").activeSelf || Find("hand4").activeSelf);
		Host.Release();
		Host.RunFrames(1);
		Assert.True(Find("hand3").activeSelf && Find("hand4").activeSelf);
		Assert.True(Find("hand3").GetComponent<iTween>().enabled);
		Load(4);
		Boil();
		// On level 4 a missed drop of the water jug returns it to y -0.667033 and leaves a single
		// ScaleBtnEffect on it.
		Run("drag Water_Jug 2 2");
		Assert.Equal(-0.667033f, At("Water_Jug").y, 3);
		Assert.Equal(1, Components<ScaleBtnEffect>("Water_Jug"));
		NoScriptThrew();
	}
}
