using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class Scene3 : MonoBehaviour
{
	// GameObject used for the hands in the scenes for the  drag these objects from initial to final positions.
	public GameObject hand2;
	public GameObject hand3;
	public GameObject hand4;
	public GameObject hand5;
	// GameObject used for the main_panel in the scenes from which the options are selected in the curruent scene.
	public GameObject b_p;
	public GameObject main_panel;
	public GameObject candy_panel;
	public GameObject crayon_panel;
	// GameObject used for the coloring so as to display them in their respective panels.
	public ScrollRect candy_scroll;
	public ScrollRect crayon_scroll;
	public GameObject mixture;
	GameObject prefab_holder;
	GameObject prefab_holder1;
	public GameObject caryon_inst;
	public GameObject caryon_inst1;
	GameObject candy_prefab;
	public GameObject candy_inst;
	[HideInInspector]
	public bool pause_flag = true; // boolean flag used for Pasued and UnPause
	string candy_string;
	public Color[] color_array;
	public GameObject crayon_h;
	public GameObject candy_h; // Game Object is used for the screen to be slighlty dim static images also used for the options of various selected items. 
	public GameObject w_bowl;
	public GameObject bar;
	Vector3 screenPoint; 
	Vector3 curScreenPoint;
	private Vector3 offset;
	int next_flag;
	int crayon_count, candy_count;
	void Start () 
	{
		// boolean flag set for the screen or activity are activate or not	
		pause_flag = true;
	}
	// Scale button effect function attached 
	public void Scalebuttoneffect (GameObject Givenobject)
	{
		// Every call adds another ScaleBtnEffect component; Scalebuttoneffectdestroy removes only
		// one of them.
		Givenobject.AddComponent<ScaleBtnEffect> ();
	}
	/// <summary>
	/// Scale button effect function detroy
	/// </summary>
	public void Scalebuttoneffectdestroy (GameObject Givenobject)
	{
		Destroy ( Givenobject.GetComponent<ScaleBtnEffect> ());
		iTween.Stop (Givenobject);
		// After the effect is removed, the object's tweens are stopped and its scale is set back
		// to 1 so it does not stay frozen mid-pulse.
		iTween.ScaleTo ( Givenobject , iTween.Hash ("x",1f , "y" , 1f));
	}
	// Function to drag the items selected in the respective positions
	public void drag (GameObject Givenobject)
	{
		Givenobject.AddComponent<Drag> ();
	}
	//function to destroy the drag func.
	public void dragdestroy (GameObject Givenobject)
	{
		Destroy ( Givenobject.GetComponent<Drag> ());
	}
	void Update () 
	{
	}
	// This function is used for the crayon options which are selected on the topping to be fade away slowly.
	public void crayon_child_gone ()
	{
		StartCoroutine(crayon_fade()); 
	}
	 IEnumerator crayon_fade()
	{
		// Each pass lowers every crayon topping's alpha by 0.2, one child every 0.1 seconds, so
		// after five passes the sprites reach zero and no further pass is started.
		bool visible = false;
		for (int i = 0; i < GameObject.Find ("Crayon_Holder").transform.childCount; i++) 
		{
			print ("crayon");
			yield return new WaitForSeconds (0.1f);//Alter your realtime delay here
			GameObject.Find ("Crayon_Holder").transform.GetChild (i).GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, GameObject.Find ("Crayon_Holder").transform.GetChild (i).transform.GetComponent<tk2dSprite> ().color.a - 0.2f);
			visible |= GameObject.Find ("Crayon_Holder").transform.GetChild (i).GetComponent<tk2dSprite> ().color.a > 0;
		}
		if (visible)
			StartCoroutine (crayon_fade());
	}
	// This function is used for the candy options which are selected on the topping to be fade away slowly.
	public void candy_child_gone ()
	{
		StartCoroutine(candy_fade()); 
	}
	IEnumerator candy_fade()
	{
		// Same fading pattern as the crayons, but faster: 0.3 alpha per step, one child every 0.01
		// seconds, until no candy shows.
		bool visible = false;
		for (int i = 0; i < GameObject.Find ("Candy_Holder").transform.childCount; i++) 
		{
			print ("candy");
			yield return new WaitForSeconds (0.01f);//Alter your realtime delay here
			GameObject.Find ("Candy_Holder").transform.GetChild (i).GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, GameObject.Find ("Candy_Holder").transform.GetChild (i).transform.GetComponent<tk2dSprite> ().color.a - 0.3f);
			visible |= GameObject.Find ("Candy_Holder").transform.GetChild (i).GetComponent<tk2dSprite> ().color.a > 0;
		}
		if (visible)
			StartCoroutine (candy_fade());
	}
	// Pasued function to be called when the activity must be stopped with no movement
	IEnumerator Paused_Fun ()
	{
		Debug.Log ("Paused Fun Activate");
		iTween.ScaleTo (GameObject.Find ("P_Bg"), iTween.Hash ("scale", new Vector3 (1, 1, 1), "time", 0.5f, "easeType", iTween.EaseType.easeOutBack, "delay", 0.5f));
		GameObject.Find ("Paused_Menu").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("P_Resume_X").GetComponent<tk2dButton> ().enabled = true;
		print (pause_flag);
		// pause_flag is only false after the wax has been poured and main_panel shown, so the
		// panel is hidden only during the topping stage. The 0.5 second wait matches the delay of
		// the P_Bg scale tween.
		if (!pause_flag)
		{	
			yield return new WaitForSeconds (0.5f);
			main_panel.SetActive (false);
		}
		// The "Value" key alternates the two ad calls across pauses and scene changes. 1 shows the
		// Unity ad and stores 2; any other value, including the default 0, shows the other ad and
		// stores 1.
		if (PlayerPrefs.GetInt ("Value", 0) == 1) 
		{
			AdsHandler.Instance.ShowUnityAd ();
			PlayerPrefs.SetInt ("Value", 2);
		}
		else 
		{
			AdsHandler.Instance.ShowChartbost ();
			PlayerPrefs.SetInt ("Value", 1);	
		}

	}
	// The function is called when the activity must be resumed to its initial position.
	IEnumerator Resume_Fun ()
	{
		Debug.Log ("Resume Fun Activate");
		iTween.ScaleTo (GameObject.Find ("P_Bg"), iTween.Hash ("scale", new Vector3 (0, 0, 0), "time", 0.5f, "easeType", iTween.EaseType.easeInBack, "delay", 0.5f));
		GameObject.Find ("Paused_Menu").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("P_Resume_X").GetComponent<tk2dButton> ().enabled = false;
		// The panel comes back only after the P_Bg shrink (0.5 s delay plus 0.5 s) has finished,
		// which is why the wait is 1 second.
		if (!pause_flag) 
		{
			yield return new WaitForSeconds (1f);
			main_panel.SetActive (true);
		}
	}
	// This function is called on and off the switch
	IEnumerator on_off_button()
	{
		GameObject.Find ("Button_Sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Hand_Indication1").GetComponent<iTween> ().enabled = false;
		GameObject.Find ("Hand_Indication1").SetActive (false);
		GameObject.Find ("Jug_Button").GetComponent<tk2dSprite> ().SetSprite ("on");
		// Moves the switch sprite to its "on" position, then disables the button so the boil
		// sequence cannot be started twice.
		GameObject.Find ("Jug_Button").transform.localPosition = new Vector3 (-0.6601628f, -1.362224f, 0f);
		GameObject.Find ("Jug_Button").GetComponent<tk2dButton> ().enabled = false;
		// The progress bar steps from Bar2 to Bar7 one frame per second, so boiling takes about 6
		// seconds before Done_Sound plays.
		yield return new WaitForSeconds(1f);
		GameObject.Find ("Jug_Working_Sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Bar").GetComponent<tk2dSprite> ().SetSprite ("Bar2");
		GameObject.Find ("Timer_Sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(1f);
		GameObject.Find ("Bar").GetComponent<tk2dSprite> ().SetSprite ("Bar3");
		yield return new WaitForSeconds(1f);
		GameObject.Find ("Bar").GetComponent<tk2dSprite> ().SetSprite ("Bar4");
		GameObject.Find ("Boil_Water_Sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(1f);
		GameObject.Find ("Bar").GetComponent<tk2dSprite> ().SetSprite ("Bar5");
		yield return new WaitForSeconds(1f);
		GameObject.Find ("Bar").GetComponent<tk2dSprite> ().SetSprite ("Bar6");
		yield return new WaitForSeconds(1f);
		GameObject.Find ("Bar").GetComponent<tk2dSprite> ().SetSprite ("Bar7");
		GameObject.Find ("Jug_Working_Sound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("Timer_Sound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("Boil_Water_Sound").GetComponent<AudioSource> ().Stop ();

		GameObject.Find ("Done_Sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(0.5f);
		GameObject.Find ("Bar").SetActive (false);
		GameObject.Find ("Jug_Button").GetComponent<tk2dSprite> ().SetSprite ("on");
		// The jug is raised and made draggable only after boiling ends; its drag leads to
		// jug_drag.
		iTween.MoveTo (GameObject.Find ("Jug"), iTween.Hash ("y",2.39f));
		iTween.MoveTo ( GameObject.Find ("Tray") , iTween.Hash ( "x" , -0.05f , "y" , -2.62f));
		Scalebuttoneffect (GameObject.Find ("Jug"));
		drag (GameObject.Find ("Jug"));
		hand2.SetActive (true);
		// The hint hand loops toward the drop target until jug_drag disables its iTween and hides
		// it.
		iTween.MoveTo (hand2, iTween.Hash ("x", 0.3740683f, "y", -3.337838f, "looptype", iTween.LoopType.loop));
	}
// Jug is being dragged, after dragging this function called for pouring the water into the bowl.
	public void jug_drag ()
	{
		// The looping iTween is disabled before the hand is hidden so the hint does not resume if
		// the hand is shown again.
		hand2.GetComponent<iTween> ().enabled = false;
		hand2.SetActive (false);
		iTween.MoveTo (GameObject.Find ("Jug") , iTween.Hash ("x" , 1.624619f , "y" , 0.4908853f));
		// oncompletetarget must be this object because jug_water_particle_start lives on this
		// script, not on the Jug.
		iTween.RotateTo ( GameObject.Find ("Jug") , iTween.Hash ( "z" , 85.61f , "oncomplete" , "jug_water_particle_start" , "oncompletetarget" , gameObject));
		iTween.ScaleTo (GameObject.Find ("Jug"), iTween.Hash ("x", 0.8f, "y", 0.8f));
	}
	// water particle start after dragging the item for pouring the water into the bowl.
	void jug_water_particle_start ()
	{
		StartCoroutine (water_particle_wait());
	}
	// wait coroutine is used for the animation and sequence wise order to display in the rneder output
	IEnumerator water_particle_wait ()
	{
		GameObject.Find ("Water_Particle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Water_Droping_Sound").GetComponent<AudioSource> ().Play ();
		// Pouring lasts 2 seconds; the tray sprite is swapped while the stream is still visible,
		// then the jug leaves the screen.
		yield return new WaitForSeconds(2f);
		GameObject.Find ("Tray").GetComponent<tk2dSprite> ().SetSprite ("tray");
		GameObject.Find ("Water_Particle").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("Water_Droping_Sound").GetComponent<AudioSource> ().Stop ();
		iTween.MoveTo (GameObject.Find ("Jug"), iTween.Hash ("x",10f));
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo (GameObject.Find ("Bowl"), iTween.Hash ("x",-0.01f, "y", -1.44f));
		GameObject.Find ("Wax").transform.DOJump(new Vector3(2.41646f, -2.622157f, 0), 2, 1, 0.5f, false);
		drag (GameObject.Find ("Wax"));
		Scalebuttoneffect (GameObject.Find ("Wax"));
		hand3.SetActive (true);
		iTween.MoveTo (hand3, iTween.Hash ("x", -0.7946825f, "y", 0.2384043f, "looptype", iTween.LoopType.loop));
	}
	// After the drag of the wax for pouring in the bowl and melting.
	public void wax_drag ()
	{
		hand3.GetComponent<iTween> ().enabled = false;
		hand3.SetActive (false);
		iTween.MoveTo (GameObject.Find ("Wax"), iTween.Hash ("x", 0.07214475f, "y", 0.1989669f));
		iTween.RotateTo ( GameObject.Find ("Wax") , iTween.Hash ( "z" , 107.17f));
		// Melted wax grows over 5 seconds after a 0.5 second delay, while the pouring particles
		// stop after 2.5 seconds.
		iTween.ScaleTo (GameObject.Find ("Wax_in_Bowl"), iTween.Hash ("delay",0.5f,"x", 1f, "y", 1f, "time", 5f ));
		StartCoroutine (wax_particle_wait () );
	}
	IEnumerator wax_particle_wait ()
	{
		GameObject.Find ("Wax_Particle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Pouring_Wax_Sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(2.5f);
		GameObject.Find ("Wax_Particle").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("Pouring_Wax_Sound").GetComponent<AudioSource> ().Stop ();
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo (GameObject.Find ("Wax"), iTween.Hash ( "x" , 10f));
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo (GameObject.Find ("Candy_Jar_Button"), iTween.Hash ("x", -2.564442f, "y", -2.012164f));
		iTween.MoveTo (GameObject.Find ("Crayons"), iTween.Hash ("x", 2.510604f, "y", -2.703258f));
		main_panel.SetActive (true);
		// From here on pausing hides and restores main_panel; before this point the panel is not
		// part of the scene flow.
		pause_flag = false;
	}
	// this function will be called when the panel comes out of crayon to slected the items forn crayon topping.
	void crayon_btn ()
	{
		GameObject.Find ("Button_Sound").GetComponent<AudioSource> ().Play ();
		if ( candy_panel.activeInHierarchy)
		{
			candy_panel.SetActive (false);
		}
		crayon_panel.SetActive (true);
		// The panels are exclusive: opening one closes the other. The strip then scrolls from 0 to
		// 1 over one second.
		StartCoroutine( AutoScroll (crayon_scroll, 0f, 1f, 1f));
	}
	// this function will be called when the panel comes out of candy-jar to slected the items forn crayon topping.
	void candy_jar_btn ()
	{
		GameObject.Find ("Button_Sound").GetComponent<AudioSource> ().Play ();
		if (crayon_panel.activeInHierarchy)
		{
			crayon_panel.SetActive (false);
		}
		candy_panel.SetActive (true);
		StartCoroutine( AutoScroll (candy_scroll, 0f, 1f, 1f));
	}
	// the function is used for the auto scrolling of the items in the candy topping.
	IEnumerator AutoScroll(ScrollRect srollRect, float startPosition, float endPosition, float duration) 
	{
		// The half-second wait lets the panel open before the scroll starts.
		yield return new WaitForSeconds(0.5f);
		print ("L");
		float t0 = 0;
		while (t0 < 1) 
		{
			// t0 grows by deltaTime / duration, so a duration of 1 gives about one second of
			// scrolling. Mathf.Lerp clamps t0 above 1, so the last frame lands exactly on
			// endPosition. A duration of 0 makes t0 infinite and ends the loop after a single
			// frame at endPosition.
			t0 += Time.deltaTime / duration;
			srollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t0);
			yield return null;
			
		}
	}
	// the functio is used for the crayon topping items are being cretaed in the main scence after selection.
	public void crayon_select ()
	{
		// Removes the toppings from any earlier crayon pick so only the latest colour's pair
		// remains. Destroy takes effect at the end of the frame, so childCount does not shrink
		// during this loop.
		for (int c = 0; c < GameObject.Find ("Crayon_Holder").transform.childCount; c++) 
		{
			Destroy (GameObject.Find ("Crayon_Holder").transform.GetChild (c).gameObject);
		}
		GameObject.Find ("Topping_Sound").GetComponent<AudioSource> ().Play ();
		// The selected button's name becomes the colour key. Sprite names such as "_crayon",
		// "mix1", "_lipstick" and "_ls", and the "_Particle" object, are all built from it, so
		// every colour button must be named to match those assets.
		GameManager.Instance.crayon_color = EventSystem.current.currentSelectedGameObject.name;
		// The sprite is set on the template before Instantiate, so the copy carries the chosen
		// colour.
		caryon_inst.GetComponent<tk2dSprite> ().SetSprite (GameManager.Instance.crayon_color + "_crayon");
		curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint + offset);
		prefab_holder = Instantiate (caryon_inst);
		prefab_holder.transform.position = new Vector3(curPosition.x,curPosition.y, 0);
		prefab_holder1 = Instantiate (caryon_inst1);
		prefab_holder1.transform.position = new Vector3(curPosition.x,curPosition.y, 0);
		prefab_holder.transform.DOJump(new Vector3(0.5779749f, -1.733926f, 0), 1, 1, 0.5f, false).SetEase(Ease.Linear);
		iTween.ScaleTo (prefab_holder, iTween.Hash ("x", 1f, "y", 1f, "time",0.5f));
		prefab_holder1.transform.DOJump(new Vector3(-0.0797214f, -1.813647f, 0), 1, 1, 0.5f, false).SetEase(Ease.Linear);
		iTween.ScaleTo (prefab_holder1, iTween.Hash ("x", 1f, "y", 1f, "time",0.5f));
		// The copies are parented after the destroy loop above, so they are not removed by it.
		prefab_holder.transform.parent = GameObject.Find ("Crayon_Holder").transform;
		prefab_holder1.transform.parent = GameObject.Find ("Crayon_Holder").transform;
		mixture.GetComponent<tk2dSprite> ().SetSprite (GameManager.Instance.crayon_color + "mix1");
		// Every crayon pick counts, including repeated picks of the same colour.
		crayon_count++;
		next_task_appear ();    // checks the next panel appearing or not and makes the necessary funcs called.
	}
	// The function is used for the candy topping items are being cretaed in the main scence after selection.
	public void Candy_Topping ()
	{
		GameObject.Find ("Topping_Sound").GetComponent<AudioSource> ().Play ();
		float x_pos = Random.Range (-1.01f, 0.88f);
		// Random.Range returns a value between the two bounds even though they are given high to
		// low, so y falls between -1.67 and -1.41.
		float y_pos = Random.Range (-1.41f, -1.67f);
		candy_string = EventSystem.current.currentSelectedGameObject.name;
		candy_inst.GetComponent<tk2dSprite> ().SetSprite (candy_string);
		curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint + offset);
		candy_prefab = Instantiate (candy_inst);
		candy_prefab.transform.position = new Vector3(curPosition.x,curPosition.y, 0);
		candy_prefab.transform.parent = GameObject.Find ("Candy_Holder").transform;
		candy_prefab.transform.DOJump(new Vector3(x_pos, y_pos, 0), 2, 1, 0.5f, false).SetEase(Ease.Linear);
		iTween.ScaleTo (candy_prefab, iTween.Hash ("x", 1f, "y", 1f));
		candy_prefab.transform.parent = GameObject.Find ("Candy_Holder").transform;
		// Every candy pick counts; candies are never cleared, so every pick adds another topping.
		candy_count++;
		next_task_appear ();   // checks the next panel appearing or not and makes the necessary funcs called.
	}
	//checks the next panel appearing or not and makes the necessary funcs called.
	void next_task_appear ()
	{
		// The spoon appears once the player has chosen at least one crayon and at least two
		// candies. next_flag keeps it from being moved and given duplicate Drag and ScaleBtnEffect
		// components on later picks.
		if (crayon_count >= 1 && candy_count >= 2 && next_flag == 0 )
		{
			next_flag = 1;
			iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x" , 0.08f , "y" , 0.21f));
			drag (GameObject.Find ("Spoon"));
			Scalebuttoneffect (GameObject.Find ("Spoon"));
		}
	}
	// the function is used when after a spoon is dragged to make the iTweens for the topping items to get acivated.
	public void spoon_drag ()
	{
		iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", 10f));
		iTween.MoveTo (GameObject.Find ("Candy_Jar_Button"), iTween.Hash ("x", -10f));
		iTween.MoveTo (GameObject.Find ("Crayons"), iTween.Hash ("x", 10f));
		iTween.MoveTo (GameObject.Find ("Tray"), iTween.Hash ("x", -10f));
		iTween.MoveTo (GameObject.Find ("Bowl"), iTween.Hash ("x",-1.79f, "y", -1.44f));
		iTween.MoveTo (GameObject.Find ("Mold"), iTween.Hash ("x" , 1.722496f , "y" , -2.564982f));
		drag (GameObject.Find ("Bowl"));
		Scalebuttoneffect (GameObject.Find ("Bowl"));
		// The bowl's collider is enabled only at this step, so it can be dragged only after the
		// toppings are stirred.
		GameObject.Find ("Bowl").GetComponent<BoxCollider2D> ().enabled = true;
		// The mould sprite is chosen from the last crayon colour picked.
		GameObject.Find ("Lipstick_in_Mold").GetComponent<tk2dSprite> ().SetSprite (GameManager.Instance.crayon_color + "_lipstick");
		hand4.SetActive (true);
		iTween.MoveTo (hand4, iTween.Hash ("x", 2.743429f, "y", -1.379624f, "looptype", iTween.LoopType.loop));
	}
	// the funciton is used when the bowl i sbeing dragged for pouring it in the mold .
	public void bowl_drag ()
	{
		hand4.GetComponent<iTween> ().enabled = false;
		hand4.SetActive (false);
		iTween.MoveTo ( GameObject.Find ("Bowl") , iTween.Hash ( "x" , .3949224f , "y" , -0.6587399f));
		iTween.RotateTo ( GameObject.Find ("Bowl") , iTween.Hash ( "z" , -40f));
		StartCoroutine (bowl_particle ());
	}
	// the particles of the pouring the crayons are being played when the bowl is dragged towards the mold.
	IEnumerator bowl_particle ()
	{
		// The lipstick grows in the mould over 5 seconds, and the particle object is found by
		// colour name. A colour without a matching "_Particle" object makes Find return null here.
		iTween.ScaleTo (GameObject.Find ("Lipstick_in_Mold") , iTween.Hash ("delay" ,  0.5f , "x" , 1f , "y" , 1f , "time" , 5f));
		GameObject.Find (GameManager.Instance.crayon_color + "_Particle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Pouring_Wax_Sound").GetComponent<AudioSource> ().Play ();
		iTween.ScaleTo (mixture , iTween.Hash ("x" , 0.7f , "y" , 0.7f , "time" , 5f));
		yield return new WaitForSeconds(2.5f);
		GameObject.Find (GameManager.Instance.crayon_color + "_Particle").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("Pouring_Wax_Sound").GetComponent<AudioSource> ().Stop ();
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo (GameObject.Find ("Bowl") , iTween.Hash ( "x" , 10f));
		iTween.MoveTo (GameObject.Find ("Freezer") , iTween.Hash ("x" , -0.9085567f , "y" , 0.03795868f));
		yield return new WaitForSeconds(1f);
		// The freezer door opens only after the freezer has slid in, and only then does the mould
		// become draggable.
		GameObject.Find ("Door").GetComponent<tk2dSprite> ().SetSprite ("freezer-door-open");
		Scalebuttoneffect (GameObject.Find ("Mold"));
		drag (GameObject.Find ("Mold"));
	}
	// the funtion is called when the mold is dragged on the freezer until the time completes for the freezing process.
	public void mold_drag ()
	{
		// Scales the mould down to fit the freezer slot before it moves inside.
		GameObject.Find ("Mold").transform.localScale = new Vector3 (0.8f, 0.8f);
		iTween.MoveTo (GameObject.Find ("Mold"), iTween.Hash ("x",-.8579108f, "y", -0.2994756f));
		bar.GetComponent<tk2dSprite> ().SetSprite ("bar1");
		bar.SetActive (true);
		StartCoroutine (bar_wait());
	}
	IEnumerator bar_wait ()
	{
		GameObject.Find ("Machine_Working_Sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Timer_Sound").GetComponent<AudioSource> ().Play ();
		// Freezing takes about 4.5 seconds: the door closes after 0.5 seconds, then bar2 to bar5
		// follow one second apart.
		yield return new WaitForSeconds(0.5f);
		GameObject.Find ("Door").GetComponent<tk2dSprite> ().SetSprite ("freezer-door-close");
		yield return new WaitForSeconds(1f);
		bar.GetComponent<tk2dSprite> ().SetSprite ("bar2");
		yield return new WaitForSeconds(1f);
		bar.GetComponent<tk2dSprite> ().SetSprite ("bar3");
		yield return new WaitForSeconds(1f);
		bar.GetComponent<tk2dSprite> ().SetSprite ("bar4");
		// Halfway through, the liquid sprite is swapped for the solid "_ls" lipstick and enlarged
		// to 1.5.
		GameObject.Find ("Lipstick_in_Mold").GetComponent<tk2dSprite> ().SetSprite ( GameManager.Instance.crayon_color + "_ls");
		GameObject.Find ("Lipstick_in_Mold").transform.localScale = new Vector2 (1.5f,1.5f);
		yield return new WaitForSeconds(1f);
		bar.GetComponent<tk2dSprite> ().SetSprite ("bar5");
		GameObject.Find ("Machine_Working_Sound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("Timer_Sound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("Done_Sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Door").GetComponent<tk2dSprite> ().SetSprite ("freezer-door-open");
		GameObject.Find ("Smoke_Particle").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo (GameObject.Find ("Mold"), iTween.Hash ("x", -1.829853f, "y", -2.564982f));
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo (GameObject.Find ("Freezer"), iTween.Hash ("x", -10f));
		iTween.MoveTo (GameObject.Find ("Lipstick_Holder"), iTween.Hash ("x", 2.105874f, "y", -2.332661f));
		GameObject.Find ("Smoke_Particle").GetComponent<ParticleSystem> ().Stop ();
		drag (GameObject.Find ("Lipstick_in_Mold"));
		// The holder's lipstick takes the same colour sprite; lipstick_drag later makes it
		// visible.
		GameObject.Find ("Lipstick").GetComponent<tk2dSprite> ().SetSprite (GameManager.Instance.crayon_color + "_ls");
		hand5.SetActive (true);
		iTween.MoveTo (hand5, iTween.Hash ("x", 2.755953f, "y", -0.724714f, "looptype", iTween.LoopType.loop));
	}
	// the function is called when the lipstick is being dragged from the mold as now it whows the winning message and further moves to the next activity.
	public void lipstick_drag ()
	{
		hand5.GetComponent<iTween> ().enabled = false;
		hand5.SetActive (false);
		// Subtracting 1 from the alpha takes the mould lipstick from 1 to 0, and adding 1 takes
		// the holder lipstick from 0 to at least 1. Together they look like the lipstick moving
		// into the holder. Both tints are reset to white.
		GameObject.Find ("Lipstick_in_Mold").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f,GameObject.Find ("Lipstick_in_Mold").transform.GetComponent<tk2dSprite> ().color.a - 1f);
		GameObject.Find ("Lipstick").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, GameObject.Find ("Lipstick").transform.GetComponent<tk2dSprite> ().color.a + 1f);
		iTween.MoveTo (GameObject.Find ("Next_Button"), iTween.Hash ("x", 2.49f, "y", -4.286577f));
		GameObject.Find ("Winning_Particle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Green_Line_Particle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Winning_Sound").GetComponent<AudioSource> ().Play ();
	}
	// next button is being activated here for the switch to the next scenes.
	IEnumerator next_btn ()
	{
		GameObject.Find ("Button_Sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(0.5f);
		// The scene loads at the end of the frame, so the ad lines below still run in this same
		// call. They use the same alternating "Value" rule as pausing.
		Application.LoadLevel (5);
		if (PlayerPrefs.GetInt ("Value", 0) == 1) 
		{
			AdsHandler.Instance.ShowUnityAd ();
			PlayerPrefs.SetInt ("Value", 2);
		}
		else 
		{
			AdsHandler.Instance.ShowChartbost ();
			PlayerPrefs.SetInt ("Value", 1);	
		}
	}
}
