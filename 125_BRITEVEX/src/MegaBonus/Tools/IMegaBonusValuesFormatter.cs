/*
 * Turns double values into text, either in full or in short form.
 */
namespace BRITEVEX.MegaBonus.Tools
{
	public interface IMegaBonusValuesFormatter
	{
		string Format(double value);

		string ToShort(double value);
	}
}
