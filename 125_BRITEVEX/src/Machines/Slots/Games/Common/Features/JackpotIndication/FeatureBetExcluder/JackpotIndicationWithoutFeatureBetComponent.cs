/*
 * Jackpot indication component that swaps in a data builder whose Spins-type multipliers are
 * scaled down so the feature bet is excluded from the shown jackpot growth.
 */
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.Obsoleted;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.FeatureBetExcluder
{
    class JackpotIndicationWithoutFeatureBetComponent : JackpotIndicationComponentOld
    {
        private readonly BetManager _betManager;

        public JackpotIndicationWithoutFeatureBetComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            BetManager betManager,
            IStartGameConfig startGameConfig)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, betManager, startGameConfig)
        {
            _betManager = betManager;
        }

        // Already obsoleted in base class
        protected override FeatureDataBuilderBase JackpotIndicationDataBuilder()
        {
            // Unlike the base factory, this builder is initialized here with a context carrying
            // the bet manager and start response, which its OnInitialize reads to compute the line
            // multiplier before the base uses the builder.
            var featureDataBuilder = new JackpotIndicationWithoutFeatureBetDataBuilder(JackpotIds, StartGameConfig);
            var featureInitializeContext = new FeatureInitializeContext(
                startGameResponse: StartGameResponse,
                betManager: _betManager,
                startGameConfig: StartGameConfig);

            featureDataBuilder.Initialize(featureInitializeContext);

            return featureDataBuilder;
        }
    }
}
