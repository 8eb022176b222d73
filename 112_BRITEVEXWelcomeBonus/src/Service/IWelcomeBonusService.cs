/*
 * Contract for the two server calls the welcome-bonus controller needs: checking eligibility and
 * creating the bonus.
 */
using System.Threading.Tasks;

namespace BRITEVEX.WelcomeBonus.Service
{
    public interface IWelcomeBonusService
    {
        Task<bool> IsWelcomeBonusEligible();
        Task CreateWelcomeBonus();
    }
}
