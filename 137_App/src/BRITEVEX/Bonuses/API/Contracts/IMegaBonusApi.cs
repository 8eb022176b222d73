// Written from the program's callers: the legacy mega bonus server calls (BRITEVEX.Bonuses.API.Contracts), as
// 125/MegaBonus's controller and FakeMegaBonusApi use them: the wheel's values, a spin, a collect.
using System.Threading.Tasks;
using ApiCommunication.Network;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.MegaBonus;

namespace BRITEVEX.Bonuses.API.Contracts
{
    public interface IMegaBonusApi
    {
        Task<ApiResponse<MegaBonusValuesResponse>> GetMegaBonus(BonusTypeId bonusType);

        Task<ApiResponse<SpinMegaBonusResponse>> SpinMegaBonus(BonusTypeId bonusType);

        Task<ApiResponse<CollectMegaBonusResponse>> CollectMegaBonus(bool isPageLiked, long bonusId, BonusTypeId bonusType);
    }
}
