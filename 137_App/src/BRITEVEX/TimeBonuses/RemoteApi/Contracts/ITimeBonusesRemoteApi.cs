// Written from the program's callers: the time bonuses server calls (BRITEVEX.TimeBonuses.RemoteApi.Contracts): a
// bonus kind's settings, and playing (processing) a bonus of that kind, each read as the caller's DTO.
using System.Threading.Tasks;
using BRITEVEX.Bonuses.API.Models;

namespace BRITEVEX.TimeBonuses.RemoteApi.Contracts
{
    public interface ITimeBonusesRemoteApi
    {
        Task<T> GetSettings<T>(BonusTypeId bonusType, long configurationId = -1) where T : class;

        Task<T> ProcessBonus<T>(BonusTypeId bonusType) where T : class;

        Task<T> GetInfo<T>() where T : class;
    }
}
