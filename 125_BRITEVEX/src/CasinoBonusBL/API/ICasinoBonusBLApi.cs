/*
 * Casino bonus API contract returning DTO models; gameType defaults to null, PlayCasinoBonus sends
 * a guid with a string array, and GetCasinoBonusList returns a string array for a feature id.
 */
namespace BRITEVEX.CasinoBonusBL.API
{
    using System.Threading.Tasks;
    using BRITEVEX.CasinoBonusBL.API.Model;

    public interface ICasinoBonusBLApi
    {
        Task<CasinoBonusBLDtoModel> GetCasinoBonusState(string resourceId);

        Task<CasinoBonusBLFullConfigDtoModel> GetCasinoBonusFullConfig(string gameType = null);

        Task<CasinoBonusBLResultDtoModel> PlayCasinoBonus(string guid, string[] data);

        Task<CasinoBonusBLBonusInfoDtoModel> GetCasinoBonus(string gameGuid);

        Task<string[]> GetCasinoBonusList(string featureId);
    }
}
