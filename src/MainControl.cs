/*
 * Runs the main menu screen. Start sets looping iTween pulses and sways on the logo, buttons and
 * cartoon figures. The click handlers start the game, or slide the hongbao or info panel in and
 * out over a grey backdrop. A panel counts as open while its x position is 0, and each open
 * handler checks the other panel's x. The start button stays disabled from a panel opening until a
 * close handler runs.
 */
using UnityEngine;

public class MainControl : MonoBehaviour {

	public AudioClip click;  
	public GameObject logo;
	public GameObject start;
	public GameObject hongbao;
	public GameObject info;
	public GameObject bgGrey;
	public GameObject pnlHonbao;
	public GameObject tuijian;
	public GameObject pnlInfo;
	public GameObject btnHideHonbao;
	public GameObject btnHideInfo;

	public GameObject katong1;
	public GameObject katong2;
	public GameObject katong3;
	public GameObject katong4;
	public GameObject katong5;

	// Use this for initialization
	void Start () {
		iTween.RotateTo(logo, iTween.Hash("x", 5f, "y", 5f, "z", 5f, "time", 1f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
		iTween.ScaleTo(start, iTween.Hash("x", 0.8f, "y", 0.9f, "z", 0.8f, "time", 1f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
		iTween.ScaleTo(hongbao, iTween.Hash("x", 0.8f, "y", 0.8f, "z", 0.8f, "time", 1.5f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
		iTween.ScaleTo(info, iTween.Hash("x", 0.8f, "y", 0.8f, "z", 0.8f, "time", 1.5f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
		// tuijian is the only animation target checked for null before its tween is created.
		if (tuijian != null){
			iTween.ScaleTo(tuijian, iTween.Hash("x", 0.8f, "y", 0.8f, "z", 0.8f, "time", 1.5f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
		}
		//卡通人物
		iTween.RotateTo(katong1, iTween.Hash("x", 0f, "y", 0f, "z", 5f, "time", 1f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
		iTween.RotateTo(katong2, iTween.Hash("x", 0f, "y", 0f, "z", 5f, "time", 1f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
		iTween.RotateTo(katong3, iTween.Hash("x", 0f, "y", 0f, "z", 5f, "time", 1f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
		iTween.RotateTo(katong4, iTween.Hash("x", 0f, "y", 0f, "z", 5f, "time", 1f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
		iTween.RotateTo(katong5, iTween.Hash("x", 0f, "y", 0f, "z", 5f, "time", 1f, "EaseType", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
	}

	//开始游戏
	public void OnStartClick()
    {
		// Puts the saved progress into the static SceneLevel.passLevel before the scene changes;
		// it is 0 when nothing was saved.
		SceneLevel.passLevel = PlayerPrefs.GetInt("PassLevel", 0);
		Application.LoadLevel("SelectLevel");
	}

	//红包界面
	public void OnHongbaoClick()
    {
		// A click is ignored while the info panel sits at x 0, that is, while it is open.
		if (pnlInfo.transform.position.x != 0)
		{
			bgGrey.SetActive(true);
			// A close clicked less than a second ago must not hide the backdrop of this panel.
			CancelInvoke("HideBgGrey");
			iTween.MoveTo(pnlHonbao, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 1f, "EaseType", iTween.EaseType.easeOutBack, "LoopType", iTween.LoopType.none));
			// Disables the start button so it cannot be pressed while a panel covers the menu.
			UIButton button = start.GetComponent<UIButton>();
			button.enabled = false;
		}
		
	}

	//玩法界面
	public void OnInfoClick()
	{
		// Mirrors the hongbao check: nothing happens while the hongbao panel sits at x 0.
		if (pnlHonbao.transform.position.x != 0)
		{
			bgGrey.SetActive(true);
			// Cancels a backdrop hide still pending from a close clicked less than a second
			// earlier.
			CancelInvoke("HideBgGrey");
			iTween.MoveTo(pnlInfo, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 1f, "EaseType", iTween.EaseType.easeOutBack, "LoopType", iTween.LoopType.none));
			UIButton button = start.GetComponent<UIButton>();
			button.enabled = false;
		}
	}

	//隐藏红包界面
	public void OnHideHongbaoClick()
	{
		// Slides the panel back out to x 5 over one second, the same length as the backdrop hide
		// delay below.
		iTween.MoveTo(pnlHonbao, iTween.Hash("x", 5f, "y", 0f, "z", 0f, "time", 1f, "EaseType", iTween.EaseType.easeInBack, "LoopType", iTween.LoopType.none));
		// The backdrop is hidden only once the one-second slide-out has finished, unless an open
		// handler cancels it first.
		Invoke("HideBgGrey", 1f);
		UIButton button = start.GetComponent<UIButton>();
		button.enabled = true;
	}

	//隐藏玩法界面
	public void OnHideInfoClick()
	{
		iTween.MoveTo(pnlInfo, iTween.Hash("x", 5f, "y", 0f, "z", 0f, "time", 1f, "EaseType", iTween.EaseType.easeInBack, "LoopType", iTween.LoopType.none));
		Invoke("HideBgGrey", 1f);
		UIButton button = start.GetComponent<UIButton>();
		button.enabled = true;
	}

	//隐藏背景
	private void HideBgGrey()
	{
		bgGrey.SetActive(false);
	}

	//退出游戏
	public void QuitGame()
    {
		Debug.Log("Application.Quit");
		// Application.Quit has no effect in the editor, so the log line shows the call was
		// reached.
		Application.Quit();
	}
}
