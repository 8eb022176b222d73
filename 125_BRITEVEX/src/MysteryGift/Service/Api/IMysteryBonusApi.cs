/*
 * Asynchronous calls for mystery bonuses: list the available bonuses, read the bonus settings, and
 * play a bonus by passing the chosen int index.
 */
using BRITEVEX.MysteryGift.API.Service.Dto;
using BRITEVEX.MysteryGift.Service.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BRITEVEX.MysteryGift.Service.Api
{
    public interface IMysteryBonusApi
    {
        Task<List<MysteryBonusDto>> GetAvailableBonuses();

        Task<PlayMysteryBonusResponseDto> PlayMysteryBonus(int chosenIndex);

        Task<MysteryGiftBonusSettingsDto> GetMysteryBonusSettings();
    }
}
