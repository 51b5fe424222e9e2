using UnityEngine;
using System.Collections;

/// <summary>
/// Home screen: the play button's tap leads to the menu.
/// </summary>
public class Scene1 : MonoBehaviour
{
	IEnumerator play_btn ()
	{
		GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(1);
	}
}
