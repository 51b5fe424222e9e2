namespace ChartboostSDK
{
	/// <summary>
	/// A CBLevelType indicates the type of level used in <see cref="CBAnalytics"/>.
	/// </summary>
	public enum CBLevelType
	{
		/// <summary>
		/// Numbering starts at 1. default(CBLevelType) is 0, which matches no member.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA = 2,
		CHARACTER_LEVEL = 3,
		OTHER_SEQUENTIAL = 4,
		OTHER_NONSEQUENTIAL = 5
	};

	/// <summary>
	/// CBStatusBarBehavior defines the CBInterstitial and CBMoreApps activity
	/// fullscreen level behavior.
	/// </summary>
	public enum CBStatusBarBehavior
	{
		/// <summary>
		/// Assert fullscreen mode while displayed.
		/// </summary>
		Ignore = 0x0,
		/// <summary>
		/// Fullscreen accounts for software navigation buttons.
		/// </summary>
		RespectButtons = 0x1,
		/// <summary>
		/// Fullscreen accounts for software navigation buttons as well as
		/// the system status bar.
		/// </summary>
		Respect = 0x2
	}

	// ****************************************************************
	public enum CBClickError
	{
	    /// <summary>
	    /// The values that follow count on from 0: UriUnrecognized is 1, AgeGateFailure is 2 and
	    /// Internal is 3. Reordering changes them.
	    /// </summary>
	    UriInvalid = 0,
	    UriUnrecognized,
	    AgeGateFailure,
		Internal

	};

} // end namespace
