// Stand-in for the loyalty program's service contract (BRITEVEX.Trs.API.Contracts.Service.ILoyaltyService): the
// player's loyalty status, whether the program is in maintenance; raised when it changes.
using System;
using System.Threading.Tasks;
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.Trs.API.Contracts.Service
{
    public interface ILoyaltyService
    {
        event Action Updated;

        bool IsMaintenance { get; }

        LoyaltyStatus SocialStatus { get; }

        /// <summary>The name of the status tier (the status's own name).</summary>
        string GetTierName(int tier);

        /// <summary>Reads the player's loyalty status again (forceUpdate: even if it was read lately).</summary>
        Task Update(bool forceUpdate);
    }
}
