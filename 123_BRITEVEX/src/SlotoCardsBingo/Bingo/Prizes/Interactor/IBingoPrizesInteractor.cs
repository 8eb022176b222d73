/*
 * Exposes the row, special and full prize amounts as doubles.
 */
namespace BRITEVEX.SlotoCardsBingo.Bingo.Prizes.Interactor
{
	public interface IBingoPrizesInteractor
	{
		double RowPrize { get; }
		double SpecialPrize { get; }
		double FullPrize { get; }
	}
}
