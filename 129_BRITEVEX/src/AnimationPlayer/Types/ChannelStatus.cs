namespace BRITEVEX.AnimationPlayer.Types
{
	public enum ChannelStatus
	{
		/// <summary>
		/// Idle is the default value.
		/// </summary>
		Idle,
		Playing,
		Paused,
		Disposed,
		Running = Playing,
		Started = Playing,
		Pausing = Paused
	}
}
