/*
 * Thin service over the welcome-bonus API: creation is passed straight through, and eligibility is
 * read from the API response.
 */
using System.Threading.Tasks;
using BRITEVEX.WelcomeBonus.API.Api;

namespace BRITEVEX.WelcomeBonus.Service
{
    public class WelcomeBonusService : IWelcomeBonusService
    {
        private readonly IWelcomeBonusApi _welcomeBonusApi;

        public WelcomeBonusService(IWelcomeBonusApi welcomeBonusApi)
        {
            _welcomeBonusApi = welcomeBonusApi;
        }

        public Task CreateWelcomeBonus()
        {
            return _welcomeBonusApi.CreateWelcomeBonus();
        }

        public async Task<bool> IsWelcomeBonusEligible()
        {
            var response = await _welcomeBonusApi.IsWelcomeBonusEligible();
            // Eligible only when a response exists, its result is successful and its data equals
            // "true" in any letter case. For example, "True" counts as eligible, while "yes" or a
            // failed result gives false.
            return response != null
                && response.GetResult().IsSuccessful
                && response.GetResult().Data.ToLowerInvariant() == "true";
        }
    }
}
