/*
 * Drives the level select screen: six pages of level buttons slide horizontally, with one page at
 * x = 0 and the rest at x = -5 or 5. Start first places the pages for SceneLevel.currentLevel,
 * then locks or unlocks each button against SceneLevel.passLevel. The previous and next buttons
 * slide one page at a time, and tapping a level loads the game scene that holds it.
 */
using UnityEngine;

public class SelectLevelControl : MonoBehaviour {

	//9个界面,6个场景scene
	public GameObject[] scenes;
	public GameObject btnPre;
	public GameObject btnNext;

	private GameObject[] levels;

	/// <summary>
	/// One-based page number, while scenes is indexed from 0, so page n is scenes[n - 1].
	/// </summary>
	private int currentScene = 1;

	// Use this for initialization
	void Start () {
		InitScene ();
		InitLevels ();
	}

	void InitScene(){
		Vector3 left = new Vector3 (-5, 0, 0);
		Vector3 right = new Vector3 (5, 0, 0);
		Vector3 center = new Vector3 (0, 0, 0);
		// Each page holds nine levels, e.g. level 12 falls in 10 to 18 and centers scenes[1], with
		// earlier pages at -5 and later pages at 5.
		if(SceneLevel.currentLevel <= 9){
			currentScene = 1;
			for(int i = 0; i < scenes.Length; i++){
				scenes[i].transform.position = right;
			}
			btnPre.SetActive(false);
			btnNext.SetActive(true);
			scenes[0].transform.position = center;
		}else if(SceneLevel.currentLevel > 9 && SceneLevel.currentLevel <= 18){
			currentScene = 2;
			scenes[0].transform.position = left;
			scenes[1].transform.position = center;
			scenes[2].transform.position = right;
			scenes[3].transform.position = right;
			scenes[4].transform.position = right;
			scenes[5].transform.position = right;
			btnPre.SetActive(true);
			btnNext.SetActive(true);
		}else if(SceneLevel.currentLevel > 18 && SceneLevel.currentLevel <= 27){
			currentScene = 3;
			scenes[0].transform.position = left;
			scenes[1].transform.position = left;
			scenes[2].transform.position = center;
			scenes[3].transform.position = right;
			scenes[4].transform.position = right;
			scenes[5].transform.position = right;
			btnPre.SetActive(true);
			btnNext.SetActive(true);
		}else if(SceneLevel.currentLevel > 27 && SceneLevel.currentLevel <= 36){
			currentScene = 4;
			scenes[0].transform.position = left;
			scenes[1].transform.position = left;
			scenes[2].transform.position = left;
			scenes[3].transform.position = center;
			scenes[4].transform.position = right;
			scenes[5].transform.position = right;
			btnPre.SetActive(true);
			btnNext.SetActive(true);
		}else if(SceneLevel.currentLevel > 36 && SceneLevel.currentLevel <= 45){
			currentScene = 5;
			scenes[0].transform.position = left;
			scenes[1].transform.position = left;
			scenes[2].transform.position = left;
			scenes[3].transform.position = left;
			scenes[4].transform.position = center;
			scenes[5].transform.position = right;
			btnPre.SetActive(true);
			btnNext.SetActive(true);
		}else if(SceneLevel.currentLevel > 45){
			currentScene = 6;
			for(int i = 0; i < scenes.Length; i++){
				scenes[i].transform.position = left;
			}
			btnPre.SetActive(true);
			btnNext.SetActive(false);
			scenes[5].transform.position = center;
		}
	}

	void InitLevels(){
		levels = GameObject.FindGameObjectsWithTag ("SelectLevel");
		if (levels == null)
			return;
		for (int i = 0; i < levels.Length; i++) {
			// The level number follows the first five characters of the button's name.
			int level = int.Parse(levels[i].name.Substring(5,levels[i].name.Length-5));
			UISprite uisprite = levels[i].GetComponent<UISprite>();
			if (uisprite == null)
				continue;
			// A level is playable when it is 1 or no higher than passLevel, e.g. passLevel 5
			// unlocks levels 1 to 5.
			if (level == 1 || level < SceneLevel.passLevel + 1) {
				//解锁过的关卡，显示编号，设置为可用
				uisprite.spriteName = "level_bg";
				//找到label set enabled true
				GameObject goLabel = levels[i].transform.GetChild(0).gameObject;
				if(goLabel != null){
					goLabel.SetActive(true);
					UILabel label = goLabel.GetComponent<UILabel>();
					label.text = level.ToString();
				}
				UIButton uibutton = levels[i].GetComponent<UIButton>();
				uibutton.enabled = true;
			}else{
				//没有解锁的关卡，显示灰色背景，隐藏编号，设置为不可用
				uisprite.spriteName = "level_bg_unclick";
				//找到label set enabled false
				GameObject goLabel = levels[i].transform.GetChild(0).gameObject;
				if(goLabel != null){
					goLabel.SetActive(false);
				}
				UIButton uibutton = levels[i].GetComponent<UIButton>();
				uibutton.enabled = false;
			}
		}
	}
	
	public void OnBtnPreClick(){
		// Decrementing first means scenes[currentScene] is the page that was showing and
		// scenes[currentScene - 1] the one to bring in, e.g. going from page 3 to 2 moves
		// scenes[2] to x = 5 and scenes[1] to 0.
		currentScene--;
		if (currentScene <= 1) {
			btnPre.SetActive(false);
		}
		btnNext.SetActive (true);
		iTween.MoveTo(scenes[currentScene], iTween.Hash("x", 5f, "time", 1f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.none));
		iTween.MoveTo(scenes[currentScene-1], iTween.Hash("x", 0f, "time", 1f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.none));
	}

	public void OnBtnNextClick(){
		// After incrementing, scenes[currentScene - 2] is the page leaving to x = -5 and
		// scenes[currentScene - 1] the one arriving at 0.
		currentScene++;
		if (currentScene >= 6) {
			btnNext.SetActive(false);
		}
		btnPre.SetActive (true);
		iTween.MoveTo(scenes[currentScene-2], iTween.Hash("x", -5f, "time", 1f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.none));
		iTween.MoveTo(scenes[currentScene-1], iTween.Hash("x", 0f, "time", 1f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.none));
	}

	//点击了具体的关卡，进入具体的关卡
	public void OnBtnLevelClick(GameObject go){
		SceneLevel.currentLevel = int.Parse(go.name.Substring(5,go.name.Length-5));
		Debug.Log ("@@currentScene: " + (SceneLevel.currentLevel / 9 + 1));
		Debug.Log ("@@SceneLevel.currentLevel: " + SceneLevel.currentLevel);
		// Nine levels share a scene, e.g. levels 1 to 9 load "Scene1" and level 10 loads "Scene2",
		// matching the scene switch in Click_Img.
		Application.LoadLevel ("Scene" + ((SceneLevel.currentLevel - 1) / 9 + 1));
	}
}
