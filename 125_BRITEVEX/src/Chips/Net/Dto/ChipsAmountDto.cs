/*
 * Holds a chip amount in a public int field.
 */
namespace BRITEVEX.Chips.Net.Dto
{
    public class ChipsAmountDto
    {
        public int chipsAmount;
    }
}
