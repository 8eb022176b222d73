/*
 * Formats a value as "x" plus its default string form, e.g. 5 gives "x5" and 2.5 gives "x2.5".
 */
using BRITEVEX.TextValueFormatter.Contracts;

namespace BRITEVEX.SlotoBossSocialBonus.GameContainer.AnimationBuilders
{
    public class SlotoBossMultiplierFormatter : IValueFormatter
    {
        public string Format(double value)
        {
            return $"x{value}";
        }
    }
}
