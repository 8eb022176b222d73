/*
 * Holds an additional chip count in a public int field.
 */
namespace BRITEVEX.Chips.Net.Dto
{
    public class AdditionalChipsDto
    {
        public int additionalChips;
    }
}
