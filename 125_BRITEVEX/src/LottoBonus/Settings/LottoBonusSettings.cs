/*
 * Copies the inner circle availability flag once, at construction, so later changes to the
 * injected settings are not seen.
 */
using BRITEVEX.StaticAssetsLoadingSettings;

namespace BRITEVEX.LottoBonus.Settings
{
    public class LottoBonusSettings
    {
        public readonly bool IsInnerCircleIndicationActive;

        public LottoBonusSettings(IInnerCircleAvailableSettings innerCircleAvailableSettings)
        {
            IsInnerCircleIndicationActive = innerCircleAvailableSettings.IsAvailable;
        }
    }
}
