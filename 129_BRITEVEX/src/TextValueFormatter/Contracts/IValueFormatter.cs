/*
 * Turns a double into display text through one Format method.
 */
namespace BRITEVEX.TextValueFormatter.Contracts
{
	public interface IValueFormatter
	{
		string Format(double value);
	}
}
