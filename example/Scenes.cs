/*
 * Builds each level's objects for the simulated engine: Register gives Host one builder per build
 * index from 0 to 5, and Host runs it when that level loads. Each builder begins with Start<T>,
 * which resets the parking row and adds the camera and the SceneNo object holding the scene
 * script. It then adds objects with helpers that stack: Make places a bare object, Sprite adds a
 * tk2dSprite, Item adds a BoxCollider2D, and Button adds a tk2dButton that messages the scene
 * object. Objects a scene uses later are parked at x = 10 on rows from Off, and some start hidden,
 * transparent or at zero scale.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds, in Unity's place, the objects that each scene's scripts look up by name or through a
/// public field, with the components they get from them. What the code brings in later waits off
/// screen at x = 10, each on its own row so that no two colliders there touch.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// These are three names, read by index 0 to 2 for the crayon panel, that also name the colour
	/// particles and the mixture clips.
	/// </summary>
	public static readonly string[] Colours = { "Red", "Pink", "Purple" };
	/// <summary>
	/// Every builder shares this row; Start sets it back to 0, so each scene's rows begin again at
	/// 3.
	/// </summary>
	static float offRow;

	public static void Register()
	{
		Host.Register(0, Home);
		Host.Register(1, Menu);
		for (int level = 2; level <= 4; level++)
		{
			// Each pass takes its own copy of the level; otherwise every lambda would share the
			// loop variable and see 5, its value after the loop ends.
			int making = level;
			Host.Register(level, () => Making(making));
		}
		Host.Register(5, Face);
	}

	static GameObject Make(string name, float x, float y, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		// The parent is set first so that x and y are local to it; a new object sits at the
		// origin, so reparenting moves nothing before localPosition is written.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Sprite(string name, float x, float y, Transform parent = null)
	{
		GameObject go = Make(name, x, y, parent);
		go.AddComponent<tk2dSprite>();
		return go;
	}

	/// <summary>A drawn thing that is dragged or touched.</summary>
	static GameObject Item(string name, float x, float y, Transform parent = null)
	{
		GameObject go = Sprite(name, x, y, parent);
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	static GameObject Collider(string name, float x, float y)
	{
		GameObject go = Make(name, x, y);
		go.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
		return go;
	}

	static GameObject Button(string name, float x, float y, GameObject target, string message)
	{
		GameObject go = Item(name, x, y);
		tk2dButton button = go.AddComponent<tk2dButton>();
		button.targetObject = target;
		button.messageName = message;
		return go;
	}

	/// <summary>Off screen at x = 10, on the next free row.</summary>
	static float Off() { return offRow += 3; }

	static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Called with 0, this makes an object start at zero size.
	/// </summary>
	static GameObject Sized(GameObject go, float scale)
	{
		go.transform.localScale = new Vector3(scale, scale, 1);
		return go;
	}

	/// <summary>
	/// The sprite is white at alpha 0, so it starts invisible while staying active.
	/// </summary>
	static GameObject Clear(GameObject go)
	{
		go.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		return go;
	}

	static void Sounds(params string[] names)
	{
		// Each sound sits at the origin with an AudioSource; scene scripts look them up by name,
		// as Scene1 does with Button_Sound.
		foreach (string name in names) Make(name, 0, 0).AddComponent<AudioSource>();
	}

	static void Particles(params string[] names)
	{
		foreach (string name in names) Make(name, 0, 0).AddComponent<ParticleSystem>();
	}

	static GameObject Start<T>(string name) where T : MonoBehaviour, new()
	{
		// Host's level load removes the previous scene's root objects before calling the builder,
		// so the rows can start again.
		offRow = 0;
		Make("Main Camera", 0, 0).AddComponent<Camera>();
		GameObject scene = Make(name, 0, 0);
		// The scene object holds only T, so GetComponent<MonoBehaviour> in Making returns the
		// scene script.
		scene.AddComponent<T>();
		return scene;
	}

	static void Home()
	{
		GameObject scene = Start<Scene1>("SceneNo1");
		GameObject music = Make("Music", 0, 0);
		music.AddComponent<AudioSource>().Play();
		music.AddComponent<BgSoundScript>();
		Sprite("Rays", 0, 1).AddComponent<Rotation>();
		// The button messages play_btn on SceneNo1, whose Scene1 handler plays Button_Sound and
		// loads level 1 after 0.5 s.
		Button("Play_Button", 0, -2, scene, "play_btn").AddComponent<PlayButtonTween>();
		Sounds("Button_Sound");
	}

	static void Menu()
	{
		GameObject scene = Start<Selection_S>("SceneNo2");
		// All menu buttons and texts are parked at x = 10, so Player's Touchable reports them as
		// off the camera's view.
		Button("Lipstick_Button", 10, Off(), scene, "lipstick_btn");
		Sprite("Lipstick_Text", 10, Off());
		Button("Eye_Makeup_Button", 10, Off(), scene, "eye_makeup_btn");
		Sprite("Eye_Makeup_Text", 10, Off());
		Button("Blush_on_Button", 10, Off(), scene, "blush_on_btn");
		Sprite("Blush_on_Text", 10, Off());
		Sounds("Button_Sound");
	}

	/// <summary>Levels 2-4: lipstick (Scene3), eye shadow (Scene4) and blush (Scene5).</summary>
	static void Making(int level)
	{
		// Level 2 gets Scene3, level 3 gets Scene4, and any other level, here 4, gets Scene5; the
		// object's name is the level plus one, which is the name Player.Pick looks up.
		GameObject scene = level == 2 ? Start<Scene3>("SceneNo3") : level == 3 ? Start<Scene4>("SceneNo4") : Start<Scene5>("SceneNo5");
		Make("EventSystem", 0, 0).AddComponent<EventSystem>();
		Sounds("Button_Sound", "Jug_Working_Sound", "Timer_Sound", "Boil_Water_Sound", "Done_Sound", "Water_Droping_Sound",
			"Pouring_Wax_Sound", "Topping_Sound", "Mixing_Sound", "Machine_Working_Sound", "Winning_Sound");
		Particles("Water_Particle", "Smoke_Particle");
		// Level 2 adds wax, winning and green-line particles. Levels 3 and 4 add the powder sound
		// and powder particles, two winning particles, and wax at 3 or a water jug at 4.
		if (level == 2) Particles("Wax_Particle", "Winning_Particle", "Green_Line_Particle");
		else
		{
			Sounds("Powder_Sound");
			Particles(level == 3 ? "Wax_Particle" : "Water_Jug_Particle", "Powder_Particle", "Winning_Particle1", "Winning_Particle2");
		}
		foreach (string colour in Colours) Particles(colour + "_Particle");

		Sprite("Hand_Indication1", -1.5f, -1f).AddComponent<LeftArrowEffect>();
		Button("Jug_Button", -0.8f, -1.36f, scene, "on_off_button");
		Sprite("Bar", 0, 1.8f);
		Item("Jug", 0.3f, 0.8f);
		Sprite("Tray", -0.05f, -4.2f);
		GameObject bowl = Item("Bowl", 10, Off());
		// The bowl starts with its collider off, so Engine sends it no trigger messages until a
		// script enables the collider.
		bowl.GetComponent<BoxCollider2D>().enabled = false;
		// The bowl's contents sit at its origin at scale 0; level 4 fills it with water and the
		// others with wax.
		GameObject inBowl = Sized(Sprite(level == 4 ? "Water_in_Bowl" : "Wax_in_Bowl", 0, 0, bowl.transform), 0);
		// Level 2 has no powder, and the null is not handed to its script, since the last line
		// sets the field only on the other levels.
		GameObject powderInBowl = level == 2 ? null : Sized(Sprite("Powder_in_Bowl", 0, 0, bowl.transform), 0);
		GameObject mixture = Sprite("Mixture", 0, 0, bowl.transform);
		tk2dSpriteAnimator animator = mixture.AddComponent<tk2dSpriteAnimator>();
		// There is one clip per colour, for example Red_Mixture showing Redmix1 to Redmix5 at 2
		// fps, which is 2.5 s per pass.
		foreach (string colour in Colours)
			animator.Library.Add(new tk2dSpriteAnimationClip { name = colour + "_Mixture", fps = 2,
				frames = new[] { colour + "mix1", colour + "mix2", colour + "mix3", colour + "mix4", colour + "mix5" } });
		// The mixture is hidden only after its animator and clips are in place; the script gets it
		// through s.mixture.
		Hidden(mixture);
		// Level 4 pours from a water jug and the others from wax; only levels 3 and 4 get Powder.
		Item(level == 4 ? "Water_Jug" : "Wax", 10, Off());
		if (level != 2) Item("Powder", 10, Off());
		Button("Candy_Jar_Button", 10, Off(), scene, "candy_jar_btn");
		Button("Crayons", 10, Off(), scene, "crayon_btn");
		Make("Crayon_Holder", 0, 0);
		Make("Candy_Holder", 0, 0);
		Item("Spoon", 10, Off());
		GameObject mold = Item("Mold", 10, Off());
		Sized(Item("Lipstick_in_Mold", 0, 0, mold.transform), 0);
		GameObject freezer = Sprite("Freezer", 10, Off());
		Sprite("Door", 0, 0, freezer.transform);
		GameObject bar = Hidden(Sprite("Freezer_Bar", 0, 1, freezer.transform));
		GameObject holder = Sprite("Lipstick_Holder", 10, Off());
		Clear(Sprite("Lipstick", 0, 0, holder.transform));
		Button("Next_Button", 10, Off(), scene, "next_btn");
		Sized(Sprite("P_Bg", 0, 0), 0);
		Button("Paused_Menu", 2.4f, 4.5f, scene, "Paused_Fun");
		// The resume button starts with its tk2dButton disabled, while the pause button at (2.4,
		// 4.5) is enabled.
		Button("P_Resume_X", 1.5f, 2.5f, scene, "Resume_Fun").GetComponent<tk2dButton>().enabled = false;

		GameObject mainPanel = Make("Main_Panel", 0, -4.3f);
		GameObject crayonPanel = Make("Crayon_Panel", 0, 0, mainPanel.transform);
		GameObject candyPanel = Make("Candy_Panel", 0, 0, mainPanel.transform);
		// Crayons and candies sit at x = -1, 0 and 1 under their panels; they have no collider, so
		// Pick can use them but Tap cannot.
		for (int i = 0; i < 3; i++)
		{
			Make(Colours[i], i - 1, 0, crayonPanel.transform);
			Make("Candy" + (i + 1), i - 1, 0, candyPanel.transform);
		}

		// The scene script's type differs by level, so its fields are bound by name at run time
		// through dynamic; a field the script lacks throws when the level loads.
		dynamic s = scene.GetComponent<MonoBehaviour>();
		s.hand2 = Hidden(Sprite("hand2", 0, 1));
		s.hand3 = Hidden(Sprite("hand3", 2, -2));
		s.hand4 = Hidden(Sprite("hand4", -0.8f, -1));
		s.hand5 = Hidden(Sprite("hand5", -1.5f, -2));
		// Hidden returns the same object, so the script receives the panels inactive, and
		// Player.Pick answers that a button is in a closed panel until they open.
		s.main_panel = Hidden(mainPanel);
		s.crayon_panel = Hidden(crayonPanel);
		s.candy_panel = Hidden(candyPanel);
		// Player.Pick recognises a panel by this ScrollRect.
		s.crayon_scroll = crayonPanel.AddComponent<ScrollRect>();
		s.candy_scroll = candyPanel.AddComponent<ScrollRect>();
		s.mixture = mixture;
		// These pieces are parked off screen and handed to the script through its fields.
		s.caryon_inst = Sprite("Crayon_Piece", 10, Off());
		s.caryon_inst1 = Sprite("Crayon_Piece1", 10, Off());
		s.candy_inst = Sprite("Candy_Piece", 10, Off());
		s.w_bowl = inBowl;
		s.bar = bar;
		if (level != 2) s.powder_in_bowl = powderInBowl;
	}

	static void Face()
	{
		// Scene6 is named as a type here, so its fields are set directly and checked at compile
		// time.
		Scene6 scene = Start<Scene6>("SceneNo6").GetComponent<Scene6>();
		Sounds("Button_Sound", "Winning_Sound");
		Particles("Winning_Particle");
		foreach (string layer in new[] { "Lipstick_on_Charceter", "Right_Blushon", "Left_Blushon", "Right_Eyeshade", "Left_Eyeshade" })
			Clear(Sprite(layer, 0, 0));
		scene.eyes = Sprite("Eyes", 0, 0.85f);
		scene.hand1 = Hidden(Sprite("hand1", 0.5f, -1.5f));
		scene.hand2 = Hidden(Sprite("hand2", -0.5f, -2.5f));
		scene.hand5 = Hidden(Sprite("hand5", 1f, -2.5f));
		GameObject[] arrows = { Sprite("hand3", 2.3f, 0), Sprite("hand4", -1.9f, 0) };
		foreach (GameObject hand in arrows)
		{
			// Both arrows start hidden with LeftArrowEffect disabled; hand3 sits right of centre
			// and hand4 left of it.
			hand.AddComponent<LeftArrowEffect>().enabled = false;
			Hidden(hand);
		}
		scene.hand3 = arrows[0];
		scene.hand4 = arrows[1];

		// The Lipstick sprite is a child of its tool, so moving the holder carries the sprite with
		// it.
		Sprite("Lipstick", 0, 0, Tool("Lipstick_Holder", 0.56f, 2.18f, -0.04f, 0.14f).transform);
		Tool("EyeShade_Brush", 1.83f, 0.2f, -0.035f, -0.05f);
		// The eye-shade and blush holders are plain sprites without colliders, unlike the brushes
		// that Tool makes.
		Sprite("EyeShade", 0, 0, Sprite("EyeShade_Holder", 10, Off()).transform);
		Tool("Blushon_Brush", 2.2f, 0.4f, 0.08f, -0.02f);
		Sprite("Blushon", 0, 0, Sprite("Blushon_Holder", 10, Off()).transform);
		// Seven 0.5 by 0.5 colliders, each on its own row.
		foreach (string name in new[] { "Main_Collider1", "Main_Collider2", "Lips_Collider", "Right_Blushon_Collider",
			"Left_Blushon_Collider", "Right_EyeShade_Collider", "Left_EyeShade_Collider" })
			Collider(name, 10, Off());
		// Each end-screen button messages Scene6 on SceneNo6.
		Button("Home_Button", 10, Off(), scene.gameObject, "home_btn");
		Button("Replay_Button", 10, Off(), scene.gameObject, "replay_btn");
		Button("Rate_Button", 10, Off(), scene.gameObject, "rate_btn");
	}

	/// <summary>A face tool with the collider that Drag3.OnMouseUp restores.</summary>
	static GameObject Tool(string name, float width, float height, float x, float y)
	{
		// The tool itself is parked off screen; width and height size its collider, and x and y
		// offset the collider from the tool's centre rather than place the tool.
		GameObject tool = Item(name, 10, Off());
		BoxCollider2D box = tool.GetComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.offset = new Vector2(x, y);
		return tool;
	}
}
