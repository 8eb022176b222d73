/*
 * Resolves the consent status asynchronously to a plain bool.
 */
using System.Threading.Tasks;

namespace BRITEVEX.GeneralDataProtectionRegulation.Service {
    public interface IDataProtectionRegulation {
        Task<bool> GetConsentStatus();
    }
}
