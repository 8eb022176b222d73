/*
 * Service over SicBo data, returning models where the API returns DTOs: async state, config, play,
 * list and bonus calls sit beside synchronous getters for current, new and bonus info, plus
 * SyncData. It is disposable.
 */
using BRITEVEX.SicBo.Model;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.SicBo.Service
{
    public interface ISicBoService : IDisposable
    {
        Task<SicBoInfoModel> GetSicBoState(string gameId);
        Task<SicBoConfigModel> GetSicBofFullConfig(string gameType = null);
        Task<SicBoResultModel> PlaySicBo(string guid, string[] data);
        SicBoInfoModel GetNewSicBo();
        SicBoInfoModel GetSicBo();
        SicBoBonusInfoModel GetSicBoBonusInfo();
        Task<string[]> GetSicBoList(string featureId);
        Task<SicBoBonusInfoModel> GetSicBoBonus(string guid);
        void SyncData();
    }
}
