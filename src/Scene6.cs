/*
 * Runs a makeup scene that is driven by shared state in GameManager.Instance. Start first redraws
 * the lip, cheek and eye-shade overlays whose flags are already 1. Then, by selection (1 lips, 2
 * eye shade, 3 blush), it recolors that tool with crayon_color, jumps it in, makes it draggable
 * with Drag3 and ScaleBtnEffect, and shows a looping hint hand. blushon_drag and eyeshade_drag
 * shake the brush over its holder, then re-arm dragging toward the face colliders. b_drag, e_drag
 * and l_drag clear the tools and bring in the end buttons, and Update clears all three flags once
 * all are 1.
 */
#pragma warning disable 0168
#pragma warning disable 0219
using UnityEngine;
using System.Collections;
using DG.Tweening;



public class Scene6 : MonoBehaviour 
{
		
	/// <summary>
	/// eyes is blinked by eyes_animation. hand1, hand2 and hand5 are looping hints for lips, eye
	/// shade and blush. hand3 and hand4 are moved into place for both face steps.
	/// </summary>
	public GameObject eyes,hand1,hand2,hand3,hand4,hand5;
	string l,b,e;
	int lipstick_flag,blushon_flag,eyemakeup_flag;
	/// <summary>
	/// x and y are set to 1 when the blush and eye shade face steps are armed; nothing in this
	/// class reads them.
	/// </summary>
	public int x;
	public int y;


