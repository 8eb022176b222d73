/*
 * Registers a handler for moves received on one board type and returns an IDisposable for the
 * subscription.
 */
using System;
using BRITEVEX.BoardGame.API.Enum;
using BRITEVEX.BoardGame.API.Model;

namespace BRITEVEX.BoardGame.Service
{
	public interface IBoardMovesReceivedNotifyService
	{
		IDisposable SubscribeForMovesUpdates(BoardType boardType, Action<BoardMovesReceivedModel> handler);
	}
}
