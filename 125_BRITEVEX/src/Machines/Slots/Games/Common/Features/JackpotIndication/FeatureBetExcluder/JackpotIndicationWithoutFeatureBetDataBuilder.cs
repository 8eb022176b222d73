/*
 * Jackpot indication data builder that scales each jackpot multiplier by MaxLines / (MaxLines +
 * feature-bet lines), so the bet-dependent part of an indicator excludes the extra feature-bet
 * lines.
 */
using System.Linq;
using JsonParser.Extensions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.Obsoleted;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.FeatureBetExcluder
{
    public class JackpotIndicationWithoutFeatureBetDataBuilder : JackpotIndicationDataBuilderOld
    {
        private double _featureLinesMultiplier;

        public JackpotIndicationWithoutFeatureBetDataBuilder(int[] jackpotIds, IStartGameConfig startGameConfig = null)
            : base(jackpotIds, startGameConfig)
        {
        }

        protected override void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
        {
            base.OnInitialize(featureInitializeContext);

            var betManager = featureInitializeContext.BetManager;
            // The feature-bet line count is the first Spins-type value of the FEATURE_BET config
            // trigger, or 0 when none is present.
            var featureLinesCount = featureInitializeContext.StartGameResponse.ConfigTriggers
                .ByTriggerType("FEATURE_BET")
                .GetValues<double>((FeaturesType)(int)CommonConstants.WinType.Spins)
                .FirstOrDefault();

            CalculateFeatureLinesMultiplier(betManager, featureLinesCount);
        }

        protected override double GetMultiplier(SpinResponseEx current, int jackpotId)
        {
            return base.GetMultiplier(current, jackpotId) * _featureLinesMultiplier;
        }

        private void CalculateFeatureLinesMultiplier(BetManager betManager, double featureLinesCount)
        {
            // With MaxLines 20 and 5 feature lines the factor is 20 / 25 = 0.8; with no feature
            // lines it is 1, leaving multipliers unchanged.
            _featureLinesMultiplier = betManager.MaxLines / (betManager.MaxLines + featureLinesCount);
        }
    }
}
