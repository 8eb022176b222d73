namespace ContentSystem.Scenes
{
	/// <summary>
	/// Scene format; the UI factory defaults to V3.
	/// </summary>
	public enum SceneVersion
	{
		V2,
		V3,
		Undefined,
		V1,
		HD,
		Small,
		v3 = V3,
		VersionTow = V2,
		UiV2,
		Version3 = V3,
		PlatformV3,
		V140,
		V3EngineScene,
		CurrentUnlocalized,
		Latest,
		Mobile,
		Common,
		Epsilon,
		New,
		Version1 = V1,
		Scene2 = V2,
		Default = V3,
		SD = Small,
		Scene1,
		Version_3_0 = V3,
		Ps,
		Size640x960,
		Scenes,
		First,
		ExtraLarge,
		MatchSources,
		SLOTOCARDS_PERSONAL,
		ScreenWide,
		ShortAspectRatioMirrored,
		Ver2 = V2,
		Version30 = V3,
		Version_0_1,
		v83,
		V_1 = V1,
		Version2 = V2,
		Version_1 = V1,
		v16_10_a,
		N001,
		Design
	}
}
