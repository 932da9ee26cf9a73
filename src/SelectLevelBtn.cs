/*
 * Rocks this object by tweening its z rotation to 15 and back.
 */
using UnityEngine;

public class SelectLevelBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.RotateTo (gameObject, iTween.Hash("z", 15f, "time", 1.5f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
	}
}
