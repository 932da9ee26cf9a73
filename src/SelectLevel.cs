/*
 * Runs level selection: gathers objects tagged SelectLevel, logs saved progress, and on a click
 * stores the chosen level number.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour {

	public AudioClip click;

	private GameObject[] levels;
	private int passScene;
	private int passLevel;

	void Start () {
		levels = GameObject.FindGameObjectsWithTag("SelectLevel");
		LoadLevels();
	}

	void LoadLevels()
	{
		passScene = PlayerPrefs.GetInt("PassScene", 0);
		passLevel = PlayerPrefs.GetInt("PassLevel", 0);
		Debug.Log("passScene " + passScene);
		Debug.Log("passLevel " + passLevel);
		Debug.Log("currentLevel " + SceneLevel.currentLevel);
	}

	public void OnClickLevel(GameObject go)
    {
		audio.PlayOneShot(click);
		// Parses the name after its first five characters, so a sixth character onward of "3"
		// gives 3; shorter or non-numeric names throw.
		SceneLevel.currentLevel = int.Parse(go.name.Substring(5, go.name.Length - 5));
		if (SceneLevel.currentLevel == 1) Application.LoadLevel("Level1");
	}
}
