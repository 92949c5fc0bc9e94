namespace AnimationOrTween
{
	/// <summary>
	/// Play direction factors in how many times 'value' gets added to the current one.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Play the tween in reverse, moving from end to beginning.
		/// </summary>

		Reverse = -1,

		/// <summary>
		/// Play the tween based on the factor of activation.
		/// </summary>

		Toggle = 0,

		/// <summary>
		/// Play the tween forward, moving from beginning to end.
		/// </summary>

		Forward = 1,
	}

	/// <summary>
	/// Primarily used in conjunction with DisableOnFinished, defines when the disable should trigger after 'forward' play.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Disable the tween game object if the backward play is complete.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// DisableOnFinished has no effect for the given tween event.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Disable the tween game object if the 'forward' play is complete.
		/// </summary>

		DisableAfterForward = 1,
	}

	/// <summary>
	/// If EnableOnPlay has been used, defines what should happen when the event is triggered.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Do not enable or disable the game object.
		/// </summary>

		DoNothing = 0,

		/// <summary>
		/// Enable the game object before starting playback.
		/// If a tween that needs to be disabled follows an enable tween, all tweens' disable conditions will be ignored.
		/// </summary>

		EnableThenPlay = 1,

		/// <summary>
		/// Do not check the object's active state before playing the event. Just play it.
		/// </summary>

		IgnoreDisabledState = 2,
	}

	/// <summary>
	/// Event notification trigger.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Play the tween when the collider gets clicked on.
		/// </summary>

		OnClick = 0,

		/// <summary>
		/// Play the tween when the collider gets hovered over.
		/// </summary>

		OnHover = 1,

		/// <summary>
		/// Play the tween when the collider gets pressed.
		/// </summary>

		OnPress = 2,

		/// <summary>
		/// Play tween when the cursor hovers over.
		/// </summary>

		OnHoverTrue = 3,

		/// <summary>
		/// Play tween when the cursor stops hovering.
		/// </summary>

		OnHoverFalse = 4,

		/// <summary>
		/// Play tween when the click/touch event happens.
		/// </summary>

		OnPressTrue = 5,

		/// <summary>
		/// Play tween when the click/touch event ends.
		/// </summary>

		OnPressFalse = 6,

		/// <summary>
		/// Play tween when a UIToggle is checked.
		/// </summary>

		OnActivate = 7,

		/// <summary>
		/// Play the tween when a UIToggle is checked.
		/// </summary>

		OnActivateTrue = 8,

		/// <summary>
		/// Play the tween when a UIToggle is unchecked.
		/// </summary>

		OnActivateFalse = 9,

		/// <summary>
		/// Double-click event trigger for UIButtonPlayAnimation and TweenPosition.
		/// </summary>

		OnDoubleClick = 10,

		/// <summary>
		/// Play tween when a UIButton receives an OnSelect(true) event.
		/// </summary>

		OnSelect = 11,

		/// <summary>
		/// Play tween when a UIButton receives an OnSelect(true) event.
		/// </summary>

		OnSelectTrue = 12,

		/// <summary>
		/// Play tween when a UIButton receives an OnSelect(false) event.
		/// </summary>

		OnSelectFalse = 13,
	}
}
