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
		v3 = V3,
		VersionTow = V2,
		Default = V3
	}
}
