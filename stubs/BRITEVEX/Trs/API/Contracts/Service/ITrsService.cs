// Stand-in for the rewards program's service contract (BRITEVEX.Trs.API.Contracts.Service.ITrsService): whether it is
// on, initialised and not in maintenance; raised when its reward is initialised or its maintenance changes.
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Trs.API.Contracts.Service
{
    public interface ITrsService
    {
        event Action OneRewardInitialized;

        event Action OneRewardMaintenanceStatusChanged;

        bool Enabled { get; }

        bool Initialized { get; }

        bool IsMaintenance { get; }

        /// <summary>The mega bonus's extra by status (a ratio of the wheel's win), as the program's data gives it.</summary>
        System.Collections.Generic.Dictionary<BRITEVEX.Trs.API.Model.Loyalty.LoyaltyStatus, double> MegaBonusTrsPercents { get; }

        /// <summary>Asks for the player's loyalty status again (after a purchase, which may raise it).</summary>
        void UpdateLoyaltyStatus();

        /// <summary>Reads the player's OneReward data again (the level-up status points among it).</summary>
        Task RetrieveOneRewardData();
    }
}
