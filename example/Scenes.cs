// The host's scenes: Main, SelectLevel and Scene1..Scene6, holding only what the scripts look up,
// with every button wired to its handler. No art.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Register ()
	{
		// Load clears the old scene's objects and runs the builder stored under the requested
		// name.
		PlayerLoop.scenes["Main"] = MainMenu;
		PlayerLoop.scenes["SelectLevel"] = SelectLevel;
		for (int n = 1; n <= 6; n++)
		{
			// A copy for each pass; the lambdas would otherwise share the loop variable and all
			// build Play(7).
			int scene = n;
			PlayerLoop.scenes["Scene" + n] = () => Play(scene);
		}
	}

	/// <summary>
	/// Each GameObject adds itself to PlayerLoop.objects when made. The order of Make calls is
	/// therefore the order in which Find, look and tag searches meet objects.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, string tag = null)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		// Set before the parent, x is the offset from it.
		go.transform.position = new Vector3(x, 0, 0);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// The handlers run in the order given, after any already on the button.
	/// </summary>
	static void Button (GameObject go, params Action[] handlers) { go.AddComponent<UIButton>().onClick.AddRange(handlers); }

	static void MainMenu ()
	{
		MainControl main = Make("MainControl").AddComponent<MainControl>();
		main.logo = Make("Logo");
		main.start = Make("Start");
		Button(main.start, main.OnStartClick);
		main.hongbao = Make("Hongbao");
		Button(main.hongbao, main.OnHongbaoClick);
		main.info = Make("Info");
		Button(main.info, main.OnInfoClick);
		main.bgGrey = Make("BgGrey");
		// BgGrey starts hidden; MainTests expect it only while a panel is open or closing.
		main.bgGrey.SetActive(false);
		// Both panels start at x 5. The tests read x 0 as a panel shown and 5 as a panel put away.
		main.pnlHonbao = Make("PnlHonbao", null, 5);
		main.pnlInfo = Make("PnlInfo", null, 5);
		main.tuijian = Make("Tuijian");
		Button(main.tuijian, main.tuijian.AddComponent<gdt_wall>().ShowWallAd);
		main.btnHideHonbao = Make("BtnHideHonbao", main.pnlHonbao);
		Button(main.btnHideHonbao, main.OnHideHongbaoClick);
		main.btnHideInfo = Make("BtnHideInfo", main.pnlInfo);
		Button(main.btnHideInfo, main.OnHideInfoClick);
		main.katong1 = Make("Katong1");
		main.katong2 = Make("Katong2");
		main.katong3 = Make("Katong3");
		main.katong4 = Make("Katong4");
		main.katong5 = Make("Katong5");
		Button(Make("Quit"), main.QuitGame);
		// As a child of PnlHonbao, the label moves with that panel.
		GameObject label = Make("LblHongbao", main.pnlHonbao);
		label.AddComponent<UILabel>();
		label.AddComponent<HongBaoControl>();
		Make("gdt_in").AddComponent<gdt_in>();
		Make("Light").AddComponent<LigthRotate>();
	}

	static void SelectLevel ()
	{
		GameObject control = Make("SelectLevelControl");
		control.AddComponent<AudioSource>();
		SelectLevel select = control.AddComponent<SelectLevel>();
		select.click = new AudioClip("click");
		SelectLevelControl pages = control.AddComponent<SelectLevelControl>();
		pages.scenes = new GameObject[6];
		for (int p = 0; p < 6; p++)
		{
			pages.scenes[p] = Make("Page" + (p + 1));
			// Page p+1 holds Level9p+1 to Level9p+9. For example, the second page (p 1) holds
			// Level10 to Level18, which gives 54 levels over six pages.
			for (int n = 9 * p + 1; n <= 9 * p + 9; n++)
			{
				GameObject level = Make("Level" + n, pages.scenes[p], 0, "SelectLevel");
				level.AddComponent<UISprite>();
				Make("Label", level).AddComponent<UILabel>();
				// level is declared inside the loop, so each lambda gets its own object. The
				// SelectLevel handler runs before the page control's.
				Button(level, () => select.OnClickLevel(level), () => pages.OnBtnLevelClick(level));
			}
		}
		pages.btnPre = Make("BtnPre");
		pages.btnPre.AddComponent<SelectLevelBtn>();
		Button(pages.btnPre, pages.OnBtnPreClick);
		pages.btnNext = Make("BtnNext");
		pages.btnNext.AddComponent<SelectLevelBtn>();
		Button(pages.btnNext, pages.OnBtnNextClick);
		GameObject home = Make("Home");
		Button(home, home.AddComponent<Home>().GoHome);
	}

	/// <summary>
	/// Scene n plays levels 9n-8..9n.
	/// </summary>
	static void Play (int n)
	{
		GameObject control = Make("Click_Img");
		control.AddComponent<AudioSource>();
		Click_Img game = control.AddComponent<Click_Img>();
		game.click_clip = new AudioClip("click");
		game.pass_clip = new AudioClip("pass");
		game.fail_clip = new AudioClip("fail");
		// Scene 2 builds Level10 to Level18, each with ten spots Click1 to Click10, tagged
		// Click_Level plus the level number, such as Click_Level12.
		for (int l = 9 * n - 8; l <= 9 * n; l++)
		{
			GameObject level = Make("Level" + l, null, 0, "Level");
			for (int k = 1; k <= 10; k++)
			{
				GameObject spot = Make("Click" + k, level, 0, "Click_Level" + l);
				spot.AddComponent<UISprite>();
				Button(spot, () => game.OnButtonClick(spot));
			}
		}
		for (int k = 1; k <= 5; k++) Make("star" + k, null, 0, "Star").AddComponent<UISprite>().spriteName = "star_empty";
		Make("StarMove", null, 0, "StarMove");
		GameObject time = Make("Time", null, 0, "Time");
		time.AddComponent<UISlider>();
		// The Time object's sound starts disabled; PlayTests expect it to turn on only late in the
		// 20-second timer.
		time.AddComponent<AudioSource>().enabled = false;
		Button(Make("Search", null, 0, "Search"), game.HelpSearch);
		// Like the menu panels, the pass and fail panels wait at x 5 until shown at 0.
		GameObject pass = Make("PnlPass", null, 5, "PnlPass");
		Button(Make("BtnPassClose", pass), game.OnPnlPassClose);
		Button(Make("BtnPassNext", pass), game.OnPnlPassCloseAndNext);
		GameObject fail = Make("PnlFail", null, 5, "PnlFail");
		Button(Make("BtnFailClose", fail), game.OnPnlFailClose);
		Button(Make("BtnFailRestart", fail), game.OnPnlFailCloseAndRestart);
		game.bgGray = Make("BgGray");
		game.bgGray.SetActive(false);
		GameObject back = Make("Back");
		Button(back, back.AddComponent<Back>().GoBack);
		// With this tag, the object is what Camera.main returns.
		Make("MainCamera", null, 0, "MainCamera").AddComponent<Camera>();
		GameObject viewport = Make("Viewport");
		viewport.AddComponent<Camera>();
		UIViewport corners = viewport.AddComponent<UIViewport>();
		// These positions are set after parenting to a viewport at the origin, so they are world
		// positions. MainCamera's WorldToScreenPoint (orthographicSize 1, a 960x640 screen, 320
		// pixels a unit) puts TopLeft at pixel (160, 480) and BottomRight at (480, 160). That is
		// the rect (1/6, 0.25, 1/3, 0.5) which PlayTests expect.
		corners.topLeft = Make("TopLeft", viewport).transform;
		corners.topLeft.position = new Vector3(-1, 0.5f, 0);
		corners.bottomRight = Make("BottomRight", viewport).transform;
		corners.bottomRight.position = new Vector3(0, -0.5f, 0);
	}
}
