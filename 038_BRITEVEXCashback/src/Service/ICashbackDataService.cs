/*
 * Contract for fetching cashback data and the cashback statuses for a given game id.
 */
using System.Threading.Tasks;
using BRITEVEX.Cashback.API.Model;
using BRITEVEX.Cashback.Model.Dto;

namespace BRITEVEX.Cashback.Service
{
    public interface ICashbackDataService
    {
        Task<CashbackDataDto> GetCashbackData();
        Task<CashbackStatusesModel> GetCashbackStatus(int gameId);
    }
}
