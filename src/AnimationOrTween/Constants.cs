using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Animation play direction.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The signed values let a direction act as a playback sign: -1 reverses, 1 plays forward,
		/// 0 toggles.
		/// </summary>
		Reverse = -1,
		Toggle  = 0,
		Forward = 1,
	}

	/// <summary>
	/// Condition to be applied when disabling a game object after the animation completes.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Disable after the reverse play finishes.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Do not disable the animation. Leave it alone.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Disable after the forward play finishes.
		/// </summary>

		DisableAfterForward = 1,
	}

	/// <summary>
	/// Condition that must be met before the OnClick event will trigger.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Do nothing.
		/// </summary>

		DoNothing,

		/// <summary>
		/// Play the animation forward or in reverse, depending on whether the object is currently enabled or not.
		/// </summary>

		EnableThenPlay,
	}

	/// <summary>
	/// Condition that must be met before the OnClick event will trigger.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Names ending in True or False fire only on that state of the event; the plain names fire
		/// on both.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
