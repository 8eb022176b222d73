/*
 * Bet check for Casino Guard progress; TotalBetChanged carries a bool and SetFeatureBetData takes
 * a multiplier and a minimum bet.
 */
namespace BRITEVEX.CasinoGuard.Service.Interface
{
    using System;

    public interface ICasinoGuardBetService
    {
        event Action<bool> TotalBetChanged;

        bool IsBetAccessibleForProgress();

        void SetFeatureBetData(double featureBetMultiplier, double featureMinBet);
    }
}
