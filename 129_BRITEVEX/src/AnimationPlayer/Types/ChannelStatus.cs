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
		Pausing = Paused,
		// The names the machines give them: a channel played (still playing), blocked (held) or finished (idle again).
		Played = Playing,
		Blocked = Paused,
		Finished = Idle
	}
}
