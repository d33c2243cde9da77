using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// This enum defines whether the tween animation moves forward or backwards.
	/// </summary>
	public enum Direction
	{
		/// <summary>
		/// The animation will move in reverse direction toward the beginning.
		/// </summary>
		Reverse = -1,

		/// <summary>
		/// The animation will automatically reverse if it's currently played forward.
		/// </summary>
		Toggle = 0,

		/// <summary>
		/// The animation will move forward with each subsequent activation.
		/// </summary>
		Forward = 1,
	}

	/// <summary>
	/// Defines whether a disabled game object should be enabled.
	/// </summary>
	public enum EnableCondition
	{
		/// <summary>
		/// If the target game object is disabled, nothing will happen.
		/// </summary>
		DoNothing = 0,

		/// <summary>
		/// If the target game object is disabled, it will be re-enabled automatically.
		/// </summary>
		EnableThenPlay = 1,
	}

	/// <summary>
	/// Defines whether a completed animation should disable its target game object.
	/// </summary>
	public enum DisableCondition
	{
		/// <summary>
		/// The target game object will be disabled if the tween's direction is set to "backwards".
		/// </summary>
		DisableAfterReverse = -1,

		/// <summary>
		/// The target game object will not be affected.
		/// </summary>
		DoNotDisable = 0,

		/// <summary>
		/// The target game object will always be disabled once the animation is finished.
		/// </summary>
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Defines the conditions under which the tween should be started.
	/// </summary>
	public enum Trigger
	{
		/// <summary>
		/// Play the tween when the collider is clicked.
		/// </summary>
		OnClick = 0,

		/// <summary>
		/// Play the tween when the mouse hovers over the collider.
		/// </summary>
		OnHover,

		/// <summary>
		/// Play the tween when the mouse presses on the collider.
		/// </summary>
		OnPress,

		/// <summary>
		/// Play the tween when the hover state becomes 'true'.
		/// </summary>
		OnHoverTrue,

		/// <summary>
		/// Play the tween when the hover state becomes 'false'.
		/// </summary>
		OnHoverFalse,

		/// <summary>
		/// Play the tween when the press state becomes 'true'.
		/// </summary>
		OnPressTrue,

		/// <summary>
		/// Play the tween when the press state becomes 'false'.
		/// </summary>
		OnPressFalse,

		/// <summary>
		/// Play the tween when the object's enabled state changes in any way.
		/// </summary>
		OnActivate,

		/// <summary>
		/// Play the tween when the object state becomes 'enabled'.
		/// </summary>
		OnActivateTrue,

		/// <summary>
		/// Play the tween when the object state becomes 'disabled'.
		/// </summary>
		OnActivateFalse,

		/// <summary>
		/// Play the tween when an object is double-clicked.
		/// </summary>
		OnDoubleClick,

		/// <summary>
		/// Play the tween when the object is either selected or deselected.
		/// </summary>
		OnSelect,

		/// <summary>
		/// Play the tween when the object is selected.
		/// </summary>
		OnSelectTrue,

		/// <summary>
		/// Play the tween when the object is deselected.
		/// </summary>
		OnSelectFalse,
	}
}
