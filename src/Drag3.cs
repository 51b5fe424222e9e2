/*
 * Lets the player drag a makeup tool across the face in Scene6 and paint it on. A press records
 * the grab offset and the tool's start position, plays a sound, shrinks the collider to the tool's
 * tip and may hide the hint hands. Dragging moves the tool with the pointer, and release snaps it
 * back, restores the larger collider and brings the hints back. While the tip overlaps a named
 * face collider, the matching overlay sprite's alpha rises step by step. Lipstick completion is
 * caught in the trigger callback, while blush and eyeshade completion is polled in Update through
 * GameManager's pending flags. Each completion tells Scene6 to move on.
 */
using UnityEngine;

    /// <summary>
    /// Required because press and release rewrite this box collider's size and offset, and the
    /// trigger callbacks need a collider to report overlaps.
    /// </summary>
    [RequireComponent(typeof(BoxCollider2D))]
    public class Drag3 : MonoBehaviour
    {
		/// <summary>
		/// Each event is raised at the end of the matching press, drag or release handler, after
		/// the tool-specific work has run.
		/// </summary>
		public event System.Action ActionDownEvent;
        public event System.Action ActionMoveEvent;
        public event System.Action ActionUpEvent;
        /// <summary>
        /// Only its z is read, and this class never assigns it, so the depth given to
        /// ScreenToWorldPoint is 0.
        /// </summary>
        private Vector3 screenPoint;
        private Vector3 offset;
        /// <summary>
        /// Static, so all Drag3 instances share it; it holds the start position of whichever tool
        /// was pressed last, and release returns the tool there.
        /// </summary>
        public static Vector2 setPosOnUP;
        GameObject sceneObject;
        /// <summary>
        /// lipstickDone makes the lipstick hand-off run only once. hand1Hidden makes hand1 hide only
        /// once.
        /// </summary>
        int lipstickDone=0;
        int b = 0;
        int c = 0;
        int hand1Hidden = 0;


        void Awake()
        {
            // Every Scene6 call made through sceneObject depends on an object named SceneNo6 with
            // a Scene6 component existing when this component wakes.
            sceneObject = GameObject.Find("SceneNo6");
        }
        void Update()
        {
            // Polled every frame. The blush step ends once both cheeks reach full alpha.
            // blushon_pending is cleared at once, so dragdestroy and b_drag run a single time per
            // completion.
            if (GameObject.Find("Right_Blushon").GetComponent<tk2dSprite>().color.a >= 1)
            {
                if (GameObject.Find("Left_Blushon").GetComponent<tk2dSprite>().color.a >= 1)
                {
                    if (GameManager.Instance.blushon_pending == 1)
                    {
                        GameManager.Instance.blushon_pending = 0;
                    sceneObject.GetComponent<Scene6>().dragdestroy(this.gameObject);
                        sceneObject.GetComponent<Scene6>().b_drag();

                    }
                }
            }
            // The 0.7 threshold matches the cap in OnTriggerStay2D, so eyeshade counts as done at
            // 70 percent opacity rather than full.
            if (GameObject.Find("Right_Eyeshade").GetComponent<tk2dSprite>().color.a >= 0.7f)
            {
                if (GameObject.Find("Left_Eyeshade").GetComponent<tk2dSprite>().color.a >= 0.7f)
                {
                    if (GameManager.Instance.eyeshade_pending == 1)
                    {
                        GameManager.Instance.eyeshade_pending = 0;
                    sceneObject.GetComponent<Scene6>().dragdestroy(this.gameObject);
                        sceneObject.GetComponent<Scene6>().e_drag();
                    }
                }
            }
           
        }
   
        void OnMouseDown()
        {
            // Keeps the gap between the tool and the pointer so the tool does not jump under the
            // cursor. For example, a tool at (2,1) grabbed at world (1.5,1) gets an offset of
            // (0.5,0), and dragging to (3,2) puts it at (3.5,2).
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
            // Records where the tool rests so OnMouseUp can put it back.
            setPosOnUP = gameObject.transform.position;
           
            GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
            
            // Each tool's collider shrinks to its applying tip while held, so only the tip's
            // overlap with face colliders counts; OnMouseUp restores the larger area used for
            // grabbing.
            if (gameObject.transform.name == "Lipstick_Holder")
            {
                sceneObject.GetComponent<Scene6>().Scalebuttoneffectdestroy(this.gameObject);

                this.gameObject.GetComponent<BoxCollider2D>().size = new Vector3(0.49f,0.61f,0);
                this.gameObject.GetComponent<BoxCollider2D>().offset = new Vector3(-0.04f,0.93f, 0) ;
            }
            if (gameObject.transform.name == "Blushon_Brush")
            {
                sceneObject.GetComponent<Scene6>().Scalebuttoneffectdestroy(this.gameObject);

                this.gameObject.GetComponent<BoxCollider2D>().size = new Vector2(0.41f, 0.4f);
                this.gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(-0.83f, -0.02f);
                // Hint hands are hidden during the drag only while Scene6 x is 1, the same
                // condition OnMouseUp uses to show them again.
                if (FindObjectOfType<Scene6>().x == 1)
                {
                    FindObjectOfType<Scene6>().hand3.GetComponent<iTween>().enabled = false;
                    FindObjectOfType<Scene6>().hand4.GetComponent<iTween>().enabled = false;
                    FindObjectOfType<Scene6>().hand3.SetActive(false);
                    FindObjectOfType<Scene6>().hand4.SetActive(false);
                }
            }
            if (gameObject.transform.name == "EyeShade_Brush")
            {
                sceneObject.GetComponent<Scene6>().Scalebuttoneffectdestroy(this.gameObject);

                this.gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(0.77f, -0.05f);
                this.gameObject.GetComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);

                if (FindObjectOfType<Scene6>().y == 1)
                {
                    FindObjectOfType<Scene6>().hand3.GetComponent<iTween>().enabled = false;
                    FindObjectOfType<Scene6>().hand4.GetComponent<iTween>().enabled = false;
                    FindObjectOfType<Scene6>().hand3.SetActive(false);
                    FindObjectOfType<Scene6>().hand4.SetActive(false);
                }
            }

            if (ActionDownEvent != null)
                ActionDownEvent();
        }
        void OnMouseDrag()
        {
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            // Adding the stored offset keeps the grab point under the pointer for the whole drag.
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
            gameObject.transform.position = curPosition;
            if (ActionMoveEvent != null)
                ActionMoveEvent();
        }
        /// <summary>
        /// Runs each physics step for every collider the tool overlaps, so the coloring speed
        /// depends on the physics step rate, at 0.009 alpha per step.
        /// </summary>
        void OnTriggerStay2D(Collider2D other)
        {
            if (other.name == "Lips_Collider")
            {
                if (hand1Hidden == 0)
                {
                    hand1Hidden++;
                    FindObjectOfType<Scene6>().hand1.GetComponent<iTween>().enabled = false;
                    FindObjectOfType<Scene6>().hand1.SetActive(false);
                }
                // From alpha 0, 111 steps give 0.999 and one more gives 1.008. Once the stored
                // alpha is above 1, the else branch fires on the next overlapping step.
                if (GameObject.Find("Lipstick_on_Charceter").GetComponent<tk2dSprite>().color.a <= 1f)
                {
                    GameObject.Find("Lipstick_on_Charceter").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("Lipstick_on_Charceter").transform.GetComponent<tk2dSprite>().color.a + 0.009f);
                }
                else
                {
                    // lipstickDone keeps the hand-off to Scene6 from repeating on the later steps
                    // while the lipstick still overlaps the lips.
                    if (lipstickDone == 0)
                    {
                        lipstickDone += 1;
                        sceneObject.GetComponent<Scene6>().dragdestroy(this.gameObject);
                        print(lipstickDone);
                        sceneObject.GetComponent<Scene6>().l_drag();
                    }
                }
            }
            else if (other.name == "Right_Blushon_Collider")
            {

                // The cap here lets alpha pass 1, reaching about 1.008, which satisfies the >= 1
                // check polled in Update.
                if (GameObject.Find("Right_Blushon").GetComponent<tk2dSprite>().color.a <= 1f)
                {
                    // Only the right cheek sets blushon_pending. Touching just the left cheek never
                    // arms the completion check in Update.
                    GameManager.Instance.blushon_pending = 1;
                GameObject.Find("Right_Blushon").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("Right_Blushon").transform.GetComponent<tk2dSprite>().color.a + 0.009f);
                    print(other.name);
                }
            }
            else if (other.name == "Left_Blushon_Collider")
            {

                if (GameObject.Find("Left_Blushon").GetComponent<tk2dSprite>().color.a <= 1f)
                {
                GameObject.Find("Left_Blushon").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("Left_Blushon").transform.GetComponent<tk2dSprite>().color.a + 0.009f);
                    print(other.name);
                }
            }
            else if (other.name == "Right_EyeShade_Collider")
            {
            // Set on every contact with the right eye, even after its alpha has reached the cap,
            // so Update can finish once both eyes pass 0.7.
            GameManager.Instance.eyeshade_pending = 1;


            // From alpha 0, 78 steps give 0.702, past the 0.7 that Update checks for both eyes.
            if (GameObject.Find("Right_Eyeshade").GetComponent<tk2dSprite>().color.a <= 0.7f)
                {
                    GameObject.Find("Right_Eyeshade").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("Right_Eyeshade").transform.GetComponent<tk2dSprite>().color.a + 0.009f);
                    print(other.name);
                }
            }
            else if (other.name == "Left_EyeShade_Collider")
            {

                if (GameObject.Find("Left_Eyeshade").GetComponent<tk2dSprite>().color.a <= 0.7f)
                {
                    GameObject.Find("Left_Eyeshade").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("Left_Eyeshade").transform.GetComponent<tk2dSprite>().color.a + 0.009f);
                    print(other.name);
                }
            }
        }
        /// <summary>
        /// Entering either main collider ends this tool's drag through dragdestroy, then starts the
        /// next stage, blush for the first collider and eyeshade for the second.
        /// </summary>
        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.name == "Main_Collider1")
            {
                sceneObject.GetComponent<Scene6>().dragdestroy(this.gameObject);
                sceneObject.GetComponent<Scene6>().blushon_drag();
            }
            else if (other.name == "Main_Collider2")
            {
                sceneObject.GetComponent<Scene6>().dragdestroy(this.gameObject);
               sceneObject.GetComponent<Scene6>().eyeshade_drag();
            }
        }
        void OnMouseUp()
        {
            Cursor.visible = true;

            // The tool always returns to its recorded start position on release, wherever it was
            // dropped.
            gameObject.transform.position = setPosOnUP;
            if (gameObject.transform.name == "Lipstick_Holder")
            {
                sceneObject.GetComponent<Scene6>().Scalebuttoneffect(this.gameObject);
                // The wider idle collider makes the tool easy to grab again; the next press
                // shrinks it back to the tip.
                this.gameObject.GetComponent<BoxCollider2D>().size = new Vector3(0.56f, 2.18f,0);
            this.gameObject.GetComponent<BoxCollider2D>().offset = new Vector3(-0.04f, 0.14f, 0);
            }
            if (gameObject.transform.name == "Blushon_Brush")
            {
                sceneObject.GetComponent<Scene6>().Scalebuttoneffect(this.gameObject);

                this.gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(0.08f, -0.02f);
                this.gameObject.GetComponent<BoxCollider2D>().size = new Vector2(2.2f, 0.4f);
                if (FindObjectOfType<Scene6>().x == 1)
                {
                    FindObjectOfType<Scene6>().hand3.GetComponent<iTween>().enabled = true;
                    FindObjectOfType<Scene6>().hand4.GetComponent<iTween>().enabled = true;
                    FindObjectOfType<Scene6>().hand3.SetActive(true);
                    FindObjectOfType<Scene6>().hand4.SetActive(true);
                }
            }
        if (gameObject.transform.name == "EyeShade_Brush")
        {
            sceneObject.GetComponent<Scene6>().Scalebuttoneffect(this.gameObject);

            this.gameObject.GetComponent<BoxCollider2D>().size = new Vector2(1.83f, 0.2f);
            this.gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(-0.035f, -0.05f);
            // Hint hands come back on release only while Scene6 y is 1.
            if (FindObjectOfType<Scene6>().y == 1)
            {
                FindObjectOfType<Scene6>().hand3.GetComponent<iTween>().enabled = true;
                FindObjectOfType<Scene6>().hand4.GetComponent<iTween>().enabled = true;
                FindObjectOfType<Scene6>().hand3.SetActive(true);
                FindObjectOfType<Scene6>().hand4.SetActive(true);
            }
        }
       
           
            // Raised after the snap-back and collider reset, so listeners see the tool already
            // back at rest.
            if (ActionUpEvent != null)
                ActionUpEvent();
        }
    }
