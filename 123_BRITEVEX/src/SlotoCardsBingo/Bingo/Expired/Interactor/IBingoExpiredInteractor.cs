/*
 * Offers one awaitable call that accepts a new board.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Expired.Interactor
{
	public interface IBingoExpiredInteractor
	{
		Task AcceptNewBoard();
	}
}
