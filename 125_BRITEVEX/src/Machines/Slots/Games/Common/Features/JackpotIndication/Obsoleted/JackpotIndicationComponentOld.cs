/*
 * Initializes jackpot indicator texts from the start-game response and replays an update animation
 * when the total bet changes. Configure supplies the jackpot ids and paired indicator names, and
 * must run before OnInitialize, which reads them. OnInitialize subscribes to TotalBetChanged,
 * builds the model DTO through the overridable data-builder factory, and writes each indicator's
 * text. OnDispose removes the subscription.
 */
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using System;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.Obsoleted
{
    [Obsolete("use JackpotIndicationComponent instead")]
    class JackpotIndicationComponentOld : DataDrivenAnimationComponentBase
    {
        protected readonly IStartGameConfig StartGameConfig;
        private readonly JackpotAnimationBuilder _animation;
        private readonly BetManager _betManager;
        protected int[] JackpotIds;
        private string[] _indicatorsName;

        public JackpotIndicationComponentOld(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            BetManager betManager,
            IStartGameConfig startGameConfig)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
            _animation = new JackpotAnimationBuilder();
            StartGameConfig = startGameConfig;
            _betManager = betManager;
        }

        /// <summary>
        /// Ids and names are paired by index, so both arrays must line up.
        /// </summary>
        public void Configure(int[] jackpotIds, string[] indicatorsName)
        {
            JackpotIds = jackpotIds;
            _indicatorsName = indicatorsName;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _betManager.TotalBetChanged += OnTotalBetChanged;

            var featureDataBuilder = JackpotIndicationDataBuilder();
            // Only the start-game response is supplied; the other three context members are null.
            var featureContext = new FeatureContext(StartGameResponse, null, null, null);
            var featureModelDto = ((JackpotIndicationModelDtoOld) featureDataBuilder.CustomCalculateModelDto(featureContext));

            for (var i = 0; i < JackpotIds.Length; i++)
            {
                var jackpotId = JackpotIds[i];
                var jackpotStatus = featureModelDto.Jackpots[jackpotId];
                // With PrizePool 5000, Multiplier 25 and TotalBet 4, the indicator shows 5100,
                // written with comma separators.
                var indicatorValue = jackpotStatus.PrizePool + jackpotStatus.Multiplier * _betManager.TotalBet;

                global::Monosyne.Ext.Utils.TextHelpers.ChangeText(GameEnvironment.RootScene.BfSearch(_indicatorsName[i]), indicatorValue.ToCommaSeparatedString());
            }
        }

        protected virtual FeatureDataBuilderBase JackpotIndicationDataBuilder()
        {
            return new JackpotIndicationDataBuilderOld(JackpotIds, StartGameConfig);
        }

        protected override void OnDispose()
        {
            _betManager.TotalBetChanged -= OnTotalBetChanged;

            base.OnDispose();
        }

        private void OnTotalBetChanged()
        {
            // Each bet change starts a fresh update animation on the root scene, built from the
            // current feature event DTO.
            GameEnvironment.RootScene.StartAction(_animation.BuildUpdateBetAnimation(FeaturesEventDto));
        }
    }
}