	/// <summary>
	/// Saved overlays are restored before the selection branch, so the branch's alpha minus 1 hides
	/// only the overlay being redone while the others stay shown.
	/// </summary>
	IEnumerator Start ()
	{
		StartCoroutine(eyes_animation());
		if(GameManager.Instance.lipstick_flag == 1)
		{
			print(lipstick_flag);
			print("aaa");
			GameObject.Find("Lipstick_on_Charceter").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.lipstick+"_lips");
			print (GameManager.Instance.lipstick);
			// Adding 1 to alpha takes a hidden overlay from 0 to 1, and the white RGB leaves the
			// sprite untinted.
			GameObject.Find("Lipstick_on_Charceter").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Lipstick_on_Charceter").transform.GetComponent<tk2dSprite>().color.a + 1);
		}
		if(GameManager.Instance.blushon_flag == 1)
		{
			print(blushon_flag);
			GameObject.Find("Right_Blushon").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.blushon+"_rb");
			GameObject.Find("Left_Blushon").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.blushon+"_lbl");
			GameObject.Find("Right_Blushon").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Right_Blushon").transform.GetComponent<tk2dSprite>().color.a + 1);
			GameObject.Find("Left_Blushon").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Left_Blushon").transform.GetComponent<tk2dSprite>().color.a + 1);
		}
		if(GameManager.Instance.eyemakeup_flag == 1)
		{
			print(eyemakeup_flag);
			GameObject.Find("Right_Eyeshade").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.eyemakeup+"_re");			
			GameObject.Find("Left_Eyeshade").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.eyemakeup+"_le");
			GameObject.Find("Right_Eyeshade").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Right_Eyeshade").transform.GetComponent<tk2dSprite>().color.a + 1);
			GameObject.Find("Left_Eyeshade").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Left_Eyeshade").transform.GetComponent<tk2dSprite>().color.a + 1);
		}
	// selection comes from Selection_S. A value of 0, which Selection_S sets on its start, or any
	// value other than 1, 2 or 3 runs no branch, so no tool is brought in.
	if(GameManager.Instance.selection == 1)
		{
		// Subtracting 1 hides the lips overlay again (1 becomes 0) until it is reapplied in the
		// new color.
		GameObject.Find("Lipstick_on_Charceter").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Lipstick_on_Charceter").transform.GetComponent<tk2dSprite>().color.a - 1);
		// Storing crayon_color as lipstick lets a later load of this scene redraw it in the
		// restore block above.
		GameManager.Instance.lipstick = GameManager.Instance.crayon_color;
		GameObject.Find("Lipstick").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.crayon_color+"_ls");
		GameObject.Find("Lipstick_on_Charceter").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.crayon_color+"_lips");
			// Update keeps running during this half-second wait.
			yield return new WaitForSeconds (0.5f);
			// Jumps to (0.33, -2.78) with jump power 2 and one jump over 0.5 s, with linear
			// easing.
			GameObject.Find("Lipstick_Holder").transform.DOJump(new Vector2(0.33f,-2.78f),2,1,0.5f,false).SetEase(Ease.Linear);
			drag(GameObject.Find("Lipstick_Holder"));
			Scalebuttoneffect(GameObject.Find("Lipstick_Holder"));
			GameObject.Find("Lips_Collider").transform.localPosition = new Vector2(0.243f,-0.197f);
			
			hand1.SetActive(true);
			// Once the other two flags are also 1, Update resets all three on a following frame.
			GameManager.Instance.lipstick_flag = 1;
			iTween.MoveTo (hand1, iTween.Hash ("x",0.03367701f,"y",0.6061794f,"looptype", iTween.LoopType.loop));
		} 
	else if(GameManager.Instance.selection == 2)
		{
		// Mirrors the lips branch, with sprite suffixes _es for the tool and _re and _le for the
		// overlays.
		GameObject.Find("Right_Eyeshade").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Right_Eyeshade").transform.GetComponent<tk2dSprite>().color.a - 1);
		GameObject.Find("Left_Eyeshade").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Left_Eyeshade").transform.GetComponent<tk2dSprite>().color.a - 1);
		GameManager.Instance.eyemakeup = GameManager.Instance.crayon_color;
		GameObject.Find("EyeShade").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.crayon_color+"_es");
		GameObject.Find("Right_Eyeshade").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.crayon_color+"_re");
		GameObject.Find("Left_Eyeshade").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.crayon_color+"_le");
			yield return new WaitForSeconds (0.5f);
			GameObject.Find("EyeShade_Brush").transform.DOJump(new Vector2(-1.166865f,-3.468028f),2,1,0.5f,false).SetEase(Ease.Linear);
			GameObject.Find("EyeShade_Holder").transform.DOJump(new Vector2(1.800272f,-2.913077f),2,1,0.5f,false).SetEase(Ease.Linear);
			// Main_Collider2 sits at (1.77, -2.83) until eyeshade_drag moves it out to local x 10.
			GameObject.Find("Main_Collider2").transform.localPosition = new Vector2(1.77f,-2.83f);
			drag(GameObject.Find("EyeShade_Brush"));
			Scalebuttoneffect(GameObject.Find("EyeShade_Brush"));
			hand2.SetActive(true);
			iTween.MoveTo (hand2, iTween.Hash ("x",2.368125f,"y",-3.088533f,"looptype", iTween.LoopType.loop));
			GameManager.Instance.eyemakeup_flag = 1;
		}
		else if(GameManager.Instance.selection == 3)
		{
		// Same pattern for blush, with suffixes _bl, _rb and _lbl, and Main_Collider1 plus hand5.
		GameObject.Find("Right_Blushon").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Right_Blushon").transform.GetComponent<tk2dSprite>().color.a - 1);
		GameObject.Find("Left_Blushon").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Left_Blushon").transform.GetComponent<tk2dSprite>().color.a - 1);
		GameManager.Instance.blushon = GameManager.Instance.crayon_color;
		GameObject.Find("Blushon").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.crayon_color+"_bl");
		GameObject.Find("Right_Blushon").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.crayon_color+"_rb");
		GameObject.Find("Left_Blushon").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.crayon_color+"_lbl");
			yield return new WaitForSeconds (0.5f);
			GameObject.Find("Blushon_Brush").transform.DOJump(new Vector2(1.594896f,-3.279825f),2,1,0.5f,false).SetEase(Ease.Linear);
			GameObject.Find("Blushon_Holder").transform.DOJump(new Vector2(-1.762706f,-2.233196f),2,1,0.5f,false).SetEase(Ease.Linear);
			GameObject.Find("Main_Collider1").transform.localPosition = new Vector2(-1.7f,-2.76f);
			drag(GameObject.Find("Blushon_Brush"));
			Scalebuttoneffect(GameObject.Find("Blushon_Brush"));
			hand5.SetActive(true);
			iTween.MoveTo (hand5, iTween.Hash ("x",-2.488235f,"y",-2.878206f,"looptype", iTween.LoopType.loop));
			GameManager.Instance.blushon_flag = 1;
	}
	}

	/// <summary>
	/// Each call adds another ScaleBtnEffect, while Scalebuttoneffectdestroy removes only the one
	/// that GetComponent returns, so calls should pair one to one.
	/// </summary>
	public void Scalebuttoneffect(GameObject Givenobject)
	{
		Givenobject.AddComponent<ScaleBtnEffect>();			
	}

	/// <summary>
	/// iTween.Stop halts every iTween on the object, and ScaleTo then eases it back to scale 1 so
	/// it isn't left mid-pulse.
	/// </summary>
	public void Scalebuttoneffectdestroy(GameObject Givenobject)
	{
		Destroy(Givenobject.GetComponent<ScaleBtnEffect>());
		iTween.Stop(Givenobject);
		iTween.ScaleTo(Givenobject, iTween.Hash ("x",1f, "y",1f));		
	}
	/// <summary>
	/// Like Scalebuttoneffect, repeated calls stack extra Drag3 components, and dragdestroy removes
	/// one.
	/// </summary>
	public void drag(GameObject Givenobject)
	{
		Givenobject.AddComponent<Drag3>();			
	}

	public void dragdestroy(GameObject Givenobject)
	{
		Destroy(Givenobject.GetComponent<Drag3>());			
	}

	void Update ()
	{
		// Example: lips and eyes done on earlier visits leave two flags at 1. When the blush
		// branch sets the third, the next frame resets all three to 0, so a later visit restores
		// no overlays.
		if(GameManager.Instance.blushon_flag == 1 && GameManager.Instance.lipstick_flag == 1 && GameManager.Instance.eyemakeup_flag == 1)
		{
			GameManager.Instance.blushon_flag = 0;
			GameManager.Instance.eyemakeup_flag = 0;
			GameManager.Instance.lipstick_flag = 0;
		}
	}

	/// <summary>
	/// One cycle lasts 2.1 s: eyes on from 0.3 to 0.8 s and from 1.3 to 1.8 s, so they are shown 1
	/// s per cycle.
	/// </summary>
	IEnumerator eyes_animation ()
	{
		eyes.SetActive(false);
		yield return new WaitForSeconds (0.3f);
		eyes.SetActive(true);
		yield return new WaitForSeconds (0.5f);
		eyes.SetActive(false);
		yield return new WaitForSeconds (0.5f);
		eyes.SetActive(true);
		yield return new WaitForSeconds (0.5f);
		eyes.SetActive(false);
		yield return new WaitForSeconds (0.3f);
		// Each run ends after starting the next, so the blinking never stops while the object
		// lives.
		StartCoroutine(eyes_animation());
	}


	public void blushon_drag()
	{
		// The hint's iTween is disabled before the hand is hidden, so its loop stops.
		hand5.GetComponent<iTween>().enabled = false;
		hand5.SetActive(false);
		// Main_Collider1 goes from (-1.7, -2.76), where Start placed it, out to local x 10 for the
		// rest of this step.
		GameObject.Find("Main_Collider1").transform.localPosition = new Vector2(10f,0f);
		iTween.MoveTo(GameObject.Find("Blushon_Brush"),iTween.Hash("x",-0.7226246f,"y",-2.714521f));
		StartCoroutine(blushon_shake());
	}

	/// <summary>
	/// The shake lasts 0.5 s and loops 5 times, 2.5 s in all, which the 2.5 s wait matches, so the
	/// brush jumps back only after it settles.
	/// </summary>
	IEnumerator blushon_shake ()
	{		
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Blushon_Brush").transform.DOShakePosition(0.5f,0.3f,2,90f,false).SetLoops(5);
		yield return new WaitForSeconds(2.5f);
		GameObject.Find("Blushon_Brush").transform.DOJump(new Vector2(1.594896f,-3.279825f),2,1,0.5f,false).SetEase(Ease.Linear);
		// Places the two cheek colliders that the brush is dragged to next.
		GameObject.Find("Right_Blushon_Collider").transform.localPosition = new Vector2(0.982f,0.153f);
		GameObject.Find("Left_Blushon_Collider").transform.localPosition = new Vector2(-0.56f,0.11f);
		
		drag(GameObject.Find("Blushon_Brush"));
		Scalebuttoneffect(GameObject.Find("Blushon_Brush"));
		// The brush's box collider is reshaped to 2.2 by 0.4 at offset (0.08, -0.02) for the face
		// step.
		GameObject.Find("Blushon_Brush").GetComponent<BoxCollider2D>().offset = new Vector2(0.08f,-0.02f);
		GameObject.Find("Blushon_Brush").GetComponent<BoxCollider2D>().size = new Vector2(2.2f,0.4f);
		// Arrows sit near y -0.12 and -0.16 for cheeks, against about 0.56 and 0.52 in
		// eyeshade_shake.
		hand3.transform.localPosition = new Vector2(2.320687f,-0.12f);
		hand4.transform.localPosition = new Vector2(-1.90135f,-0.16f);
		hand3.SetActive(true);
		hand4.SetActive(true);
		hand3.GetComponent<LeftArrowEffect>().enabled = true;
		hand4.GetComponent<LeftArrowEffect>().enabled = true;
		x = 1;
	}
	
	/// <summary>
	/// Mirrors blushon_drag, using Main_Collider2, hand2 and the eye-shade brush.
	/// </summary>
	public void eyeshade_drag()
	{
		hand2.GetComponent<iTween>().enabled = false;
		hand2.SetActive(false);
		GameObject.Find("Main_Collider2").transform.localPosition = new Vector2(10f,0f);
		iTween.MoveTo(GameObject.Find("EyeShade_Brush"),iTween.Hash("x",0.5695378f,"y",-2.892136f));
		StartCoroutine(eyeshade_shake());	
	}
	IEnumerator eyeshade_shake ()
	{		
		yield return new WaitForSeconds(0.3f);
		// Same 2.5 s shake as blush, at strength 0.2 instead of 0.3.
		GameObject.Find("EyeShade_Brush").transform.DOShakePosition(0.5f,0.2f,2,90f,false).SetLoops(5);
		yield return new WaitForSeconds(2.5f);
		GameObject.Find("EyeShade_Brush").transform.DOJump(new Vector2(-1.166865f,-3.468028f),2,1,0.5f,false).SetEase(Ease.Linear);
		GameObject.Find("Right_EyeShade_Collider").transform.localPosition = new Vector2(0.782f,0.836f);
		GameObject.Find("Left_EyeShade_Collider").transform.localPosition = new Vector2(-0.404f,0.836f);
		
		drag(GameObject.Find("EyeShade_Brush"));
		Scalebuttoneffect(GameObject.Find("EyeShade_Brush"));
		GameObject.Find("EyeShade_Brush").GetComponent<BoxCollider2D>().size = new Vector2(1.83f,0.2f);
		GameObject.Find("EyeShade_Brush").GetComponent<BoxCollider2D>().offset = new Vector2(-0.035f,-0.05f);
		hand3.transform.localPosition = new Vector2(2.320687f,0.56424f);
		hand4.transform.localPosition = new Vector2(-1.90135f,0.516801f);
		hand3.SetActive(true);
		hand4.SetActive(true);
		hand3.GetComponent<LeftArrowEffect>().enabled = true;
		hand4.GetComponent<LeftArrowEffect>().enabled = true;
		y = 1;
	}
	/// <summary>
	/// Sends the blush brush to x 10 and its holder to x -10, then brings in the end buttons.
	/// </summary>
	public void b_drag()
	{
		iTween.MoveTo(GameObject.Find("Blushon_Brush"),iTween.Hash("x",10f));
		iTween.MoveTo(GameObject.Find("Blushon_Holder"),iTween.Hash("x",-10f));
		StartCoroutine(buttons_in());
	}

	public void e_drag()
	{
		iTween.MoveTo(GameObject.Find("EyeShade_Brush"),iTween.Hash("x",10f));
		iTween.MoveTo(GameObject.Find("EyeShade_Holder"),iTween.Hash("x",10f));
		StartCoroutine(buttons_in());
	}
	
	public void l_drag()
	{
		iTween.MoveTo(GameObject.Find("Lipstick_Holder"),iTween.Hash("x",10f));
		StartCoroutine(buttons_in());
	}
	/// <summary>
	/// Particles and sound start together. The Home, Replay and Rate buttons jump in 0.5 s apart,
	/// and the particles stop 2.5 s after the start.
	/// </summary>
	IEnumerator buttons_in()
	{
		GameObject.Find("Winning_Particle").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Winning_Sound").GetComponent<AudioSource>().Play();
		GameObject.Find("Home_Button").transform.DOJump(new Vector2(-1.91f,-3.001856f),3,1,0.5f,false).SetEase(Ease.Linear);
			yield return new WaitForSeconds(0.5f);
		GameObject.Find("Replay_Button").transform.DOJump(new Vector2(0.1f,-3.001856f),3,1,0.5f,false).SetEase(Ease.Linear);
			yield return new WaitForSeconds(0.5f);
		GameObject.Find("Rate_Button").transform.DOJump(new Vector2(2.144183f,-3.001856f),3,1,0.5f,false).SetEase(Ease.Linear);
			yield return new WaitForSeconds(1.5f);
		GameObject.Find("Winning_Particle").GetComponent<ParticleSystem>().Stop();

	}

	/// <summary>
	/// Plays the click and waits 0.5 s so it is heard, then opens a fixed web address.
	/// </summary>
	IEnumerator rate_btn ()
	{
		GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.5f);	
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.makeover.salon");
	}
	
	/// <summary>
	/// Replay loads build index 1 and home loads index 0, and each requests ShowChartbost after the
	/// load call.
	/// </summary>
	IEnumerator replay_btn ()
	{
		GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(1);
		AdsHandler.Instance.ShowChartbost();
	}
	
	IEnumerator home_btn ()
	{
		GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(0);
		AdsHandler.Instance.ShowChartbost();
	}

}
