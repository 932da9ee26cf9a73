/*
 * Writes the saved "Hongbao" count into this object's UILabel once at start, showing any value of
 * 50 or more as 49.
 */
using UnityEngine;

public class HongBaoControl : MonoBehaviour {
	private UILabel text;

	// Use this for initialization
	void Start () {
		InitHongbao();
	}

	//初始化红包
	private void InitHongbao()
	{
		int hongbao = PlayerPrefs.GetInt("Hongbao", 0);
		if (hongbao >= 50)
		{
			hongbao = 49;
		}
		text = gameObject.GetComponent<UILabel>();
		text.text = "话费券: " + hongbao + "¥";
	}
}
