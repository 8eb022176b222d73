using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.MysteryGift.API.Model;

namespace BRITEVEX.MysteryGift.API.Service
{
    /// <summary>The mystery gift bonuses waiting for the player, read from the mystery bonus service, played, and its settings.</summary>
    public interface IMysteryGiftBonusService
    {
        Task<List<MysteryGiftBonusModel>> GetAvailableBonuses();

        /// <summary>Plays the bonus the player chose (its position among the available ones): the options it revealed.</summary>
        Task<PlayMysteryBonusResponseModel> PlayMysteryBonus(int chosenIndex);

        Task<MysteryGiftBonusSettingsModel> GetMysteryBonusSettings();
    }
}
