/*
 * Holds rotation settings and a coroutine that waits half a second, rotates the object on the
 * given axis through iTween, then removes this component once the time has passed.
 * isSlideEffectDone is static and so shared by all instances; the coroutine clears it, and
 * rotateDone, named as the tween's onComplete handler, sets it again.
 */
using UnityEngine;
using System.Collections;

public class SlideEffect : MonoBehaviour
{
 public static bool isSlideEffectDone=true;
 private float angle;
 private float time;
 private float speed;
 private string axis;
  
    

    // Use this for initialization
    void Start () {
	}
 public SlideEffect(float angle,float time,float speed,string axis)
 {
     this.angle = angle;
     this.time = time;
     this.axis = axis;
     this.speed = speed;
 }
 IEnumerator slideEffect(float angle, float time, float speed, string axis)
 {
     isSlideEffectDone = false;
     yield return new WaitForSeconds(0.5f);
     iTween.RotateTo(gameObject, iTween.Hash(axis, angle, "time", time,"speed",speed, "onComplete", "rotateDone", "onCompleteTarget", gameObject));
     yield return new WaitForSeconds(time);
     Destroy(gameObject.GetComponent<SlideEffect>());
     
 }
 public static void rotateDone()
 {
     isSlideEffectDone = true;
 }
 ~SlideEffect()
 {
     angle = 0;
     speed = 0;
     time = 0;
     axis = null;
 }
    // Update is called once per frame
	void Update () {
	
	}
}
