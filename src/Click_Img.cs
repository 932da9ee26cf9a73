/*
 * Runs a timed round of finding clickable spots for SceneLevel.currentLevel. Start gathers the
 * tagged objects, each OnButtonClick marks a spot and its paired spot as found and adds a star,
 * and Update drains a slider as the clock. Five stars lead to PassLevel, which saves progress and
 * shows the pass panel; an empty slider shows the fail panel instead. The panel buttons either
 * load another scene or call InitNewLevel, which resets stars, spots, slider and the found list in
 * place. isWin is shared by all of these as the flag that the round is over, whether it was passed
 * or failed.
 */
using UnityEngine;
using System.Collections.Generic;

public class Click_Img : MonoBehaviour {

	public AudioClip click_clip;
	public AudioClip pass_clip;
	public AudioClip fail_clip;
	public GameObject bgGray;

	/// <summary>
	/// Level pictures tagged "Level"; each name carries its level number after the first five
	/// characters.
	/// </summary>
	private GameObject[] levels;

	//当前场景中的点击图片
	private GameObject[] clicks;
	private AudioSource audioSource;
	/// <summary>
	/// Stars earned this round, one per OnButtonClick; reaching 5 ends the round as passed.
	/// </summary>
	private int star_count;
	//评级星星图片
	private GameObject[] stars;
	private GameObject star_move;	//移动的星星
	/// <summary>
	/// Star picked by AddStar as the target of the flying star and of ShowStar; it keeps its last
	/// value between calls.
	/// </summary>
	private GameObject toStar;
	private GameObject search;		//帮助搜索
	private GameObject time;		//计时器
	public float Alltime = 20;		//总时间20秒
	private float scale;			//计时器单位
	private float timer;			//每次的计时器
	/// <summary>
	/// Seconds the timer must collect before the slider takes one step down.
	/// </summary>
	private float timerSpeed = 0.035f;	//时间滞后,每次计时器的时间间隔
	private UISlider slider;
	/// <summary>
	/// Set on a pass and on a timeout alike, so it stops Update's clock and makes OnButtonClick and
	/// HelpSearch ignore input until InitNewLevel clears it.
	/// </summary>
	private bool isWin = false;		//是否胜利过关
	private AudioSource timerAudioSource;

	//是否已经点击过的图片列表
	private List<GameObject> lstClick = new List<GameObject>();

	private GameObject pnlPass;
	private GameObject pnlFail;

