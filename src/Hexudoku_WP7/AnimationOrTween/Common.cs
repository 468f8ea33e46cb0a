namespace AnimationOrTween
{
	/// <summary>
	/// How the activation command should be sent when something happens.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Members take implicit values from 0 in declaration order, so inserting one renumbers
		/// every member after it.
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

	/// <summary>
	/// What to do when the 'enable' property is set in the Play Animation, TweenColor & TweenPosition classes.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// DoNothing is 0, so it is the value of any unassigned field of this type.
		/// </summary>
		DoNothing,
		EnableThenPlay,
	}

	/// <summary>
	/// Whether the children will be disabled when the animation is done.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// When animation completes with reverse tween direction.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Do not disable the game object.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// When animation completes with forward tween direction.
		/// </summary>

		DisableAfterForward = 1,
	}

	/// <summary>
	/// Direction of playback to perform.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Animation will be played backwards.
		/// </summary>

		Reverse = -1,

		/// <summary>
		/// Animation will be played forward or backwards, based on the current state.
		/// </summary>

		Toggle = 0,

		/// <summary>
		/// Animation will be played forward.
		/// </summary>

		Forward = 1,
	}
}
