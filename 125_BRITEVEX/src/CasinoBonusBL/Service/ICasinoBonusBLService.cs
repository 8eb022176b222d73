/*
 * Casino bonus service contract with the API's call names but model return types, plus synchronous
 * getters and SyncData; it is IDisposable, so its owner must dispose it.
 */
namespace BRITEVEX.CasinoBonusBL.Service
{
    using System;
    using System.Threading.Tasks;
    using BRITEVEX.CasinoBonusBL.Model.API;

    public interface ICasinoBonusBLService : IDisposable
    {
        Task<CasinoBonusBLInfoModel> GetCasinoBonusState(string gameId);

        Task<CasinoBonusBLConfigModel> GetCasinoBonusFullConfig(string gameType = null);

        Task<CasinoBonusBLResultModel> PlayCasinoBonus(string guid, string[] data);

        /// <summary>
        /// GetNewCasinoBonus and GetCasinoBonus are synchronous and take no argument, unlike the
        /// awaited GetCasinoBonus overload taking a guid.
        /// </summary>
        CasinoBonusBLInfoModel GetNewCasinoBonus();

        CasinoBonusBLInfoModel GetCasinoBonus();

        CasinoBonusBLBonusInfoModel GetCasinoBonusInfo();

        Task<string[]> GetCasinoBonusList(string featureId);

        Task<CasinoBonusBLBonusInfoModel> GetCasinoBonus(string guid);

        void SyncData();
    }
}
