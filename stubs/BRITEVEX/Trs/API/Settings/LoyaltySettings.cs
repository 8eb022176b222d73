// Stand-in for the loyalty (status) settings (BRITEVEX.Trs.API.Settings.LoyaltySettings): the player's last known
// status, which the mega bonus wheel shows while the status service is in maintenance.
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.Trs.API.Settings
{
    public class LoyaltySettings
    {
        public AppSetting<LoyaltyStatus> OldSocialStatus { get; } = new AppSetting<LoyaltyStatus>();
    }
}
