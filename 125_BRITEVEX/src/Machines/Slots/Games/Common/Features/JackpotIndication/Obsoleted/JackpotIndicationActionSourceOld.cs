/*
 * Builds the text animations for jackpot indicators from a JackpotIndicationModelDtoOld.
 * OnInitialize pairs each indicator node name with the jackpot id at the same index and keeps the
 * bet manager. Each named animation set animates every indicator between two prize pools taken
 * from its JackpotStatus. The text at every step also adds multiplier × current total bet, so the
 * bet-dependent part follows bet changes while the pool animates.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using SF.Common.Utils;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using System;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.Obsoleted
{
    [Obsolete("use JackpotIndicationActionSource instead")]
    public class JackpotIndicationActionSourceOld : FeatureActionSourceBase
    {
        private readonly int _jackpotAnimationDuration;
        private readonly int[] _jackpotIds;
        private readonly string[] _indicatorsName;
        private readonly Dictionary<int, AbstractNode> _indicators;
        private BetManager _betManager;

        public JackpotIndicationActionSourceOld(
            int jackpotAnimationDuration,
            int[] jackpotIds,
            string[] indicatorsName)
        {
            _jackpotIds = jackpotIds;
            _indicatorsName = indicatorsName;
            _jackpotAnimationDuration = jackpotAnimationDuration;
            _indicators = new Dictionary<int, AbstractNode>();
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            var scene = featureInitializeContext.RootScene;
            // Names and ids are paired by index, and the loop length follows the names array;
            // jackpot ids past the last name get no indicator.
            for (var i = 0; i < _indicatorsName.Length; i++)
            {
                var id = _jackpotIds[i];
                _indicators[id] = scene.BfSearch(_indicatorsName[i]);
            }

            // Kept for the text actions, which read TotalBet on every value update rather than
            // once.
            _betManager = featureInitializeContext.BetManager;
        }

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets() =>
            new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                { "Anim Set", AnimSetFunc },
                { "Reset Set", AnimResetFunc },
                { "Recovery Set", AnimRestoreFunc },
                { "Update Set", AnimUpdateFunc }
            };

        /// <summary>
        /// A progress text action whose displayed value is the animated value plus a value pulled
        /// from a callback at each update.
        /// </summary>
        private class DependentAnimateTextProgressAction : AnimateTextProgressAction
        {
            private readonly Func<double> _externalSource;

            public DependentAnimateTextProgressAction(
                AbstractNode sceneObject,
                double fromValue,
                double toValue,
                Func<double> externalSource,
                float duration,
                RangeFormatContainer valueFormatter = null,
                bool waitForProgressFinished = true)
                : base(sceneObject, fromValue, toValue, duration, valueFormatter, waitForProgressFinished)
            {
                _externalSource = externalSource;
            }

            /// <summary>
            /// With an animated value of 1100 and a callback returning 50 × 2, the text shows 1200.
            /// </summary>
            protected override void UpdateValue(double value) => base.UpdateValue(value + _externalSource());
        }

        private AbstractIntervalAction UpdateIndicators(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            float duration,
            Func<JackpotStatus, double> from,
            Func<JackpotStatus, double> to)
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            // The view DTO is expected to be the model DTO itself; when it is null the builder
            // stays empty and an empty series is built.
            var modelDto = ((JackpotIndicationModelDtoOld) featureBuilderViewInfo.CurrentFeatureViewDto);

            // Every jackpot id needs both an indicator and a status entry, since both dictionaries
            // are indexed by it here.
            if (modelDto != null)
                foreach (var jackpotId in _jackpotIds)
                    actionBuilder.Add(new DependentAnimateTextProgressAction(
                        _indicators[jackpotId],
                        from(modelDto.Jackpots[jackpotId]),
                        to(modelDto.Jackpots[jackpotId]),
                        () => { return modelDto.Jackpots[jackpotId].Multiplier * _betManager.TotalBet; },
                        duration,
                        null,
                        false));

            return actionBuilder.Build();
        }

        /// <summary>
        /// Animates from the pool before the spin to the pool after it.
        /// </summary>
        private AbstractIntervalAction AnimSetFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext) =>
            UpdateIndicators(featureBuilderViewInfo, _jackpotAnimationDuration, s => s.OldPrizePool, s => s.PrizePool);

        /// <summary>
        /// Animates from the post-spin pool to the final pool from the feature state.
        /// </summary>
        private AbstractIntervalAction AnimResetFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext) =>
            UpdateIndicators(featureBuilderViewInfo, _jackpotAnimationDuration, s => s.PrizePool, s => s.FinalPrizePool);

        /// <summary>
        /// Zero duration with equal endpoints just sets the final pool plus the bet part, so
        /// recovery and update show the final state at once.
        /// </summary>
        private AbstractIntervalAction AnimRestoreFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext) =>
            UpdateIndicators(featureBuilderViewInfo, 0, s => s.FinalPrizePool, s => s.FinalPrizePool);

        private AbstractIntervalAction AnimUpdateFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext) =>
            UpdateIndicators(featureBuilderViewInfo, 0, s => s.FinalPrizePool, s => s.FinalPrizePool);
    }
}
