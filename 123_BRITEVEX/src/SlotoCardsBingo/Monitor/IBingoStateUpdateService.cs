/*
 * Starts and stops bingo state updates. It raises one event when the state updates and another
 * when a bingo is created.
 */
using System;

namespace BRITEVEX.SlotoCardsBingo.Monitor
{
	public interface IBingoStateUpdateService
	{
		void Start();
		void Stop();
		event Action BingoStateUpdated;
		event Action BingoCreated;
	}
}
