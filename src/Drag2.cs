/*
 * Drags scene objects with the mouse for the Scene5 component on the object named SceneNo5. A
 * press saves the grab offset and the return position, plays the button sound and calls
 * Scalebuttoneffectdestroy for most names. Each drag frame moves the object under the cursor and
 * checks a rectangle chosen by its name, calling dragdestroy and a Scene5 method when the object
 * is inside. Water_Jug reports through wax_drag. The spoon runs the mixing animation and sound
 * only while it is in its area and completes when the frame named crayon_color plus "mix5" shows.
 * A release snaps the object back and calls Scalebuttoneffect, and Lipstick_in_Mold only changes
 * its sorting order.
 */
using UnityEngine;
using System;

/// <summary>
/// Unity delivers the OnMouse handlers only to objects that have a collider, and this attribute
/// supplies a BoxCollider2D.
/// </summary>
[RequireComponent(typeof(BoxCollider2D))]
public class Drag2 : MonoBehaviour
{
	/// <summary>
	/// Only this class could set this private field, and it never does, so its z is 0 in every
	/// ScreenToWorldPoint call.
	/// </summary>
	private Vector3 screenPoint;
    private Vector3 offset;
    /// <summary>
    /// This static Vector2 is shared by all Drag2 instances and loses z, so restoring it on release
    /// places the object at z 0.
    /// </summary>
    public static Vector2 setPosOnUP;
    /// <summary>
    /// The Scene5 calls need this object to exist and to carry a Scene5 component, or they throw a
    /// NullReferenceException.
    /// </summary>
    GameObject sceneObject;
    /// <summary>
    /// mixingStarted is 1 once the mixing animation has been started with Play; later strokes use
    /// Resume. panelHidden is 1 once the spoon's one-time panel hiding has run.
    /// </summary>
    int mixingStarted = 0, panelHidden = 0;


    /// <summary>
    /// Each handler raises its event at its end, only when a subscriber exists.
    /// </summary>
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;
    void Awake()
    {
        sceneObject = GameObject.Find("SceneNo5");
    }

