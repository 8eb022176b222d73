/*
 * Holds the last collected welcome-bonus amount, starting at 0; one instance acts as both provider
 * and mutator, and each update replaces the previous value.
 */
using BRITEVEX.Contracts.Session;
using BRITEVEX.WelcomeBonus.API.Model;

namespace BRITEVEX.WelcomeBonus.Model
{
    public class WelcomeBonusState : IWelcomeBonusStateProvider, IWelcomeBonusStateMutator
    {
        private double _welcomeBonus = 0;

        public double WelcomeBonus => _welcomeBonus;

        public void UpdateState(double welcomeBonus)
        {
            _welcomeBonus = welcomeBonus;
        }
    }
}
