/*
 * Contract for fetching cashback balance data and cashback status, each asynchronously.
 */
using BRITEVEX.Cashback.Model.Dto;
using System.Threading.Tasks;

namespace BRITEVEX.Cashback.API
{
    public interface ICashbackApi
    {
        Task<CashbackDataDto> GetCashbackData();
        Task<CashbackStatusDto> GetCashbackStatus();
    }
}
