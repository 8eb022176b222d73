/*
 * Supplies the parameters that describe the current bingo error.
 */
using BRITEVEX.SlotoCardsBingo.ErrorHandling.Model;

namespace BRITEVEX.SlotoCardsBingo.ErrorHandling.Interactor
{
	public interface IBingoErrorInteractor
	{
        BingoErrorParameters GetErrorParameters();
    }
}
