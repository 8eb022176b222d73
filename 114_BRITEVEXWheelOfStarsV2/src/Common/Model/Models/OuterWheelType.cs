/*
 * Outer wheel variants; Default is the zero value.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Model.Models
{
    public enum OuterWheelType
    {
        Default,
        Silver,
        Golden
    }
}
