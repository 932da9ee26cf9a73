/*
 * Pulses this object's scale between its starting size and 0.9 each second; GoBack loads the
 * SelectLevel scene.
 */
using UnityEngine;

public class Back : MonoBehaviour {

	// Use this for initialization
	void Start () {
	  	iTween.ScaleTo (gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "z", 0.9f, "time", 1f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
	}

	public void GoBack(){
		Application.LoadLevel ("SelectLevel");
	}
}
