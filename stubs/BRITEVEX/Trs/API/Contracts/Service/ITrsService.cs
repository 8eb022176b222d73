// Stand-in for the rewards program's service contract (BRITEVEX.Trs.API.Contracts.Service.ITrsService): whether it is
// on, initialised and not in maintenance; raised when its reward is initialised or its maintenance changes.
using System;

namespace BRITEVEX.Trs.API.Contracts.Service
{
    public interface ITrsService
    {
        event Action OneRewardInitialized;

        event Action OneRewardMaintenanceStatusChanged;

        bool Enabled { get; }

        bool Initialized { get; }

        bool IsMaintenance { get; }

        /// <summary>Asks for the player's loyalty status again (after a purchase, which may raise it).</summary>
        void UpdateLoyaltyStatus();
    }
}
