/*
 * Runs one fixed crafting sequence as a chain of player drags and timed coroutines. A jug heats
 * and pours into a tray, a second jug and a powder are emptied into a bowl, the player picks a
 * crayon colour and candy toppings, the mixture is poured into a mold, chilled in a freezer and
 * comes out as a lipstick, and a next button loads another level. Most drag handlers tween the
 * dragged object into place and start a coroutine that plays particles and sounds, then bring in
 * the next prop and give it Drag2 and ScaleBtnEffect, so each step opens the next. The chosen
 * colour is stored in GameManager.Instance.crayon_color and forms the sprite and particle names
 * used by every later step. pause_flag and main_panel are shared with the pause and resume
 * coroutines, and one PlayerPrefs key alternates between two ad calls.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using DG.Tweening;

public class Scene5 : MonoBehaviour {
	///////// assign references
	public GameObject hand2,hand3,hand4,hand5, b_p,main_panel,candy_panel,crayon_panel;
	/// <summary>
	/// AutoScroll moves these from the left end to the right end whenever their panel opens.
	/// </summary>
	public ScrollRect candy_scroll,crayon_scroll;
	/// <summary>
	/// Its sprite is set to the chosen colour plus "mix1" on each crayon pick, and it shrinks to
	/// 0.7 while the bowl pours.
	/// </summary>
	public GameObject mixture;
	/////////

	///////// global
	private GameObject prefab_holder,prefab_holder1;
	/// <summary>
	/// These are the templates cloned on each crayon pick. caryon_inst gets its colour sprite set
	/// before cloning, so the clone shows that colour.
	/// </summary>
	public GameObject caryon_inst,caryon_inst1;
	private GameObject candy_prefab;
	/// <summary>
	/// This template has its sprite set to the pressed topping's name just before each clone is
	/// made.
	/// </summary>
	public GameObject candy_inst;
	/// <summary>
	/// This holds the name of the last pressed topping button.
	/// </summary>
	private string candy_string;
	public Color[] color_array;
	public GameObject crayon_h,candy_h;
	public GameObject w_bowl,bar,powder_in_bowl;
	private Vector3 screenPoint;
	private Vector3 curScreenPoint;
	private Vector3 offset;
	/// <summary>
	/// crayon_count and candy_count count picks without any upper limit. next_flag becomes 1 once
	/// the spoon has been brought in, so next_task_appear acts only once.
	/// </summary>
	int next_flag,crayon_count,candy_count;
	///////// 
	///////// extra
	[HideInInspector]public bool pause_flag;
	/////////
	void Start () {

		// This stays true through the pouring steps, so pause and resume leave main_panel alone
		// until powder_particle sets it to false and shows the panel.
		pause_flag = true;
		 
	}
	public void Scalebuttoneffect(GameObject Givenobject)
	{
		Givenobject.AddComponent<ScaleBtnEffect>();
	}
	public void Scalebuttoneffectdestroy(GameObject Givenobject)
	{
		// This undoes Scalebuttoneffect: it removes the component, stops every iTween on the
		// object, then tweens its x and y scale back to 1.
		Destroy(Givenobject.GetComponent<ScaleBtnEffect>());
		iTween.Stop(Givenobject);
		iTween.ScaleTo(Givenobject,iTween.Hash("x",1f,"y",1f));
	}
	public void drag(GameObject Givenobject)
	{
		Givenobject.AddComponent<Drag2>();
	}
	public void dragdestroy(GameObject Givenobject)
	{
		Destroy(Givenobject.GetComponent<Drag2>());
	}
	void Update()
	{
		

	}	public void crayon_child_gone()
	{
		StartCoroutine(crayon_fade());	
	}	
	
	IEnumerator crayon_fade()
	{
		bool visible = false;
		// The holder is looked up again on every iteration, so the loop bound follows any children
		// added or destroyed while the fade runs.
		for(int i=0;i<GameObject.Find("Crayon_Holder").transform.childCount;i++)
		{
			print("crayon");
			// With two crayons, one pass takes 0.2 s, so a fully opaque crayon needs at least five
			// passes, about 1 s, to reach zero alpha.
			yield return new WaitForSeconds(0.1f);
			// Alpha is reduced from the current value, not set; only the colour is forced back to
			// white.
			GameObject.Find("Crayon_Holder").transform.GetChild(i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,GameObject.Find("Crayon_Holder").transform.GetChild(i).transform.GetComponent<tk2dSprite>().color.a-0.2f);
			// A child counts as visible while its alpha is still above zero after this step. A
			// single visible child is enough to run another pass.
			visible |= GameObject.Find("Crayon_Holder").transform.GetChild(i).GetComponent<tk2dSprite>().color.a > 0;
		}
		// Restarts itself after each full pass, so alpha keeps dropping by 0.2 every 0.1 s per
		// child, until no child shows.
		if (visible)
			StartCoroutine(crayon_fade());	
	}
	public void candy_child_gone()
	{
		StartCoroutine(candy_fade());
	}
	IEnumerator candy_fade()
	{
		bool visible = false;
		for(int i=0;i<GameObject.Find("Candy_Holder").transform.childCount;i++)
		{
			print("candy");
			// With n toppings, one pass waits n times 0.01 s. Each WaitForSeconds lasts at least
			// one frame, so in practice the frame rate sets the fade speed.
			yield return new WaitForSeconds(0.01f);
			GameObject.Find("Candy_Holder").transform.GetChild(i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,GameObject.Find("Candy_Holder").transform.GetChild(i).transform.GetComponent<tk2dSprite>().color.a-0.3f);
			visible |= GameObject.Find("Candy_Holder").transform.GetChild(i).GetComponent<tk2dSprite>().color.a > 0;
		}
		// Same self-restarting fade as crayon_fade but faster: 0.3 alpha per 0.01 s step, so a fully
		// opaque topping goes below zero alpha after four steps, and then the fade stops.
		if (visible)
			StartCoroutine(candy_fade());
	}
	//// use for paused and resume
	IEnumerator Paused_Fun()
	{
		Debug.Log("Paused Fun Activate");
		// P_Bg pops in to full scale over 0.5 s after a 0.5 s delay. The buttons swap, so only
		// P_Resume_X responds while paused.
		iTween.ScaleTo(GameObject.Find("P_Bg"),iTween.Hash("scale",new Vector3(1,1,1),"time",0.5f,"easeType",iTween.EaseType.easeOutBack,"delay",0.5f));
		GameObject.Find("Paused_Menu").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("P_Resume_X").GetComponent<tk2dButton>().enabled = true;
		if(pause_flag == false)
		{
			// This waits out the popup's delay before hiding main_panel.
			yield return new WaitForSeconds(0.5f);
			main_panel.SetActive(false);
		}
		/////// chartboost and unity ads 
		if (PlayerPrefs.GetInt ("Value") == 1) {
			AdsHandler.Instance.ShowUnityAd ();
			PlayerPrefs.SetInt ("Value", 2);
		}
		else {
			AdsHandler.Instance.ShowChartbost ();
			PlayerPrefs.SetInt ("Value", 1);
		}
	}
	IEnumerator Resume_Fun()
	{
		Debug.Log("Resume Fun Activate");
		iTween.ScaleTo(GameObject.Find("P_Bg"),iTween.Hash("scale",new Vector3(0,0,0),"time",0.5f,"easeType",iTween.EaseType.easeInBack,"delay",0.5f));
		GameObject.Find("Paused_Menu").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("P_Resume_X").GetComponent<tk2dButton>().enabled = false;
		if(pause_flag == false)
		{
			// The 1 s wait equals P_Bg's 0.5 s delay plus its 0.5 s shrink, so main_panel returns
			// only after the popup has closed.
			yield return new WaitForSeconds(1f);
			main_panel.SetActive(true);
		}
	}
	//////// jug part s1
	IEnumerator on_off_button()
	{
		GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
		GameObject.Find("Hand_Indication1").GetComponent<iTween>().enabled = false;
		GameObject.Find("Hand_Indication1").SetActive(false);
		GameObject.Find("Jug_Button").GetComponent<tk2dSprite>().SetSprite("on");	
		GameObject.Find("Jug_Button").transform.localPosition = new Vector3(-0.6601628f ,-1.362224f ,0);
		// The jug button is disabled here, so it cannot start this sequence a second time.
		GameObject.Find("Jug_Button").GetComponent<tk2dButton>().enabled = false;
		// The bar advances one sprite per second from Bar2 to Bar7, so heating ends 6 s after the
		// press. The bar is hidden 0.5 s later.
		yield return new WaitForSeconds(1f);
		GameObject.Find("Jug_Working_Sound").GetComponent<AudioSource>().Play();
		GameObject.Find("Bar").GetComponent<tk2dSprite>().SetSprite("Bar2");
		GameObject.Find("Timer_Sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1f);
		GameObject.Find("Bar").GetComponent<tk2dSprite>().SetSprite("Bar3");
		yield return new WaitForSeconds(1f);
		GameObject.Find("Bar").GetComponent<tk2dSprite>().SetSprite("Bar4");
		GameObject.Find("Boil_Water_Sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1f);
		GameObject.Find("Bar").GetComponent<tk2dSprite>().SetSprite("Bar5");
		yield return new WaitForSeconds(1f);
		GameObject.Find("Bar").GetComponent<tk2dSprite>().SetSprite("Bar6");
		yield return new WaitForSeconds(1f);
		GameObject.Find("Bar").GetComponent<tk2dSprite>().SetSprite("Bar7");
		GameObject.Find("Jug_Working_Sound").GetComponent<AudioSource>().Stop();
		GameObject.Find("Timer_Sound").GetComponent<AudioSource>().Stop();
		GameObject.Find("Boil_Water_Sound").GetComponent<AudioSource>().Stop();
		GameObject.Find("Done_Sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("Bar").SetActive(false);
		GameObject.Find("Jug_Button").GetComponent<tk2dSprite>().SetSprite("on");	

		iTween.MoveTo(GameObject.Find("Jug"),iTween.Hash("y",2.39f));		
		iTween.MoveTo(GameObject.Find("Tray"),iTween.Hash("x",-0.05f,"y",-2.62f));	
		
		// The jug becomes draggable and hand2 loops toward the drop spot as a hint. jug_drag
		// removes the hint.
		Scalebuttoneffect (GameObject.Find ("Jug"));
		drag (GameObject.Find ("Jug"));
		hand2.SetActive(true);
		iTween.MoveTo (hand2,iTween.Hash("x",0.3740683f,"y",-3.337838f,"looptype",iTween.LoopType.loop));	}
	public void jug_drag()
	{
		hand2.GetComponent<iTween>().enabled=false;
		hand2.SetActive(false);
		iTween.MoveTo (GameObject.Find("Jug"),iTween.Hash("x",1.624619f,"y",0.4908853f));
		// The rotation's oncomplete calls jug_water_particle_start on this object, so pouring
		// begins only once the jug has tipped.
		iTween.RotateTo (GameObject.Find("Jug"),iTween.Hash("z",85.61f,"oncomplete","jug_water_particle_start","oncompletetarget",gameObject));
		iTween.ScaleTo(GameObject.Find("Jug") , iTween.Hash("x",0.8f , "y",0.8f));
	}
	/// <summary>
	/// This bridges the iTween oncomplete message, which names a plain method, to the pouring
	/// coroutine.
	/// </summary>
	void jug_water_particle_start()
	{
		StartCoroutine (water_particle_wait ());
	}

	IEnumerator water_particle_wait()
	{
		GameObject.Find ("Water_Particle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Water_Droping_Sound").GetComponent<AudioSource>().Play();
		// Pouring lasts 2 s. Then the tray switches to its "tray" sprite and the jug slides off to
		// x = 10.
		yield return new WaitForSeconds (2);
		GameObject.Find ("Tray").GetComponent<tk2dSprite>().SetSprite("tray");
		GameObject.Find ("Water_Particle").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("Water_Droping_Sound").GetComponent<AudioSource>().Stop();
		iTween.MoveTo(GameObject.Find("Jug"),iTween.Hash("x",10f));
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(GameObject.Find("Bowl"),iTween.Hash("x",-0.01f,"y",-1.44f));		
		// Both items jump with power 2, one jump, over 0.5 s with linear ease. Only Water_Jug is
		// made draggable now; Powder waits until wax_particle_wait.
		GameObject.Find("Water_Jug").transform.DOJump (new Vector3(2.320114f,-0.667033f,0),2,1,0.5f,false).SetEase (Ease.Linear);
		GameObject.Find("Powder").transform.DOJump (new Vector3(-2.311923f,-0.7706409f,0),2,1,0.5f,false).SetEase (Ease.Linear);
		drag(GameObject.Find("Water_Jug"));
		Scalebuttoneffect(GameObject.Find("Water_Jug"));
		hand3.SetActive(true);
		iTween.MoveTo (hand3,iTween.Hash("x",-1.006071f,"y",-1.371348f,"looptype",iTween.LoopType.loop));
	}
	public void wax_drag()
	{
		
		hand3.GetComponent<iTween>().enabled=false;
		hand3.SetActive(false);
		iTween.MoveTo (GameObject.Find("Water_Jug"),iTween.Hash("x",1.051283f,"y",0.3607809f));

		iTween.RotateTo (GameObject.Find("Water_Jug"),iTween.Hash("z",107.17f));
		// Water_in_Bowl grows to full scale over 5 s after a 0.5 s delay, so it keeps growing past
		// the 3 s that wax_particle_wait takes.
		iTween.ScaleTo (GameObject.Find("Water_in_Bowl"),iTween.Hash("delay",0.5f,"x",1f,"y",1f,"time",5f));
		StartCoroutine (wax_particle_wait());
	}
	IEnumerator wax_particle_wait()
	{
		GameObject.Find ("Water_Jug_Particle").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("Water_Droping_Sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(2.5f);
		GameObject.Find ("Water_Jug_Particle").GetComponent<ParticleSystem>().Stop();
		GameObject.Find ("Water_Droping_Sound").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo (GameObject.Find("Water_Jug"),iTween.Hash("x",10f));
		// Powder becomes draggable only after the water has finished pouring.
		drag (GameObject.Find("Powder"));
		Scalebuttoneffect (GameObject.Find ("Powder"));
	}
	public void powder_drag()
	{
		iTween.MoveTo (GameObject.Find("Powder"),iTween.Hash("x",-0.8640517f,"y",0.1167639f));		
		 iTween.RotateTo (GameObject.Find("Powder"),iTween.Hash("z",-121f));
		// This uses the same 0.5 s delay and 5 s growth as the water, while the coroutine below
		// pours for 2.5 s.
		iTween.ScaleTo (GameObject.Find("Powder_in_Bowl"),iTween.Hash("delay",0.5f,"x",1f,"y",1f,"time",5f));
		StartCoroutine (powder_particle ());
	}
	IEnumerator powder_particle()
	{
		GameObject.Find ("Powder_Particle").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("Powder_Sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(2.5f);
		GameObject.Find ("Powder_Particle").GetComponent<ParticleSystem>().Stop();
		GameObject.Find ("Powder_Sound").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo (GameObject.Find("Powder"),iTween.Hash("x",-10f));
		// The candy jar and crayons slide in and main_panel shows, opening the colour and topping
		// choice. pause_flag turns false here, so pause and resume now toggle main_panel.
		iTween.MoveTo (GameObject.Find("Candy_Jar_Button"),iTween.Hash( "x", -2.564442f, "y", -2.012164f));
		iTween.MoveTo(GameObject.Find("Crayons"),iTween.Hash("x",2.510604f,"y",-2.703258f));
		main_panel.SetActive(true);
		pause_flag = false;
	}
	////// mold fill part s2
	void crayon_btn()
	{
		GameObject.Find ("Button_Sound").GetComponent<AudioSource>().Play();
		// The two panels are exclusive: opening one closes the other.
		if (candy_panel.activeInHierarchy) {
			
			candy_panel.SetActive(false);
		}
		
		crayon_panel.SetActive(true);
		StartCoroutine (AutoScroll (crayon_scroll,0,1f,1));
	}
	void candy_jar_btn()
	{
		GameObject.Find ("Button_Sound").GetComponent<AudioSource>().Play();
		if (crayon_panel.activeInHierarchy) {
			
			crayon_panel.SetActive(false);
		}

		candy_panel.SetActive (true) ;
		StartCoroutine (AutoScroll (candy_scroll, 0, 1f, 1));
	}
	/// <summary>
	/// This waits 0.5 s, then moves horizontalNormalizedPosition linearly from startPosition to
	/// endPosition over duration seconds, one step per frame. At 60 fps with duration 1, t0 grows
	/// by about 0.0167 per frame and passes 1 after about 60 frames. Mathf.Lerp clamps t0 to 1, so
	/// the last frame lands exactly on endPosition.
	/// </summary>
	IEnumerator AutoScroll(ScrollRect srollRect, float startPosition, float endPosition, float duration)
	{	yield return new WaitForSeconds (0.5f);
		print ("L");
		float t0 = 0f;
		while (t0 < 1f) {
			t0 += Time.deltaTime / duration;
			srollRect.horizontalNormalizedPosition = Mathf.Lerp (startPosition, endPosition, t0);
			yield return null;
		}
	}
	public void crayon_select()
	{
		
		// This clears the previous pair so the holder keeps only the latest crayons. Destroy takes
		// effect at the end of the frame, and the new clones are parented after this loop, so only
		// old children are removed.
		for(int c=0;c<GameObject.Find("Crayon_Holder").transform.childCount;c++)
		{
			
			Destroy(GameObject.Find("Crayon_Holder").transform.GetChild(c).gameObject);
		}
		
		curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y,screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint + offset);
		
		GameObject.Find("Topping_Sound").GetComponent<AudioSource>().Play();
		// The pressed button's name is the colour key. Later steps append "_crayon", "mix1",
		// "_blushon", "_bl" and "_Particle" to it, so button names must match those sprite and
		// object names.
		GameManager.Instance.crayon_color = EventSystem.current.currentSelectedGameObject.name;	
		caryon_inst.GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.crayon_color+"_crayon");
		// Both clones start at the pointer position and jump with power 1 over 0.5 s to fixed
		// spots, scaling to 1 on the way.
		prefab_holder = Instantiate(caryon_inst);
		prefab_holder.transform.position =  new Vector3 (curPosition.x,curPosition.y,0);
		prefab_holder1 = Instantiate(caryon_inst1);
		prefab_holder1.transform.position =  new Vector3 (curPosition.x,curPosition.y,0);
		
		prefab_holder.transform.DOJump (new Vector3(0.5779749f,-1.733926f,0.0f),1,1,0.5f,false).SetEase (Ease.Linear);
		iTween.ScaleTo(prefab_holder,iTween.Hash("x",1f,"y",1f,"time",0.5f));
		
		prefab_holder1.transform.DOJump (new Vector3(-0.0797214f,-1.813647f,0.0f),1,1,0.5f,false).SetEase (Ease.Linear);
		iTween.ScaleTo(prefab_holder1,iTween.Hash("x",1f,"y",1f,"time",0.5f));
		prefab_holder.transform.parent = GameObject.Find("Crayon_Holder").transform;
		prefab_holder1.transform.parent = GameObject.Find("Crayon_Holder").transform;
		mixture.GetComponent<tk2dSprite> ().SetSprite (GameManager.Instance.crayon_color+"mix1");
		// Every pick counts, so repicking still satisfies the one-crayon rule, and the last colour
		// picked is the one used.
		crayon_count++;
		next_task_appear();
	}
	public void Candy_Topping()
	{	float x = UnityEngine.Random.Range(-1.01f,0.88f);
		float y = UnityEngine.Random.Range(-1.41f,-1.67f);
		GameObject.Find("Topping_Sound").GetComponent<AudioSource>().Play();
		candy_string = EventSystem.current.currentSelectedGameObject.name;
		candy_inst.GetComponent<tk2dSprite>().SetSprite(candy_string);
		curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y,screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint + offset);
		
		// Unlike crayons, toppings are never cleared, so each press adds one more.
		candy_prefab = Instantiate(candy_inst);
		candy_prefab.transform.position =  new Vector3 (curPosition.x,curPosition.y,0);
		candy_prefab.transform.parent = GameObject.Find("Candy_Holder").transform;
		// DOLocalJump works in Candy_Holder's local space, so the random target is relative to the
		// holder. The jump has power 3, one jump, and lasts 1 s.
		candy_prefab.transform.DOLocalJump (new Vector3 (x,y,0.0f),3,1,1f,false).SetEase (Ease.Linear);
		iTween.ScaleTo(candy_prefab,iTween.Hash("x",1f,"y",1f));
		candy_prefab.transform.parent = GameObject.Find("Candy_Holder").transform;
		candy_count++;
		next_task_appear();
	}
	void next_task_appear()
	{
		// Example: one crayon pick and two topping picks, in any order, make the third call bring
		// in the spoon. next_flag then keeps later picks from moving it or adding components
		// again.
		if(crayon_count>=1&&candy_count>=2 && next_flag == 0)
		{
			
			next_flag=1;
			iTween.MoveTo(GameObject.Find("Spoon"),iTween.Hash("x",0.08f,"y",0.21f));
			drag (GameObject.Find ("Spoon"));
			 
			Scalebuttoneffect (GameObject.Find("Spoon"));
		}
	}
	public void spoon_drag()
	{
		// This sends the previous props off screen, brings in the bowl and mold, and makes the
		// bowl draggable.
		iTween.MoveTo(GameObject.Find("Spoon"),iTween.Hash("x",10f));
		iTween.MoveTo(GameObject.Find ("Candy_Jar_Button"),iTween.Hash( "x", -10f));
		iTween.MoveTo(GameObject.Find("Crayons"),iTween.Hash("x",10f));
		iTween.MoveTo (GameObject.Find ("Tray"), iTween.Hash("x",-10f));
		iTween.MoveTo(GameObject.Find("Bowl"),iTween.Hash("x",-1.79f,"y",-1.44f));		
		iTween.MoveTo(GameObject.Find("Mold"),iTween.Hash("x",1.837396f,"y",-2.249007f));
		drag (GameObject.Find("Bowl"));
		Scalebuttoneffect (GameObject.Find("Bowl"));
		GameObject.Find("Bowl").GetComponent<BoxCollider2D>().enabled = true;
		// The mold content gets the colour's "_blushon" sprite now, and bowl_particle later grows
		// it to full scale.
		GameObject.Find ("Lipstick_in_Mold").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.crayon_color+"_blushon");
		hand4.SetActive(true);
		iTween.MoveTo (hand4,iTween.Hash("x",2.743429f,"y",-1.379624f,"looptype",iTween.LoopType.loop));	
	}
	public void bowl_drag()
	{
		hand4.GetComponent<iTween>().enabled=false;
		hand4.SetActive(false);
		iTween.MoveTo(GameObject.Find("Bowl"),iTween.Hash("x",0.581772f,"y",-0.6587399f));
		iTween.RotateTo (GameObject.Find("Bowl"),iTween.Hash("z",-40f));
		StartCoroutine (bowl_particle ());
	}
	IEnumerator bowl_particle()
	{
		
		iTween.ScaleTo (GameObject.Find("Lipstick_in_Mold"),iTween.Hash("delay",0.5f,"x",1f,"y",1f,"time",5f));
		// The particle object is found by colour name, so each colour needs its own active
		// "<colour>_Particle" object in the scene.
		GameObject.Find (GameManager.Instance.crayon_color+"_Particle").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("Pouring_Wax_Sound").GetComponent<AudioSource>().Play();
		iTween.ScaleTo(mixture,iTween.Hash("x",0.7f,"y",0.7f,"time",5f));
		// The bowl pours for 2.5 s and waits 0.5 s. After the bowl leaves and the freezer slides
		// in, it waits 1 s more before opening the door and making the mold draggable.
		yield return new WaitForSeconds (2.5f);
		GameObject.Find (GameManager.Instance.crayon_color+"_Particle").GetComponent<ParticleSystem>().Stop();
		GameObject.Find ("Pouring_Wax_Sound").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo (GameObject.Find("Bowl"),iTween.Hash("x",10f));
		iTween.MoveTo (GameObject.Find ("Freezer"),iTween.Hash("x",-0.9085567f,"y",0.03795868f));
		yield return new WaitForSeconds(1);
		GameObject.Find("Door").GetComponent<tk2dSprite>().SetSprite("freezer-door-open");
		Scalebuttoneffect (GameObject.Find("Mold"));
		drag (GameObject.Find("Mold"));

	}
	public void mold_drag()
	{
		// The scale is set at once rather than tweened. The two-argument Vector3 constructor sets
		// z to 0.
		GameObject.Find ("Mold").transform.localScale = new Vector3 (0.8f,0.8f);
		iTween.MoveTo(GameObject.Find("Mold"),iTween.Hash("x",-0.8579108f,"y",-0.2994756f));
		bar.GetComponent<tk2dSprite>().SetSprite("bar1");
		bar.SetActive(true);
		StartCoroutine (bar_wait ());
	}
	IEnumerator bar_wait()
	{
		// The door closes after 0.5 s, then the bar steps from bar2 to bar5 once per second. At
		// bar4, 3.5 s in, the mold content becomes the finished "_bl" sprite, stretched to 0.7 by
		// 1.25.
		GameObject.Find ("Machine_Working_Sound").GetComponent<AudioSource>().Play();
		GameObject.Find ("Timer_Sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("Door").GetComponent<tk2dSprite>().SetSprite("freezer-door-close");
		yield return new WaitForSeconds(1f);
		bar.GetComponent<tk2dSprite>().SetSprite("bar2");
		yield return new WaitForSeconds(1f);
		bar.GetComponent<tk2dSprite>().SetSprite("bar3");
		yield return new WaitForSeconds(1f);
		bar.GetComponent<tk2dSprite>().SetSprite("bar4");
		GameObject.Find ("Lipstick_in_Mold").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.crayon_color+"_bl");
		GameObject.Find ("Lipstick_in_Mold").transform.localScale = new Vector3 (0.7f,1.25f,0);
		yield return new WaitForSeconds(1f);
		bar.GetComponent<tk2dSprite>().SetSprite("bar5");
		GameObject.Find ("Machine_Working_Sound").GetComponent<AudioSource>().Stop();
		GameObject.Find ("Timer_Sound").GetComponent<AudioSource>().Stop();
		GameObject.Find ("Done_Sound").GetComponent<AudioSource>().Play();
		GameObject.Find("Door").GetComponent<tk2dSprite>().SetSprite("freezer-door-open");
		GameObject.Find ("Smoke_Particle").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(GameObject.Find("Mold"),iTween.Hash("x",-1.655957f,"y",-2.413108f));
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo (GameObject.Find("Freezer"),iTween.Hash("x",-10f));
		iTween.MoveTo (GameObject.Find("Lipstick_Holder"),iTween.Hash("x",1.758082f, "y",-2.115291f));
		GameObject.Find ("Smoke_Particle").GetComponent<ParticleSystem>().Stop();	
		// Lipstick_in_Mold becomes draggable, and Lipstick takes the same colour sprite ahead of
		// lipstick_drag.
		drag (GameObject.Find("Lipstick_in_Mold"));
		GameObject.Find ("Lipstick").GetComponent<tk2dSprite> ().SetSprite (GameManager.Instance.crayon_color+"_bl");
		hand5.SetActive(true);
		iTween.MoveTo (hand5,iTween.Hash("x",2.37274f,"y",-2.651101f,"looptype",iTween.LoopType.loop));	
	}
	public void lipstick_drag()
	{ 
		hand5.GetComponent<iTween>().enabled=false;
		hand5.SetActive(false);

		// This is the last step: no further object is made draggable, and only Next_Button slides
		// into view along with the win particles and sound.
		iTween.MoveTo (GameObject.Find("Lipstick_in_Mold"),iTween.Hash("x",1.73348f,"y",-2.594425f));
		iTween.ScaleTo(GameObject.Find("Lipstick_in_Mold"),iTween.Hash("x",1.3f,"y",1f));
		iTween.MoveTo(GameObject.Find("Next_Button"),iTween.Hash("x",2.49f,"y",-4.286577f));
		GameObject.Find ("Winning_Particle1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Winning_Particle2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Winning_Sound").GetComponent<AudioSource> ().Play ();
	}
	IEnumerator next_btn()
	{
		GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.5f);
		// Build index 5 is loaded, and the ads below use the same alternating PlayerPrefs rule as
		// Paused_Fun.
		Application.LoadLevel(5);
		if (PlayerPrefs.GetInt ("Value") == 1) {
			AdsHandler.Instance.ShowUnityAd ();
			PlayerPrefs.SetInt ("Value", 2);
		}
		else {
			AdsHandler.Instance.ShowChartbost ();
			PlayerPrefs.SetInt ("Value", 1);
		}
	}
}
