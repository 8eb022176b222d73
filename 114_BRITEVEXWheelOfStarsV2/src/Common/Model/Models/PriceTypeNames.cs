/*
 * These are the exact strings the converter matches against, so changing one changes which inputs
 * convert.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Model.Models
{
    public class PriceTypeNames
    {
        public const string Regular = "REGULAR";
        public const string Special = "SPECIAL";
    }
}
