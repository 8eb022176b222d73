/*
 * Price kinds; Unknown is the zero and default value.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Model.Models
{
    public enum PriceType
    {
        Unknown,
        Special,
        Regular,
    }
}
