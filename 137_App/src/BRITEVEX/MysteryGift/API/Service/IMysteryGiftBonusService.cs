using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.MysteryGift.API.Model;

namespace BRITEVEX.MysteryGift.API.Service
{
    /// <summary>The mystery gift bonuses waiting for the player, read from the mystery bonus service.</summary>
    public interface IMysteryGiftBonusService
    {
        Task<List<MysteryGiftBonusModel>> GetAvailableBonuses();
    }
}
