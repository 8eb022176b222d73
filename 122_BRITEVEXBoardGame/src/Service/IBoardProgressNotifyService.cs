/*
 * Registers a handler for progress messages on one board type and returns an IDisposable.
 */
using System;
using BRITEVEX.BoardGame.API.Enum;
using BRITEVEX.BoardGame.API.Model;

namespace BRITEVEX.BoardGame.Service
{
	public interface IBoardProgressNotifyService
	{
		IDisposable Subscribe(BoardType boardType, Action<BoardProgressMessageModel> handler);
	}
}
