/*
 * Reports whether moves-received notifications are muted and raises the new flag on change.
 */
using System;

namespace BRITEVEX.BoardGame.Sync
{
	public interface IMovesReceivedStateDispatcher
	{
		event Action<bool> MovesReceivedMuted;
		bool IsMuted { get; }
	}
}
