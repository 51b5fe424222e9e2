/*
 * Shows the makeup choice menu. Start clears GameManager.Instance.selection and slides three
 * button and label pairs in half a second apart. Each button coroutine records a choice (1
 * lipstick, 2 eye makeup, 3 blush on) that Scene6's Start reads, then loads the next scene and
 * requests an interstitial ad.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Selection_S : MonoBehaviour
{

	// Use this for initialization
	IEnumerator Start () 
	{

		// Clearing to 0 means a scene reached without a tap finds no choice, and in Scene6, 0
		// matches none of its branches.
		GameManager.Instance.selection = 0;
		yield return new WaitForSeconds(.5f);
		// Each pair lands with an easeOutBounce, and the waits stagger the three pairs by 0.5 s.
		iTween.MoveTo(GameObject.Find("Lipstick_Button"),iTween.Hash("x",1.443198f,"y",2.39f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(GameObject.Find("Lipstick_Text"),iTween.Hash("x",-1.203024f,"y",2.32f,"easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds(.5f);
		iTween.MoveTo(GameObject.Find("Eye_Makeup_Button"),iTween.Hash("x",-1.683732f,"y",-.6f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(GameObject.Find("Eye_Makeup_Text"),iTween.Hash("x",1.372451f,"y",-.55f,"easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds(.5f);
		iTween.MoveTo(GameObject.Find("Blush_on_Button"),iTween.Hash("x",1.443198f,"y",-3.37f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(GameObject.Find("Blush_on_Text"),iTween.Hash("x",-1.257477f,"y",-3.42f,"easetype", iTween.EaseType.easeOutBounce));
	}
	

	// Update is called once per frame
	void Update () 
	{
		
	}

	IEnumerator lipstick_btn ()
	{
		// All three buttons are disabled first, so no second choice can overwrite selection during
		// the 0.5 s wait.
		GameObject.Find("Lipstick_Button").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Eye_Makeup_Button").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Blush_on_Button").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
		GameManager.Instance.selection = 1;
		yield return new WaitForSeconds(.5f);
		// Lipstick loads the level after the current build index, while eye makeup and blush on
		// use the fixed indices 3 and 4.
		Application.LoadLevel(Application.loadedLevel + 1);
		AdsHandler.Instance.ShowIntestitial();
	}

	IEnumerator eye_makeup_btn ()
	{
		GameObject.Find("Lipstick_Button").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Eye_Makeup_Button").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Blush_on_Button").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
		GameManager.Instance.selection = 2;
		yield return new WaitForSeconds(.5f);
		Application.LoadLevel(3);
		AdsHandler.Instance.ShowIntestitial();
	}

	IEnumerator blush_on_btn ()
	{
		GameObject.Find("Lipstick_Button").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Eye_Makeup_Button").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Blush_on_Button").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
		GameManager.Instance.selection = 3;	
		yield return new WaitForSeconds(.5f);
		Application.LoadLevel(4);
		AdsHandler.Instance.ShowIntestitial();
	}
}
