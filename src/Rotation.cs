using UnityEngine;

public class Rotation : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	    // Tilts 5 degrees first, then spins toward -10000 degrees at 500 degrees per second. That
	    // is about 20 seconds each way.
	    transform.Rotate(new Vector3(0,0,5));
		iTween.RotateTo(gameObject, iTween.Hash("z", -10000f, "speed", 500f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
