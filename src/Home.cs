/*
 * Pulses this object's scale toward 0.9 and back; GoHome loads the Main scene.
 */
using UnityEngine;

public class Home : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.ScaleTo (gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "z", 0.9f, "time", 1f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
	}

	public void GoHome () {
		Application.LoadLevel ("Main");
	}
}
