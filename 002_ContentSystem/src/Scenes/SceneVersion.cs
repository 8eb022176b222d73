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
		FourK,
		GameLayoutProxy,
		Gui,
		Hd = HD,
		Original,
		Production,
		Retina,
		SF150,
		Scene3D,
		Standard,
		Two,
		V1_33,
		V3__2K1,
		Version11,
		Version2 = V2,
		Version4
	}
}
