/*
 * Holds two per-user boolean flags for whether the SlotoBucks onboarding and the payment-page
 * onboarding were shown, each fetched once in the constructor under a fixed key with false passed
 * as its default.
 */
using SF.Common;
using SF.Common.Settings;

namespace BRITEVEX.SlotoBucks.Settings
{
    public class SlotoBucksOnboardingSettings
    {
        public SlotoBucksOnboardingSettings(IUserSettingsProvider provider)
        {
            IsSlotoBucksOnboardingShown = provider.GetProperty("IsSlotoBucksOnboardingShown", false);
            IsSlotoBucksPaymentPageOnboardingShown = provider.GetProperty("IsSlotoBucksPaymentPageOnboardingShown",
                false);
        }

        public SettingProperty<bool> IsSlotoBucksOnboardingShown { get; private set; }
        public SettingProperty<bool> IsSlotoBucksPaymentPageOnboardingShown { get; private set; }
    }
}
