namespace AnimationOrTween
{
	/// <summary>
	/// Animation or tween event trigger.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// The True and False forms fire only on the matching state of hover, press, activate or
		/// select.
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
		OnSelectFalse
	}

	/// <summary>
	/// Direction to animate the animation in.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Signed values, so the sign picks the play direction and zero toggles.
		/// </summary>
		Reverse	= -1,
		Toggle	= 0,
		Forward	= 1,
	}

	/// <summary>
	/// What to do when the target gets disabled.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The sign matches the Direction a finished play must have had before the target is
		/// disabled.
		/// </summary>
		DisableAfterReverse	= -1,
		DoNotDisable		= 0,
		DisableAfterForward	= 1,
	}

	/// <summary>
	/// What to do when the target gets enabled.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Whether enabling the target should also start it playing.
		/// </summary>
		DoNothing		= 0,
		EnableThenPlay	= 1,
	}
}
