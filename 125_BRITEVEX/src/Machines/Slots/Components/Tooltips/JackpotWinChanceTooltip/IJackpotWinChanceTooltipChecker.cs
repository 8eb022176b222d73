/*
 * Tells whether the jackpot win chance feature has been initialized.
 */
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components.Tooltips.JackpotWinChanceTooltip
{
    public interface IJackpotWinChanceTooltipChecker
    {
        bool IsFeatureInitialized();
    }
}
