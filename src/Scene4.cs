/*
 * Runs one scene as a fixed chain of crafting steps, each unlocking the next. A jug button fills a
 * heating bar, then jug, wax and powder are poured into a bowl, a crayon and candies are picked
 * from scroll panels, and the bowl is poured into a mold, frozen and moved to a holder before the
 * next level loads. Steps hand off through public drag handlers, timed coroutines for particles,
 * sounds and sprite swaps, and iTween or DOTween moves that bring the next object in.
 * GameManager.Instance.crayon_color, set by the crayon pick, builds later sprite and particle
 * names.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.Advertisements;
public class Scene4 : MonoBehaviour
{
    /// <summary>
    /// Hint hands, one per drag step. Each is shown with a looping iTween move, then has its iTween
    /// disabled and is hidden when that step's handler runs.
    /// </summary>
    public GameObject hand2,hand3,hand4,hand5;
    public GameObject b_p, main_panel, candy_panel, crayon_panel;
    public ScrollRect candy_scroll, crayon_scroll;
    public GameObject mixture;
    private GameObject prefab_holder,prefab_holder1;
    /// <summary>
    /// Clone templates for the two crayon pieces. caryon_inst's own sprite is rewritten on each
    /// pick before it is cloned.
    /// </summary>
    public GameObject caryon_inst,caryon_inst1;
    private GameObject candy_prefab;
    /// <summary>
    /// Template whose sprite is set to the clicked button's name before each candy clone is made.
    /// </summary>
    public GameObject candy_inst;
    string candy_string;
    public Color[] color_array;
    public GameObject crayon_h,candy_h;
    public GameObject w_bowl , bar,powder_in_bowl;
    /// <summary>
    /// screenPoint and offset are not assigned in this class, so spawn positions use the mouse
    /// position converted at screen depth zero.
    /// </summary>
    private Vector3 screenPoint;
    private Vector3 curScreenPoint;
    private Vector3 offset;
    /// <summary>
    /// crayon_count and candy_count count picks, repeats included. next_flag goes from 0 to 1 once
    /// the spoon step is set up, so that setup runs once.
    /// </summary>
    private int next_flag, crayon_count, candy_count;
    /// <summary>
    /// False once powder_particle opens main_panel. While it is true, pausing and resuming leave
    /// main_panel alone.
    /// </summary>
    [HideInInspector]
    public bool pause_flag;
   
    void Start()
    {
        pause_flag = true;
    }

    public void crayon_child_gone()
    {
        // Each call starts its own fade, so two calls subtract alpha twice per step and fade the
        // children twice as fast.
        StartCoroutine(crayon_fade());
    }
    /// <summary>
    /// Fades each child of Crayon_Holder by 0.2 alpha, one child every 0.1 s, then starts a fresh
    /// pass while any child still shows. Alpha steps run 1, 0.8, 0.6 and so on across passes. The
    /// RGB is forced back to white each step, so any tint on the sprite is replaced.
    /// </summary>
    IEnumerator crayon_fade()
    {
        bool visible = false;
        // Find runs on every pass, so childCount is read fresh and children added or destroyed
        // mid-fade change the loop's length. With no children the loop is skipped, visible stays
        // false and the fade ends at once.
        for (int i = 0; i < GameObject.Find("Crayon_Holder").transform.childCount; i++)
        {
            print("crayon");
            yield return new WaitForSeconds(0.1f);
			// Only alpha is read back. The color is rebuilt from white plus that alpha minus 0.2,
			// which can drop below zero on the last pass.
			GameObject.Find("Crayon_Holder").transform.GetChild(i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Crayon_Holder").transform.GetChild(i).gameObject.transform.GetComponent<tk2dSprite>().color.a - 0.2f);
            // visible records whether any child is still above zero after this pass. A child at or
            // below zero keeps dropping but no longer counts.
            visible |= GameObject.Find("Crayon_Holder").transform.GetChild(i).GetComponent<tk2dSprite>().color.a > 0;
        }
        // Starting a new coroutine rather than looping means each pass begins only after the
        // previous pass has finished all its per-child waits.
        if (visible)
            StartCoroutine(crayon_fade());
    }

    public void candy_child_gone()
    {
        StartCoroutine(candy_fade());
    }
    /// <summary>
    /// Same fade for Candy_Holder, but at 0.3 alpha per step and 0.01 s apart, so a child goes 1,
    /// 0.7, 0.4, 0.1, -0.2 over its passes, and the fade stops once no child shows.
    /// </summary>
    IEnumerator candy_fade()
    {
        bool visible = false;
        // Each WaitForSeconds lasts at least one frame. At 60 frames a second, the 0.01 s step
        // between children is really about 0.017 s.
        for (int i = 0; i < GameObject.Find("Candy_Holder").transform.childCount; i++)
        {
            print("candy");
            yield return new WaitForSeconds(0.01f);
			GameObject.Find("Candy_Holder").transform.GetChild(i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Candy_Holder").transform.GetChild(i).gameObject.transform.GetComponent<tk2dSprite>().color.a - 0.3f);
            visible |= GameObject.Find("Candy_Holder").transform.GetChild(i).GetComponent<tk2dSprite>().color.a > 0;
        }
        if (visible)
            StartCoroutine(candy_fade());
    }

    public void Scalebuttoneffect(GameObject Givenobject)
    {
        // Each call adds another ScaleBtnEffect, so calling it twice on one object leaves two.
        Givenobject.AddComponent<ScaleBtnEffect>();
    }

    public void Scalebuttoneffectdestroy(GameObject Givenobject)
    {
        // Removes one ScaleBtnEffect. iTween.Stop then halts every iTween on the object, including
        // a move still running, before it scales back to 1 on x and y.
        Destroy(Givenobject.GetComponent<ScaleBtnEffect>());
        iTween.Stop(Givenobject);
        iTween.ScaleTo(Givenobject, iTween.Hash("x", 1.0f, "y", 1.0f));
    }
    public void drag(GameObject Givenobject)
    {
        // Adds a Drag1 component. The coroutines below call this only on the object whose step
        // comes next, which is what keeps the steps in order.
        Givenobject.AddComponent<Drag1>();
    }
    public void dragdestroy(GameObject Givenobject)
    {
        Destroy(Givenobject.GetComponent<Drag1>());
    }
    void Update()
    {

    }
    
    /// <summary>
    /// Shows the pause card. P_Bg grows to full size over 0.5 s after a 0.5 s delay, and the two
    /// buttons are toggled so only P_Resume_X responds.
    /// </summary>
    IEnumerator Paused_Fun()
    {
        Debug.Log("Paused Fun Activate");

        iTween.ScaleTo(GameObject.Find("P_Bg"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", .5f, "easeType", iTween.EaseType.easeOutBack, "delay", .5f));
       GameObject.Find("Paused_Menu").GetComponent<tk2dButton>().enabled = false;
       GameObject.Find("P_Resume_X").GetComponent<tk2dButton>().enabled = true;
		// main_panel is hidden only after the panel phase has begun. The 0.5 s wait matches the
		// card's start delay.
		if (pause_flag== false) {
			yield return new WaitForSeconds (0.5f);
			main_panel.SetActive (false);
		}

		// The PlayerPrefs key Value alternates the ad call. 1 runs ShowUnityAd and stores 2;
		// anything else, including the default 0, runs ShowChartbost and stores 1. Successive
		// calls go 0, 1, 2, 1, and next_btn shares the key.
		if (PlayerPrefs.GetInt ("Value", 0) == 1) {
			AdsHandler.Instance.ShowUnityAd ();
			PlayerPrefs.SetInt ("Value", 2);
		} else {
			AdsHandler.Instance.ShowChartbost ();
			PlayerPrefs.SetInt ("Value", 1);
		}
    }

    /// <summary>
    /// Reverses the pause card. It shrinks over 0.5 s after a 0.5 s delay and is gone at 1 s, which
    /// is when main_panel returns if pause_flag is false.
    /// </summary>
    IEnumerator Resume_Fun()
    {
        Debug.Log("Resume Fun Activate");
        iTween.ScaleTo(GameObject.Find("P_Bg"), iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", .5f, "easeType", iTween.EaseType.easeInBack, "delay", .5f));
        GameObject.Find("Paused_Menu").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("P_Resume_X").GetComponent<tk2dButton>().enabled = false;
        if (pause_flag == false) {
            yield return new WaitForSeconds(1f);
            main_panel.SetActive(true);
        }

    }

    /// <summary>
    /// Jug heating step. The button is disabled at once so another tap cannot restart it. The bar
    /// then goes from Bar2 to Bar7 one second apart, reaching Bar7 six seconds after the tap, when
    /// the three running sounds stop.
    /// </summary>
    IEnumerator on_off_button()
    {
		GameObject.Find ("Button_Sound").GetComponent<AudioSource> ().Play ();
        GameObject.Find("Hand_Indication1").GetComponent<iTween>().enabled = false;
        GameObject.Find("Hand_Indication1").SetActive(false);
        GameObject.Find("Jug_Button").GetComponent<tk2dSprite>().SetSprite("on");
        GameObject.Find("Jug_Button").transform.localPosition = new Vector3(-0.6601628f, -1.362224f, 0f);
        GameObject.Find("Jug_Button").GetComponent<tk2dButton>().enabled = false;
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
        GameObject.Find("Boil_Water_Sound").GetComponent<AudioSource>().Stop();
        GameObject.Find("Jug_Working_Sound").GetComponent<AudioSource>().Stop();
        GameObject.Find("Timer_Sound").GetComponent<AudioSource>().Stop();
        GameObject.Find("Done_Sound").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(.5f);
        // Half a second after Done_Sound the bar is hidden, the jug rises and the tray slides in.
        // Only the jug gets Drag1, with hand2 looping toward a fixed point.
        GameObject.Find("Bar").SetActive(false);
        GameObject.Find("Jug_Button").GetComponent<tk2dSprite>().SetSprite("on");
          iTween.MoveTo(GameObject.Find("Jug"), iTween.Hash("y", 2.39f));
        iTween.MoveTo(GameObject.Find("Tray"), iTween.Hash("x", -0.05f, "y", -2.62f));
        Scalebuttoneffect(GameObject.Find("Jug"));
        drag(GameObject.Find("Jug"));

        hand2.SetActive(true);
        iTween.MoveTo(hand2, iTween.Hash("x", 0.3740683f, "y", -3.337838f, "looptype", iTween.LoopType.loop));
    }

   
    /// <summary>
    /// Public entry for the jug step. It moves and shrinks the jug while rotating it. The pour
    /// waits for the rotation, whose oncomplete calls jug_water_particle_start by name on this
    /// GameObject, so that method's name and host must stay as they are.
    /// </summary>
    public void jug_drag()
    {
        hand2.GetComponent<iTween>().enabled = false;
        hand2.SetActive(false);
        iTween.MoveTo(GameObject.Find("Jug"), iTween.Hash("x", 1.624619f, "y", .4908853f));
        iTween.RotateTo(GameObject.Find("Jug"), iTween.Hash("z", 85.61f , "oncomplete", "jug_water_particle_start", "oncompletetarget", gameObject));
        iTween.ScaleTo(GameObject.Find("Jug"), iTween.Hash("x", .8f, "y", .8f));
    }

   void jug_water_particle_start()
    {
        StartCoroutine(water_particle_wait());
    }

    /// <summary>
    /// Water runs for 2 s. Then the tray sprite changes and the jug moves out to x 10. Half a
    /// second later the bowl arrives while wax and powder each jump in one 2-unit arc over 0.5 s.
    /// </summary>
    IEnumerator water_particle_wait()
    {
        GameObject.Find("Water_Particle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Water_Droping_Sound").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2f);
        GameObject.Find("Tray").GetComponent<tk2dSprite>().SetSprite("tray");
        GameObject.Find("Water_Particle").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("Water_Droping_Sound").GetComponent<AudioSource>().Stop();
        iTween.MoveTo(GameObject.Find("Jug"),
         iTween.Hash("x", 10f));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("Bowl"), iTween.Hash("x", -0.01f, "y", -1.44f));
        GameObject.Find("Wax").transform.DOJump(new Vector3(2.378438f, -.4631948F, 0F), 2f, 1, .5f).SetEase(Ease.Linear);
        GameObject.Find("Powder").transform.DOJump(new Vector3(-2.311923f, -.7706409f, 0F), 2f, 1, .5f).SetEase(Ease.Linear);
        // Only the wax gets Drag1 here. The powder gets it after the wax pour ends, so the two
        // cannot be poured out of order.
        drag(GameObject.Find("Wax"));
        Scalebuttoneffect(GameObject.Find("Wax"));

        hand3.SetActive(true);
        iTween.MoveTo(hand3, iTween.Hash("x", -1.060264f, "y", -0.8629538f, "looptype", iTween.LoopType.loop));
    }

    public void wax_drag()
    {
        hand3.GetComponent<iTween>().enabled = false;
        hand3.SetActive(false);
        iTween.MoveTo(GameObject.Find("Wax"), iTween.Hash("x", 0.07214475f, "y", 0.1989669f));
        iTween.RotateTo(GameObject.Find("Wax"), iTween.Hash("z", 107.17f));
        // Wax_in_Bowl grows from 0.5 s to 5.5 s, so it keeps growing for about 3 s after the
        // particles stop at 2.5 s.
        iTween.ScaleTo(GameObject.Find("Wax_in_Bowl"), iTween.Hash("delay", .5f, "x", 1.0f, "y", 1.0f, "time", 5f));
        StartCoroutine(wax_particle_wait());
    }

    IEnumerator wax_particle_wait()
    {
        GameObject.Find("Wax_Particle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Pouring_Wax_Sound").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2.5f);
        GameObject.Find("Wax_Particle").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("Pouring_Wax_Sound").GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("Wax"), iTween.Hash("x", 10f));
        // The powder becomes draggable only now, after the wax has been moved out.
        drag(GameObject.Find("Powder"));
        Scalebuttoneffect(GameObject.Find("Powder"));
    }

    /// <summary>
    /// Same pattern as wax_drag, with the powder tilted to -121 degrees and no hint hand.
    /// </summary>
    public void powder_drag()
    {
        iTween.MoveTo(GameObject.Find("Powder"), iTween.Hash("x", -0.8640517f, "y", 0.1167639f));
        iTween.RotateTo(GameObject.Find("Powder"), iTween.Hash("z", -121f));
        iTween.ScaleTo(GameObject.Find("Powder_in_Bowl"), iTween.Hash("delay", .5f, "x", 1.0f, "y", 1.0f, "time", 5f));
        StartCoroutine(powder_particle());
    }

    IEnumerator powder_particle()
    {
        GameObject.Find("Powder_Particle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Powder_Sound").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2.5f);
        GameObject.Find("Powder_Particle").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("Powder_Sound").GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("Powder"), iTween.Hash("x", -10f));
        // The candy jar button and crayons come on screen and main_panel opens. pause_flag turns
        // false, so later pauses hide and restore the panel.
        iTween.MoveTo(GameObject.Find("Candy_Jar_Button"), iTween.Hash("x", -2.564442f, "y", -2.012164f));
        iTween.MoveTo(GameObject.Find("Crayons"), iTween.Hash("x", 2.510604f, "y", -2.703258f));
        main_panel.SetActive(true);
        pause_flag = false;
    }

    void crayon_btn()    //Crayon panel button click function
    {
		GameObject.Find ("Button_Sound").GetComponent<AudioSource> ().Play ();

        // Only one of the two panels is open at a time, so opening the crayon panel closes the
        // candy one.
        if (candy_panel.activeInHierarchy)
        {
            candy_panel.SetActive(false);
        }
        crayon_panel.SetActive(true);
        // Sweeps the crayon list from position 0 to 1 over 1 s, after a 0.5 s wait.
        StartCoroutine(AutoScroll(crayon_scroll, 0, 1.0f, 1));
    }

    void candy_jar_btn()   //Candy panel button click function
    {
		GameObject.Find ("Button_Sound").GetComponent<AudioSource> ().Play ();

        if (crayon_panel.activeInHierarchy)
        {
            crayon_panel.SetActive(false);
        }
        candy_panel.SetActive(true);
        StartCoroutine(AutoScroll(candy_scroll, 0, 1.0f, 1));
    }

    /// <summary>
    /// After 0.5 s, t0 grows by deltaTime/duration each frame and the position is lerped from start
    /// to end; duration 1 at 60 frames a second takes about 60 frames. Mathf.Lerp clamps t, so the
    /// frame where t0 passes 1 lands exactly on endPosition. A duration of 0 makes t0 infinite and
    /// ends after one frame at endPosition.
    /// </summary>
    IEnumerator AutoScroll(ScrollRect srollRect, float startPosition, float endPosition, float duration)
    {
        yield return new WaitForSeconds(.5f);
        print("L");
        float t0 = 0;
        while (t0 < 1)
        {
            t0 += Time.deltaTime / duration;
            srollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t0);
            yield return null;
        }
    }

    /// <summary>
    /// The clicked button's name becomes GameManager.Instance.crayon_color. Later steps append
    /// "_crayon", "mix1", "_eyeshade", "_Particle" and "_es" to it, so each crayon button's name
    /// must match those assets and objects.
    /// </summary>
    public void crayon_select() //Crayon is selecting function
    {
        // Earlier crayon pieces are destroyed first, so a new pick replaces them. Destroy takes
        // effect at frame end, and the new pieces are parented after this loop, so the loop cannot
        // catch them.
        for (int i = 0; i < GameObject.Find("Crayon_Holder").transform.childCount; i++)
        {
            Destroy(GameObject.Find("Crayon_Holder").transform.GetChild(i).gameObject);
        }
        GameObject.Find("Topping_Sound").GetComponent<AudioSource>().Play();
        GameManager.Instance.crayon_color = EventSystem.current.currentSelectedGameObject.name;
         caryon_inst.GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.crayon_color + "_crayon");
        curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint + offset);
        // Both pieces spawn at the mouse position. They then jump in a 1-unit arc to two fixed
        // spots while scaling to 1 over 0.5 s.
        prefab_holder = Instantiate(caryon_inst);
        prefab_holder.transform.position = new Vector3(curPosition.x, curPosition.y, 0f);
        prefab_holder1 = Instantiate(caryon_inst1);
       prefab_holder1.transform.position = new Vector3(curPosition.x, curPosition.y, 0f);
        prefab_holder.transform.DOJump(new Vector3(0.5779749f,-1.733926f,0f), 1f, 1, .5f).SetEase(Ease.Linear);
        iTween.ScaleTo(prefab_holder, iTween.Hash("x",1f, "y", 1f,"time",.5f));
        prefab_holder1.transform.DOJump(new Vector3(-0.0797214f, -1.813647f,0f), 1f, 1, .5f).SetEase(Ease.Linear);
        iTween.ScaleTo(prefab_holder1, iTween.Hash("x",1f, "y", 1f,"time",.5f));
        prefab_holder.transform.parent = GameObject.Find("Crayon_Holder").transform;
        prefab_holder1.transform.parent = GameObject.Find("Crayon_Holder").transform;

        mixture.GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.crayon_color + "mix1");
        // Every pick counts, so picking a crayon twice still adds two toward next_task_appear.
        crayon_count++;
        next_task_appear();

    }

    /// <summary>
    /// Unlike crayons, candies pile up. Each pick adds one more clone to Candy_Holder without
    /// removing earlier ones.
    /// </summary>
    public void Candy_Topping()
    {
        // Random landing spot in Candy_Holder's local space; x is drawn from -1.01 to 0.88.
        float x = UnityEngine.Random.Range(-1.01f, 0.88f);
        float y = UnityEngine.Random.Range(-1.41f, -1.67f);
        GameObject.Find("Topping_Sound").GetComponent<AudioSource>().Play();
        candy_string = EventSystem.current.currentSelectedGameObject.name;
        candy_inst.GetComponent<tk2dSprite>().SetSprite(candy_string);
        curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint + offset);
        candy_prefab = Instantiate(candy_inst);
        candy_prefab.transform.position = new Vector3(curPosition.x, curPosition.y, 0f);
        // The clone is parented before DOLocalJump, so the random target is measured in the
        // holder's local space. The jump is a 3-unit arc lasting 1 s.
        candy_prefab.transform.parent = GameObject.Find("Candy_Holder").transform;
        candy_prefab.transform.DOLocalJump(new Vector3(x, y, 0f), 3f, 1, 1f).SetEase(Ease.Linear);

        iTween.ScaleTo(candy_prefab, iTween.Hash("x", 1.0f, "y", 1.0f));
        candy_prefab.transform.parent = GameObject.Find("Candy_Holder").transform;
        candy_count++;
        next_task_appear();
    }

    /// <summary>
    /// Unlocks the spoon after at least one crayon and two candies. Example: crayon, candy, candy
    /// makes the third call pass, and a fourth pick finds next_flag at 1 and does nothing. Candies
    /// first work the same, since both pickers call this.
    /// </summary>
    void next_task_appear()
    {
        if (crayon_count >= 1 && candy_count >= 2)
        {
            if (next_flag == 0)
            {
                next_flag = 1;
                iTween.MoveTo(GameObject.Find("Spoon"), iTween.Hash("x", 0.08f, "y", 0.21f));
                drag(GameObject.Find("Spoon"));
                Scalebuttoneffect(GameObject.Find("Spoon"));

            }
        }
    }

    /// <summary>
    /// Moves the spoon, jar button, crayons and tray out, and brings the bowl and mold in. The bowl
    /// gets Drag1, the scale effect and its BoxCollider2D. The mold's lipstick sprite is set from
    /// crayon_color.
    /// </summary>
    public void spoon_drag()
    {
        iTween.MoveTo(GameObject.Find("Spoon"), iTween.Hash("x", 10f));
        iTween.MoveTo(GameObject.Find("Candy_Jar_Button"), iTween.Hash("x", -10f));
        iTween.MoveTo(GameObject.Find("Crayons"), iTween.Hash("x", 10f));
        iTween.MoveTo(GameObject.Find("Tray"), iTween.Hash("x", -10f));
        iTween.MoveTo(GameObject.Find("Bowl"), iTween.Hash("x", -1.79f , "y" , -1.44f));
        iTween.MoveTo(GameObject.Find("Mold"), iTween.Hash("x", 1.837396f, "y", -2.249007f)); 
        drag(GameObject.Find("Bowl"));
        Scalebuttoneffect(GameObject.Find("Bowl"));
        GameObject.Find("Bowl").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("Lipstick_in_Mold").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.crayon_color + "_eyeshade");
        hand4.SetActive(true);
        iTween.MoveTo(hand4, iTween.Hash("x", 2.743429F, "y", -1.379624f, "looptype", iTween.LoopType.loop));
    }

    public void bowl_drag()
    {
        hand4.GetComponent<iTween>().enabled = false;
        hand4.SetActive(false);
        iTween.MoveTo(GameObject.Find("Bowl"), iTween.Hash("x", 0.581772f, "y", -0.6587399f));
        iTween.RotateTo(GameObject.Find("Bowl"), iTween.Hash("z", -40f));
        StartCoroutine(bowl_particle());

    }

    /// <summary>
    /// The pour particle is found as crayon_color + "_Particle", so each crayon name needs a
    /// matching scene object, or Find returns null and Play throws. The mold fill grows and the
    /// mixture shrinks over 5 s. The pour stops at 2.5 s, the bowl leaves at 3 s, and at 4 s the
    /// door opens and the mold becomes draggable.
    /// </summary>
    IEnumerator bowl_particle()
    {
        iTween.ScaleTo(GameObject.Find("Lipstick_in_Mold"), iTween.Hash("delay", .5f, "x", 1.0f, "y", 1.0f, "time", 5f));
        GameObject.Find(GameManager.Instance.crayon_color + "_Particle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Pouring_Wax_Sound").GetComponent<AudioSource>().Play();
        iTween.ScaleTo(mixture, iTween.Hash("x", .7f, "y", .7f, "time", 5f));
        yield return new WaitForSeconds(2.5f);
        GameObject.Find(GameManager.Instance.crayon_color + "_Particle").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("Pouring_Wax_Sound").GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("Bowl"), iTween.Hash("x", 10f));
        iTween.MoveTo(GameObject.Find("Freezer"), iTween.Hash("x", -0.9085567f, "y", 0.03795868f));
        yield return new WaitForSeconds(1f);
        GameObject.Find("Door").GetComponent<tk2dSprite>().SetSprite("freezer-door-open");
        Scalebuttoneffect(GameObject.Find("Mold"));
        drag(GameObject.Find("Mold"));
    }

    
    /// <summary>
    /// Sets the mold's scale directly and moves it to a fixed spot. It then restarts the progress
    /// bar at bar1; bar here is the inspector field, not the Bar found in on_off_button.
    /// </summary>
    public void mold_drag()
    {
        GameObject.Find("Mold").transform.localScale = new Vector3(0.8f, 0.8f);
        iTween.MoveTo(GameObject.Find("Mold"), iTween.Hash("x", -0.8579108f, "y", -0.2994756f));
        bar.GetComponent<tk2dSprite>().SetSprite("bar1");
        bar.SetActive(true);
        StartCoroutine(bar_wait());
    }
    /// <summary>
    /// Timeline from the call: the door closes at 0.5 s, and the bar advances each second from 1.5
    /// s. At 3.5 s the mold lipstick switches to crayon_color + "_es". At 4.5 s the sounds stop and
    /// the door opens with smoke. The mold leaves at 5 s, and at 5.5 s the holder arrives and the
    /// lipstick becomes draggable.
    /// </summary>
    IEnumerator bar_wait()
    {
        GameObject.Find("Machine_Working_Sound").GetComponent<AudioSource>().Play();
        GameObject.Find("Timer_Sound").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Door").GetComponent<tk2dSprite>().SetSprite("freezer-door-close");
        yield return new WaitForSeconds(1f);
        bar.GetComponent<tk2dSprite>().SetSprite("bar2");
        yield return new WaitForSeconds(1f);
        bar.GetComponent<tk2dSprite>().SetSprite("bar3");
        yield return new WaitForSeconds(1f);
        bar.GetComponent<tk2dSprite>().SetSprite("bar4");
        GameObject.Find("Lipstick_in_Mold").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.crayon_color + "_es");
        yield return new WaitForSeconds(1f);
        bar.GetComponent<tk2dSprite>().SetSprite("bar5");
        GameObject.Find("Machine_Working_Sound").GetComponent<AudioSource>().Stop();
        GameObject.Find("Timer_Sound").GetComponent<AudioSource>().Stop();
        GameObject.Find("Done_Sound").GetComponent<AudioSource>().Play();
        GameObject.Find("Door").GetComponent<tk2dSprite>().SetSprite("freezer-door-open");
        GameObject.Find("Smoke_Particle").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("Mold"), iTween.Hash("x", -1.655957f, "y", -2.413108f));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("Freezer"), iTween.Hash("x", -10f));
        iTween.MoveTo(GameObject.Find("Lipstick_Holder"), iTween.Hash("x", 1.758082f, "y", -2.115291f));
        GameObject.Find("Smoke_Particle").GetComponent<ParticleSystem>().Stop();
        drag(GameObject.Find("Lipstick_in_Mold"));
        // The holder's lipstick gets the same "_es" sprite as the molded one.
        GameObject.Find("Lipstick").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.crayon_color + "_es");
        hand5.SetActive(true);
        iTween.MoveTo(hand5, iTween.Hash("x", 2.579177f, "y", -2.303044f, "looptype", iTween.LoopType.loop));
    }

    /// <summary>
    /// Final step. The molded lipstick moves onto the holder and scales to 2.5, the Next_Button
    /// comes in, and the winning particles and sound play.
    /// </summary>
    public void lipstick_drag()
    {
        hand5.GetComponent<iTween>().enabled = false;
        hand5.SetActive(false);
        iTween.MoveTo(GameObject.Find("Lipstick_in_Mold"), iTween.Hash("x", 1.7437f, "y", -2.091583f));
        iTween.ScaleTo(GameObject.Find("Lipstick_in_Mold"), iTween.Hash("x", 2.5f,"y",2.5f));
        iTween.MoveTo(GameObject.Find("Next_Button"), iTween.Hash("x", 2.49f, "y", -4.286577f));
        GameObject.Find("Winning_Particle1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Winning_Particle2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Winning_Sound").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Waits 0.5 s for the button sound, then requests level index 5. It then makes the same
    /// alternating ad choice as Paused_Fun on the shared Value key, so pauses and scene changes
    /// alternate together.
    /// </summary>
    IEnumerator next_btn()
    {
		GameObject.Find ("Button_Sound").GetComponent<AudioSource> ().Play ();
        yield return new WaitForSeconds(.5f);
        Application.LoadLevel(5);
		if (PlayerPrefs.GetInt ("Value", 0) == 1) {
			AdsHandler.Instance.ShowUnityAd ();
			PlayerPrefs.SetInt ("Value", 2);
		} else {
			AdsHandler.Instance.ShowChartbost ();
			PlayerPrefs.SetInt ("Value", 1);
		}
    }
}
