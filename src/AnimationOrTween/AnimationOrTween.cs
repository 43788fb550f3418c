namespace AnimationOrTween
{
	/// <summary>
	/// Animation play direction.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Signed values: Reverse and Forward are negatives of each other, and Toggle is zero.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Common functionality for enabling/disabling stuff, on demand.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	/// <summary>
	/// Common functionality for enabling/disabling stuff, on demand.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Values mirror Direction: -1 disables after a reverse play, 1 after a forward play, and 0
		/// never disables.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Direction toggle triggers work based on some specific input event.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Plain triggers fire on every event of that kind, while the True and False variants fire
		/// only for that state.
		/// </summary>
		OnClick,	// Uses UICamera.onClick event
		OnHover,	// Uses UICamera.onHover event
		OnPress,	// Uses UICamera.onPress event
		OnHoverTrue,	// Mouse is currently hovering
		OnHoverFalse,	// Mouse is currently NOT hovering
		OnPressTrue,	// Mouse is currently pressing
		OnPressFalse,	// Mouse is currently NOT pressing
		OnActivate,		// Uses UICheckbox.onChange event
		OnActivateTrue,	// Checkbox is currently active
		OnActivateFalse,	// Checkbox is currently NOT active
		OnDoubleClick,	// Uses UICamera.onDoubleClick event
		OnSelect,		// Event happens when the camera selects this widget
		OnSelectTrue,	// Currently selected
		OnSelectFalse,	// Is not selected
	}
}
