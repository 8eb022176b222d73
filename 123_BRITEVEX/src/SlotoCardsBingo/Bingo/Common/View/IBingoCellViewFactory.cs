/*
 * Declares a factory that builds a BingoCellView for a given integer dimension. It returns the
 * concrete class rather than the interface.
 */
namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.View
{
	public interface IBingoCellViewFactory
	{
		BingoCellView CreateBingoCellView(int dimension);
	}
}
