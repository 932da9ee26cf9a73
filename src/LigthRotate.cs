/*
 * At start, rocks this object around z in an endless linear ping-pong iTween rotation.
 */
using UnityEngine;

public class LigthRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.RotateBy(gameObject, iTween.Hash("z", 0.1f, "time", 2f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
	}
}
