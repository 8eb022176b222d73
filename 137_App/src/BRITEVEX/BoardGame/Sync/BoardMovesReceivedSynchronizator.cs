using System;

namespace BRITEVEX.BoardGame.Sync
{
	/// <summary>
	/// Holds whether moves-received notices are muted; the setter and the dispatcher are one object.
	/// </summary>
	public class BoardMovesReceivedSynchronizator : IMovesReceivedStateDispatcher, IMovesReceivedStateSetter
	{
		public event Action<bool> MovesReceivedMuted;

		public bool IsMuted { get; private set; }

		public void MuteNotification()
		{
			SetMuted(true);
		}

		public void ResumeNotification()
		{
			SetMuted(false);
		}

		private void SetMuted(bool muted)
		{
			if (IsMuted == muted)
				return;

			IsMuted = muted;
			MovesReceivedMuted?.Invoke(muted);
		}
	}
}
