/*
 * Turns an integer count of bonus lines into display text.
 */
namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.Presenter
{
	public interface IBonusLineCountFormatter
	{
		string Format(int value);
	}
}
