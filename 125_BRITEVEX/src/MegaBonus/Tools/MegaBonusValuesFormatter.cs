/*
 * Formats wheel values either through the short coin formatter or as comma-separated numbers,
 * chosen by the MegaBonusShorterValues feature.
 */
using Monosyne.Ext;
using SF.Common.Utils;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.MegaBonus.Tools
{
    public class MegaBonusValuesFormatter : IMegaBonusValuesFormatter
    {
        private const int MinDigitsAfterDecimal = 0;
        private const int MaxDigitsAfterDecimal = 2;

        private readonly bool _isShortEnabled;

        /// <summary>
        /// The flag is read once here, so a running instance keeps its choice.
        /// </summary>
        public MegaBonusValuesFormatter(IFeatureProvider featureProvider)
        {
            _isShortEnabled = featureProvider.IsFeatureIdEnabled(BRITEVEX.Segmentation.API.GameFeatureString.MegaBonusShorterValues);
        }

        public string Format(double value)
        {
            if (_isShortEnabled)
            {
                return ToShort(value);
            }
            else
            {
                return value.ToCommaSeparatedString();
            }
        }

        /// <summary>
        /// Public and usable whatever the flag says; allows zero to two decimal digits.
        /// </summary>
        public string ToShort(double value)
        {
            return CoinsShortFormatter.Format(value, MinDigitsAfterDecimal, MaxDigitsAfterDecimal);
        }
    }
}
