/*
 * Asynchronously returns the unmanaged bingo cards as a sequence of ints.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsBingo.Monitor
{
	public interface IBingoCardsProvider
	{
		Task<IEnumerable<int>> GetUnmanagedBingoCards();
	}
}