	// Use this for initialization
	void Start () {
		//加载左侧的图片资源
		LoadLevels ();

		//加载click图片资源
		LoadClicks ();

		// FindGameObjectsWithTag gives no fixed order, so AddStar picks stars by name rather than
		// by index.
		stars = GameObject.FindGameObjectsWithTag ("Star");
		star_move = GameObject.FindGameObjectWithTag ("StarMove");
		time = GameObject.FindGameObjectWithTag ("Time");
		slider = time.GetComponent<UISlider> ();
		timerAudioSource = time.GetComponent<AudioSource> ();
		search = GameObject.FindGameObjectWithTag ("Search");
		iTween.ScaleTo (search, iTween.Hash("x", 1.2f, "y", 1.2f, "z", 1.2f, "time", 1f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
		audioSource = gameObject.GetComponent<AudioSource>();
		
		// With Alltime 20, scale is 0.05 and Update removes a tenth of it, 0.005, per step, so a
		// full slider empties after 200 steps.
		scale = 1.0f / Alltime;

		pnlPass = GameObject.FindGameObjectWithTag ("PnlPass");
		pnlFail = GameObject.FindGameObjectWithTag ("PnlFail");
	}

	/// <summary>
	/// 加载左侧的图片资源，W点击的不动，其他的往前移动
	/// </summary>
	void LoadLevels(){
		levels = GameObject.FindGameObjectsWithTag ("Level");
		if (levels == null || levels.Length == 0)
			return;
		for(int i = 0; i < levels.Length; i++){
			// The current level's picture is placed at the origin and every other one is parked at
			// x = 5, where InitNewLevel later slides it in from.
			int level = int.Parse(levels[i].name.Substring(5,levels[i].name.Length-5));
			if(level == SceneLevel.currentLevel)
				levels[i].transform.position = new Vector3(0,0,0);
			else
				levels[i].transform.position = new Vector3(5,0,0);
		}
	}

	void LoadClicks(){
		// The tag is built from the level number, e.g. level 3 looks for "Click_Level3".
		clicks = GameObject.FindGameObjectsWithTag ("Click_Level" + SceneLevel.currentLevel);
	}

	/// <summary>
	/// Same lookup as LoadClicks, plus it restores each spot's sprite color and re-enables its
	/// button, undoing what OnButtonClick and SetRelativeSpriteColor changed.
	/// </summary>
	void LoadClicksAndReset(){
		clicks = GameObject.FindGameObjectsWithTag ("Click_Level" + SceneLevel.currentLevel);
		for(int i = 0; i < clicks.Length; i++){
			UISprite uiSprite = clicks[i].GetComponent<UISprite>();
			uiSprite.color = new Color32(0,0,255,1);
			UIButton uiButton = clicks[i].GetComponent<UIButton>();
			uiButton.enabled = true;
		}
	}

	/// <summary>
	/// 加载当前场景中的数据
	/// </summary>
	/// <param name="oldLevelNum">Old level number.</param>
	/// <param name="newLevelNum">New level number.</param>
	/// <param name="tiaozhanLevel">Tiaozhan level.调整当前等级左侧图片大小 3D</param>
	void InitNewLevel(int oldLevelNum,int newLevelNum,GameObject tiaozhanLevel){
		//重置搜索按钮为可用
		UIButton search_uibutton = search.GetComponent<UIButton> ();
		if (search_uibutton != null)
			search_uibutton.enabled = true;
		iTween search_itween = search.GetComponent<iTween> ();
		if (search_itween != null)
			search_itween.enabled = true;

		// Retrying the same level leaves the pictures where they are; otherwise the leaving
		// picture slides to x = -5 over 2.5 s while the new one slides to 0 over 1.5 s.
		if (oldLevelNum == newLevelNum) {
		} else {
			GameObject oldLevel = null;
			GameObject newLevel = null;
			for (int i = 0; i < levels.Length; i++) {
				int levelNum = int.Parse (levels [i].name.Substring (5, levels [i].name.Length - 5));
				if (levelNum == newLevelNum) {	//新level的位置对象
					newLevel = levels [i];
				}
				if (levelNum == oldLevelNum) {	//老level的位置对象
					oldLevel = levels [i];
				}
			}
			// A non-null tiaozhanLevel is slid out instead of the old picture; every caller here
			// passes null, so the second branch is the one that runs.
			if (newLevel != null && tiaozhanLevel != null) {
				//tiaozhanLevel
				iTween.MoveTo (tiaozhanLevel, iTween.Hash ("x", -5, "time", 2.5f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.none));
				iTween.MoveTo (newLevel, iTween.Hash ("x", 0, "time", 1.5f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.none));
			} else if (oldLevel != null && newLevel != null) {
				//oldLevel
				iTween.MoveTo (oldLevel, iTween.Hash ("x", -5, "time", 2.5f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.none));
				//newLevel
				iTween.MoveTo (newLevel, iTween.Hash ("x", 0, "time", 1.5f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.none));
			}
		}

		//处理中间click的图片
		LoadClicksAndReset();

		//重置五个星星为空
		star_count = 0;
		for(int i=0; i<stars.Length; i++){
			stars[i].GetComponent<UISprite>().spriteName="star_empty";
		}

		//重置时间滑动条为满格
		if (time != null) {
			// Clearing isWin lets Update's clock and OnButtonClick run again.
			isWin = false;
			slider.value = 1;
			timerAudioSource.enabled = false;
		}
		//清空列表
		lstClick.Clear ();
	}

	/// <summary>
	/// Handles a tapped spot: it marks the spot and its partner as found, plays the click sound,
	/// disables the spot's button and counts one star.
	/// </summary>
	public void OnButtonClick(GameObject go){
		if (isWin)
			return;
		//把已经点击的图片，压入列表
		lstClick.Add (go);
		UIButton uibutton = go.GetComponent<UIButton>();
		uibutton.defaultColor = new Color32(255,255,255,150);
		uibutton.pressed = new Color32(0,0,255,150);
		uibutton.hover = new Color32(0,0,255,150);
		uibutton.disabledColor = new Color32(0,0,255,150);
		//按钮关联，把对应的按钮的颜色也设置为禁用颜色
		if (go.name.Equals ("Click1")) {
			SetRelativeSpriteColor("Click6");
		} else if (go.name.Equals ("Click2")) {
			SetRelativeSpriteColor("Click7");
		} else if (go.name.Equals ("Click3")) {
			SetRelativeSpriteColor("Click8");
		} else if (go.name.Equals ("Click4")) {
			SetRelativeSpriteColor("Click9");
		} else if (go.name.Equals ("Click5")) {
			SetRelativeSpriteColor("Click10");
		} else if (go.name.Equals ("Click6")) {
			SetRelativeSpriteColor("Click1");
		} else if (go.name.Equals ("Click7")) {
			SetRelativeSpriteColor("Click2");
		} else if (go.name.Equals ("Click8")) {
			SetRelativeSpriteColor("Click3");
		} else if (go.name.Equals ("Click9")) {
			SetRelativeSpriteColor("Click4");
		} else if (go.name.Equals ("Click10")) {
			SetRelativeSpriteColor("Click5");
		}
		if (click_clip != null) {
			audioSource.PlayOneShot (click_clip);
		}
		//设置点击图片为禁用
		uibutton.enabled = false;

		// Only the tapped spot counts, so each pair gives one star and five pairs give the five
		// stars.
		star_count++;
		
		//执行星星动作
		AddStar (go.transform.position);
	}

	/// <summary>
	/// 设置图片相关联的按钮
	/// </summary>
	/// <param name="name">Name.</param>
	void SetRelativeSpriteColor(string name){
		// Searches only the current level's spots and stops at the first name match; with no match
		// nothing changes.
		for(int i = 0; i < clicks.Length; i++){
			if(clicks[i].name.Equals(name)){		//找到相关联的按钮
				UIButton uibutton = clicks[i].GetComponent<UIButton>();
				uibutton.defaultColor = new Color32(255,255,255,150);
				uibutton.pressed = new Color32(0,0,255,150);
				uibutton.hover = new Color32(0,0,255,150);
				uibutton.disabledColor = new Color32(0,0,255,150);
				uibutton.enabled = false;
				lstClick.Add(clicks[i]);
				return;
			}
		}
	}

	void ShowStarMove(Vector3 from){
		if (toStar == null)
			return;
		star_move.SetActive(true);
		star_move.transform.position = from;
		Vector3 to = toStar.transform.position;
		iTween.MoveTo(star_move, iTween.Hash("x", to.x, "y", to.y, "z", to.z, "time", 0.3f, "EaseType", iTween.EaseType.easeInBack, "LoopType", iTween.LoopType.none));
		// The star is hidden 0.4 s later, just after its 0.3 s move has ended.
		Invoke ("HideStarMove", 0.4f);
	}

	void HideStarMove(){
		star_move.SetActive(false);
	}

	void ShowStar(){
		UISprite uisprite = toStar.GetComponent<UISprite>();
		if (uisprite == null)
			return;
		uisprite.spriteName = "star";
	}

	void AddStar(Vector3 from){
		// A count outside 1 to stars.Length skips everything, including the pass check below.
		if (star_count <= 0 || star_count > stars.Length)
			return;
		for(int i=0; i<stars.Length; i++){
			// The target is the star whose name contains the count as text, e.g. a count of 2
			// picks a name containing "2"; if several match, the last in the array wins, and if
			// none match, toStar keeps its previous star.
			if(stars[i].name.Contains(star_count.ToString())){
				toStar = stars[i];
			}
		}
		iTween.ShakeRotation(toStar, iTween.Hash("x", 20, "y", 20, "z", 20, "time", 2f, "EaseType", iTween.EaseType.easeInBack, "LoopType", iTween.LoopType.none));
		//显示星星
		Invoke ("ShowStar", 0f);
		//执行star 从from到to移动的动作
		ShowStarMove (from);
		//show pass
		if (star_count >= 5) {
			// The fifth star ends the round: isWin stops the clock and input, and PassLevel runs
			// 0.5 s later so the star animation can start first.
			if (time != null) {
				isWin = true;
				timerAudioSource.enabled = false;
			}
			Invoke("PassLevel",0.5f);
		}
	}

	//搜索帮助,启动漂浮
	public void HelpSearch(){
		//大于等于5个已经点了一半了，搜索帮助不生效
		if (star_count >= 5 || isWin)
			return;
		// Spots are checked in array order against lstClick by name, and the first one not yet
		// found is clicked through OnButtonClick, which earns its star as if the player had tapped
		// it.
		for(int i=0; i<clicks.Length; i++){
			bool isClicked = false;
			// isClicked ends true only if the spot's name appears in lstClick, i.e. it was
			// already found.
			for(int j=0; j<lstClick.Count; j++){
				if(clicks[i].name.Equals(lstClick[j].name)){
					isClicked = true;
					break;
				}else{
					isClicked = false;
				}
			}
			//找到一个没有点击过的图片
			if(!isClicked){
				OnButtonClick(clicks[i]);
				//hide help button search
				UIButton search_uibutton = search.GetComponent<UIButton> ();
				// The search button and its pulsing tween stay off for the rest of the round;
				// InitNewLevel turns them back on.
				if (search_uibutton != null)
					search_uibutton.enabled = false;
				iTween search_itween = search.GetComponent<iTween> ();
				if (search_itween != null)
					search_itween.enabled = false;
				break;
			}
		}
	}

	void Update(){
		if (slider == null)
			return;
		//用FPS开始计时
		if (!isWin) {
			if (slider.value > 0) {
				// Each step needs the timer to reach timerSpeed plus one more frame to reset it,
				// so at 60 fps a step takes four frames, about 0.067 s, and 200 steps take roughly
				// 13 s; the pace follows the frame rate.
				if (timer >= timerSpeed) {
					timer = 0;
					slider.value = slider.value - scale * 0.1f;
				} else {
					timer += Time.deltaTime;
				}
				//设置危险信号的声音
				if (slider.value < 0.3) {
					// Below 0.3 of full, the warning sound is switched on and stays on until the
					// round ends or is reset.
					timerAudioSource.enabled = true;
				}
			} else {
				// An empty slider is a timeout: the fail sound plays, isWin stops further ticks,
				// and the fail panel follows 0.5 s later.
				audio.PlayOneShot (fail_clip);
				isWin = true;
				timerAudioSource.enabled = false;
				//显示时间失败的原因
				Invoke ("FailLevel", 0.5f);
			}
		}
	}

	/// <summary>
	/// SavePassLevelRecord raises currentLevel here, so the pass panel handlers below already see
	/// the next level's number.
	/// </summary>
	void PassLevel(){
		//播放声音
		audio.PlayOneShot (pass_clip);
		//保存过关情况
		SavePassLevelRecord ();
		//显示过关的界面
		bgGray.SetActive (true);
		iTween.MoveTo(pnlPass, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 1f, "EaseType", iTween.EaseType.easeOutBack, "LoopType", iTween.LoopType.none));
	}

	/// <summary>
	/// 点击过关关闭按钮--进入9宫格选择界面
	/// </summary>
	public void OnPnlPassClose(){
		bgGray.SetActive (false);
		iTween.MoveTo(pnlPass, iTween.Hash("x", 5f, "y", 0f, "z", 0f, "time", 1f, "EaseType", iTween.EaseType.easeInBack, "LoopType", iTween.LoopType.none));
		// After the increment, (currentLevel - 1) % 9 == 0 means the finished level was the last
		// of a page of nine, e.g. finishing 9 gives 10 and loads "Scene2"; otherwise the next
		// level plays in this scene. Past level 45 goes back to level select, as the next button does.
		if (SceneLevel.currentLevel > 45) {
			Application.LoadLevel("SelectLevel");
		}else if ((SceneLevel.currentLevel - 1) % 9 == 0) {					//当w过关之后，会跳到下一个sence，这个时候点击close和restart的目的地分别是当前场景和新的场景
			Application.LoadLevel ("Scene" + ((SceneLevel.currentLevel - 1) / 9 + 1));
		} else {
			InitNewLevel (SceneLevel.currentLevel-1, SceneLevel.currentLevel, null);
		}
	}

	/// <summary>
	/// 点击过关下一关按钮--进入下一关
	/// </summary>
	public void OnPnlPassCloseAndNext(){
		// Uses the same branching as OnPnlPassClose on the already increased level number.
		bgGray.SetActive (false);
		iTween.MoveTo(pnlPass, iTween.Hash("x", 5f, "y", 0f, "z", 0f, "time", 1f, "EaseType", iTween.EaseType.easeInBack, "LoopType", iTween.LoopType.none));
		if (SceneLevel.currentLevel > 45) {
			Application.LoadLevel("SelectLevel");
		}else if ((SceneLevel.currentLevel - 1) % 9 == 0) {					//当w过关之后，会跳到下一个sence，这个时候点击close和restart的目的地分别是当前场景和新的场景
			Application.LoadLevel ("Scene" + ((SceneLevel.currentLevel - 1) / 9 + 1));
		} else {
			InitNewLevel (SceneLevel.currentLevel-1, SceneLevel.currentLevel, null);
		}
	}

	/// <summary>
	/// E.g. passing level 4 with 3 saved sets currentLevel to 5 and saves 5; replaying level 2
	/// later gives 3, below 5, so the record stays. passLevel thus holds the highest unlocked
	/// level, which SelectLevelControl treats as playable.
	/// </summary>
	void SavePassLevelRecord(){
		SceneLevel.currentLevel++;	//将下一关存储起来
		int savedLevel = PlayerPrefs.GetInt ("PassLevel",0);
		if (savedLevel < SceneLevel.currentLevel) {	//比原来的当前关卡级数大
			PlayerPrefs.SetInt ("PassLevel", SceneLevel.currentLevel);
			SceneLevel.passLevel = SceneLevel.currentLevel;
		}
	}

	public void FailLevel(){
		//显示失败的界面
		bgGray.SetActive (true);
		iTween.MoveTo(pnlFail, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 1f, "EaseType", iTween.EaseType.easeOutBack, "LoopType", iTween.LoopType.none));
	}

	public void OnPnlFailClose(){
		bgGray.SetActive (false);
		iTween.MoveTo(pnlFail, iTween.Hash("x", 5f, "y", 0f, "z", 0f, "time", 1f, "EaseType", iTween.EaseType.easeInBack, "LoopType", iTween.LoopType.none));
		// Passing the same number twice means no picture slides; the round is only reset.
		InitNewLevel (SceneLevel.currentLevel, SceneLevel.currentLevel, null);
	}

	public void OnPnlFailCloseAndRestart(){
		bgGray.SetActive (false);
		iTween.MoveTo(pnlFail, iTween.Hash("x", 5f, "y", 0f, "z", 0f, "time", 1f, "EaseType", iTween.EaseType.easeInBack, "LoopType", iTween.LoopType.none));
		InitNewLevel (SceneLevel.currentLevel, SceneLevel.currentLevel, null);
	}
}