    void OnMouseDown()
    {
        // The offset between the object and the cursor's world point is kept for the whole drag.
        // An object at (2, 1) pressed with the cursor at (1.8, 1.4) gets an offset of (0.2, -0.4).
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        // Recorded before any movement, so that OnMouseUp can return the object here.
        setPosOnUP = gameObject.transform.position;

        // This needs an object named Button_Sound with an AudioSource, found again on every press.
        GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();

        if (GetComponent<Transform>().name == "Jug")
        {

            sceneObject.GetComponent<Scene5>().Scalebuttoneffectdestroy(this.gameObject);

        }

        // Water_Jug is raised to order 10 while held, and it drops to 5 once it is inside its
        // rectangle.
        if (GetComponent<Transform>().name == "Water_Jug")
        {

            GetComponent<tk2dSprite>().SortingOrder = 10;

            sceneObject.GetComponent<Scene5>().Scalebuttoneffectdestroy(this.gameObject);

        }

        if (GetComponent<Transform>().name == "Powder")
        {

            GetComponent<tk2dSprite>().SortingOrder = 10;

            sceneObject.GetComponent<Scene5>().Scalebuttoneffectdestroy(this.gameObject);

        }

        // The spoon's first press also hides main_panel, slides two named objects out along x and
        // sets pause_flag; panelHidden stops that from running again.
        if (GetComponent<Transform>().name == "Spoon")
        {
            if (panelHidden == 0)
            {
                panelHidden = 1;

                FindObjectOfType<Scene5>().main_panel.SetActive(false);
                iTween.MoveTo(GameObject.Find("Candy_Jar_Button"), iTween.Hash("x", -10f));
                iTween.MoveTo(GameObject.Find("Crayons"), iTween.Hash("x", 10f));
                FindObjectOfType<Scene5>().pause_flag = true;
            }

            sceneObject.GetComponent<Scene5>().Scalebuttoneffectdestroy(this.gameObject);

        }

        if (GetComponent<Transform>().name == "Bowl")
        {

            sceneObject.GetComponent<Scene5>().Scalebuttoneffectdestroy(this.gameObject);

        }

        if (GetComponent<Transform>().name == "Mold")
        {

            sceneObject.GetComponent<Scene5>().Scalebuttoneffectdestroy(this.gameObject);

        }

        // Lipstick_in_Mold has no scale effect on press. It is only raised to order 7, and
        // OnMouseUp sets it to 4.
        if (GetComponent<Transform>().name == "Lipstick_in_Mold")
        {
            
            GetComponent<tk2dSprite>().SortingOrder = 7;

        }

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }




    }

    void OnMouseDrag()
    {


        // The object is repositioned before any rectangle test, so each test reads this frame's
        // position.
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 CurPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = CurPosition;


        // The jug's rectangle is -2.13 < x < 1.98 and -4.77 < y < -1.26, checked with strict
        // comparisons.
        if (GetComponent<Transform>().name == "Jug")
        {
            if (gameObject.transform.position.x > -2.13f)
            {
                if (gameObject.transform.position.x < 1.98f)
                {
                    if (gameObject.transform.position.y < -1.26)
                    {
                        if (gameObject.transform.position.y > -4.77f)
                        {
                            sceneObject.GetComponent<Scene5>().dragdestroy(this.gameObject);
                            sceneObject.GetComponent<Scene5>().jug_drag();


                        }
                    }
                }
            }
        }

        // Water_Jug uses the rectangle -1.57 < x < 0.85 and -1.43 < y < 0.68, and it reports its
        // drop through wax_drag.
        if (GetComponent<Transform>().name == "Water_Jug")
        {
            if (gameObject.transform.position.x > -1.57f)
            {
                if (gameObject.transform.position.x < 0.85f)
                {
                    if (gameObject.transform.position.y < 0.68)
                    {
                        if (gameObject.transform.position.y > -1.43f)
                        {
                            GetComponent<tk2dSprite>().SortingOrder = 5;

                            sceneObject.GetComponent<Scene5>().dragdestroy(this.gameObject);

                            sceneObject.GetComponent<Scene5>().wax_drag();

                        }
                    }
                }
            }
        }

        // Powder shares Water_Jug's rectangle but calls powder_drag.
        if (GetComponent<Transform>().name == "Powder")
        {
            if (gameObject.transform.position.x > -1.57f)
            {
                if (gameObject.transform.position.x < 0.85f)
                {
                    if (gameObject.transform.position.y < 0.68)
                    {
                        if (gameObject.transform.position.y > -1.43f)
                        {
                            GetComponent<tk2dSprite>().SortingOrder = 5;

                            sceneObject.GetComponent<Scene5>().dragdestroy(this.gameObject);

                            sceneObject.GetComponent<Scene5>().powder_drag();

                        }
                    }
                }
            }
        }

        // Outside -0.22 < x < 1.38 with y < -1.66, the else branches pause the mixture's animator
        // and the mixing sound, so mixing advances only while the spoon is in its area.
        if (GetComponent<Transform>().name == "Spoon")
        {
            if (gameObject.transform.position.x > -0.22f)
            {
                if (gameObject.transform.position.x < 1.38f)
                {
                    if (gameObject.transform.position.y < -1.66f)
                    {
                        // Run in sequence, the two x clamps always leave x at 1.125839. For
                        // example, -0.15 skips the first clamp and is raised by the second. y,
                        // already below -1.66, is set to -1.56.
                        if (gameObject.transform.position.x > -0.07f)
                        {
                            gameObject.transform.position = new Vector2(-0.07f, gameObject.transform.position.y);

                        }
                        if (gameObject.transform.position.x < 1.125839f)
                        {
                            gameObject.transform.position = new Vector2(1.125839f, gameObject.transform.position.y);
                        }
                        if (gameObject.transform.position.y < -1.56f)
                        {
                            gameObject.transform.position = new Vector2(gameObject.transform.position.x, -1.56f);
                        }

                        FindObjectOfType<Scene5>().mixture.SetActive(true);

                        // The first stroke starts the clip from the beginning and runs the
                        // one-time Scene5 calls. Every later stroke resumes the clip and the sound
                        // where the last pause left them.
                        if (mixingStarted == 0)
                        {
                            mixingStarted = 1;
                            // The clip name is crayon_color followed by "_Mixture". With
                            // crayon_color Pink, that is Pink_Mixture.
                            FindObjectOfType<Scene5>().mixture.GetComponent<tk2dSpriteAnimator>().Play(GameManager.Instance.crayon_color + "_Mixture");
                            FindObjectOfType<Scene5>().crayon_child_gone();
                            FindObjectOfType<Scene5>().candy_child_gone();
                            FindObjectOfType<Scene5>().w_bowl.SetActive(false);
                            // Both w_bowl and powder_in_bowl are hidden when mixing starts.
                            FindObjectOfType<Scene5>().powder_in_bowl.SetActive(false);
                            GameObject.Find("Mixing_Sound").GetComponent<AudioSource>().Play();


                        }

                        else
                        {
                            FindObjectOfType<Scene5>().mixture.GetComponent<tk2dSpriteAnimator>().Resume();
                            GameObject.Find("Mixing_Sound").GetComponent<AudioSource>().UnPause();
                        }
                        // The spoon is finished once the sprite on show is named crayon_color plus
                        // "mix5". Pink, for example, finishes on Pinkmix5, which stops the sound
                        // and calls dragdestroy and spoon_drag.
                        if (FindObjectOfType<Scene5>().mixture.GetComponent<tk2dSprite>().CurrentSprite.name == GameManager.Instance.crayon_color + "mix5")
                        {
                            GameObject.Find("Mixing_Sound").GetComponent<AudioSource>().Stop();
                            sceneObject.GetComponent<Scene5>().dragdestroy(this.gameObject);

                            sceneObject.GetComponent<Scene5>().spoon_drag();
                        }



                    }
                    else
                    {
                        FindObjectOfType<Scene5>().mixture.GetComponent<tk2dSpriteAnimator>().Pause();
                        GameObject.Find("Mixing_Sound").GetComponent<AudioSource>().Pause();
                    }

                }
                else
                {
                    FindObjectOfType<Scene5>().mixture.GetComponent<tk2dSpriteAnimator>().Pause();
                    GameObject.Find("Mixing_Sound").GetComponent<AudioSource>().Pause();
                }

            }
            else
            {
                FindObjectOfType<Scene5>().mixture.GetComponent<tk2dSpriteAnimator>().Pause();
                GameObject.Find("Mixing_Sound").GetComponent<AudioSource>().Pause();
            }

        }

        // The bowl's rectangle is 0.76 < x < 2.85 and -3.46 < y < 0.4.
        if (GetComponent<Transform>().name == "Bowl")
        {
            if (gameObject.transform.position.x > 0.76f)
            {
                if (gameObject.transform.position.x < 2.85f)
                {
                    if (gameObject.transform.position.y < 0.4)
                    {
                        if (gameObject.transform.position.y > -3.46f)
                        {
                            sceneObject.GetComponent<Scene5>().dragdestroy(this.gameObject);
                            sceneObject.GetComponent<Scene5>().bowl_drag();
                        }
                    }
                }
            }
        }

        // The mold's rectangle is -2.17 < x < 0.11 and -1.37 < y < 1.01.
        if (GetComponent<Transform>().name == "Mold")
        {
            if (gameObject.transform.position.x > -2.17f)
            {
                if (gameObject.transform.position.x < 0.11)
                {
                    if (gameObject.transform.position.y < 1.01)
                    {
                        if (gameObject.transform.position.y > -1.37f)
                        {
                            sceneObject.GetComponent<Scene5>().dragdestroy(this.gameObject);
                            sceneObject.GetComponent<Scene5>().mold_drag();
                        }
                    }
                }
            }
        }

        // The lipstick is inside when 0.74 < x < 2.61 and -2.8 < y < -1.05.
        if (GetComponent<Transform>().name == "Lipstick_in_Mold")
        {
            if (gameObject.transform.position.x > 0.74)
            {
                if (gameObject.transform.position.x < 2.61)
                {
                    if (gameObject.transform.position.y < -1.05)
                    {
                        if (gameObject.transform.position.y > -2.8f)
                        {
                            sceneObject.GetComponent<Scene5>().dragdestroy(this.gameObject);
                            sceneObject.GetComponent<Scene5>().lipstick_drag();
                        }
                    }
                }
            }
        }


        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    void OnMouseUp()
    {
        // The cursor is shown after every release.
        Cursor.visible = true;

        // The object returns to the last press position stored in the shared static field, whether
        // or not it was dropped inside its rectangle.
        gameObject.transform.position = setPosOnUP;

        // Scalebuttoneffect on release pairs with the Scalebuttoneffectdestroy call made on press
        // for Jug, Water_Jug, Spoon, Bowl, Mold and Powder.
        if (GetComponent<Transform>().name == "Jug")
        {

            sceneObject.GetComponent<Scene5>().Scalebuttoneffect(this.gameObject);

        }


        if (GetComponent<Transform>().name == "Water_Jug")
        {

            sceneObject.GetComponent<Scene5>().Scalebuttoneffect(this.gameObject);

        }


        if (GetComponent<Transform>().name == "Spoon")
        {

            sceneObject.GetComponent<Scene5>().Scalebuttoneffect(this.gameObject);

        }


        if (GetComponent<Transform>().name == "Bowl")
        {

            sceneObject.GetComponent<Scene5>().Scalebuttoneffect(this.gameObject);

        }

        if (GetComponent<Transform>().name == "Mold")
        {

            sceneObject.GetComponent<Scene5>().Scalebuttoneffect(this.gameObject);

        }

        if (GetComponent<Transform>().name == "Powder")
        {

            sceneObject.GetComponent<Scene5>().Scalebuttoneffect(this.gameObject);


        }

        // The lipstick goes from the order 7 it had while held down to 4, after it is moved back
        // to its press position.
        if (GetComponent<Transform>().name == "Lipstick_in_Mold")
        {
           
            GetComponent<tk2dSprite>().SortingOrder = 4;

        }

        // The release event is raised after the position reset and the name-specific work.
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }


    }

}
