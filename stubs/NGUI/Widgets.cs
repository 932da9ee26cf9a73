// Small working replacement for the NGUI widgets src/ uses: UIButton, UISprite, UISlider and
// UILabel. Nothing is drawn; the widgets hold the state the scripts set.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public Color defaultColor, pressed, hover, disabledColor;
	/// <summary>
	/// The handlers the scene wires to this button, run in order on a click.
	/// </summary>
	public List<Action> onClick = new List<Action>();

	/// <summary>
	/// As in NGUI, a disabled button ignores the click.
	/// </summary>
	public void Click ()
	{
		if (!enabled) return;
		foreach (Action handler in onClick.ToArray()) handler();
	}
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public Color color = new Color(1, 1, 1, 1);
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISlider : MonoBehaviour
{
	float mValue = 1;

	/// <summary>
	/// Kept within 0..1.
	/// </summary>
	public float value
	{
		get { return mValue; }
		set { mValue = Math.Clamp(value, 0, 1); }
	}
}
