/*
 * Formats a double coin value as display text.
 */
namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.Presenter
{
	public interface ICoinsFullValueFormatter
	{
		string Format(double value);
	}
}
