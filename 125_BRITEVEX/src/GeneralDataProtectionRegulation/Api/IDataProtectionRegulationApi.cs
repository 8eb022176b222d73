/*
 * Fetches the user's consent status asynchronously as a data transfer object.
 */
using System.Threading.Tasks;
using BRITEVEX.GeneralDataProtectionRegulation.Dto;

namespace BRITEVEX.GeneralDataProtectionRegulation.Api {
    public interface IDataProtectionRegulationApi {
        Task<ConsentStatusDto> GetUserConsentStatus();
    }
}
