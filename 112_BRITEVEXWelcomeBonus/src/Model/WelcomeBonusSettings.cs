/*
 * Exposes the recorded welcome-bonus amount and whether the balance should be decreased, reading
 * from the shared welcome-bonus state and the gamer settings.
 */
using SF.Common.Utils;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.WelcomeBonus.API.Model;

namespace BRITEVEX.WelcomeBonus.Model
{
    public class WelcomeBonusSettings : IWelcomeBonusSettings
    {
        private readonly IGamerSettings _gamerSettings;    
        private readonly IWelcomeBonusStateProvider _bonusStateProvider;

        public WelcomeBonusSettings(IGamerSettings gamerSettings, IWelcomeBonusStateProvider bonusStateProvider)
        {
            _gamerSettings = gamerSettings;
            _bonusStateProvider = bonusStateProvider;
        }

        /// <summary>
        /// Both conditions must hold. The amount tested is the last one written by
        /// CollectWelcomeBonus, checked against a 0.01 tolerance.
        /// </summary>
        public bool NeedDecreaseBalance 
            => !_gamerSettings.HasSeenWelcomeScreen.Value &&
               !_bonusStateProvider.WelcomeBonus.IsInsignificant(0.01);

        public double GetWelcomeBonusValue() => _bonusStateProvider.WelcomeBonus;
    }
}
