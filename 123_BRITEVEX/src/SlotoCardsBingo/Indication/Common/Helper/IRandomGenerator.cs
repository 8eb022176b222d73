/*
 * Produces a random float for a given maximum value.
 */
namespace BRITEVEX.SlotoCardsBingo.Indication.Common.Helper
{
	public interface IRandomGenerator
	{
        float Generate(float maxValue);
    }
}
