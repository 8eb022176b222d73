/*
 * Extends the shared board service contract with an event for snake user state updates, a way to
 * reset the short info and access to the cached map storage.
 */
using System;
using BRITEVEX.BoardGame.API;
using BRITEVEX.BoardGame.API.Model;

namespace BRITEVEX.Snakes.API
{
	public interface ISnakesService : IBoardService
	{
		event Action<BoardUserStateModel> SnakeUserStateUpdated;
		
		void ResetShortInfoModel();
		
		BoardStorage GetBoardCachedMapModel();
	}
}
