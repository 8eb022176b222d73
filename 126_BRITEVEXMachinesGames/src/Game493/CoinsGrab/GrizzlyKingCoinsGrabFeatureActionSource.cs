/*
 * Turns the coin-grab feature into animation actions for this game. It extends the base
 * delayed-personal-jackpot action source. An extra "Update Set" entry is registered in the
 * animation set table, and every respin indicator completion is reported as completed. The delayed
 * jackpot amount is passed through unchanged. Sticky icons are placed onto their reel positions on
 * the finish scene, one of three lightning flashes is chosen per icon position, and the end popup
 * receives the rounded total win and the super-coin-grab flag from the view dto.
 */
namespace BRITEVEX.Machines.Games.Game493.CoinsGrab
{
    // using Actions.Builders; (a namespace the program does not hold; nothing of it is used here)
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Slots.Components.Actions;
    using Slots.Components.Actions.SceneExtentionActions;
    using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
    using Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.DelayPersonalJackpots;
    using Slots.Games.Common.Features.Dto.Icons;
    using Slots.Games.Common.Features.FeatureEvent;
    using Slots.Games.Common.ShowPopupComponent;
    using BRITEVEX.TextValueFormatter.Contracts;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using AnimationActions.StateMachine;
    using Monosyne.Scene.V3;
    using Slots.Games.Common.Actions;
    using Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
    // using Slots.Games.Common.SlotBaseGame.PositionOnReels; (a namespace the program does not hold; nothing of it is used here)
    using Popups;

    using Math = System.Math;

    internal class GrizzlyKingCoinsGrabFeatureActionSource : DelayPersonalJackpotsCoinsGrabActionSource
    {
        public GrizzlyKingCoinsGrabFeatureActionSource(IValueFormatter formatter, bool isJackpotDelayed = false) : base(formatter, isJackpotDelayed)
        {
        }

        /// <summary>
        /// The base table is extended, not replaced; Dictionary.Add throws ArgumentException if the
        /// base already holds an "Update Set" key.
        /// </summary>
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            var result = base.FillAnimationSets();

            result.Add("Update Set", UpdateCounterAnimationFunc);

            return result;
        }

        /// <summary>
        /// Calls base.RespinIndicatorComplete directly, which skips the override below, so this
        /// path runs with the default wasCompleted of false.
        /// </summary>
        private AbstractIntervalAction UpdateCounterAnimationFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            return base.RespinIndicatorComplete();
        }

        /// <summary>
        /// Every call that reaches this override, whatever argument it passes, ends up in the base
        /// method with wasCompleted set to true.
        /// </summary>
        protected override AbstractIntervalAction RespinIndicatorComplete(bool wasCompleted = false)
        {
            return base.RespinIndicatorComplete(true);
        }

        /// <summary>
        /// Returns the amount exactly as received; for example, 250 stays 250.
        /// </summary>
        protected override double GetDelayedJackpotWinAmount(double delayedJackpotWinAmount)
        {
            return delayedJackpotWinAmount;
        }

        /// <summary>
        /// Builds one series: show the finish scene, then run every icon's reset-and-place step in
        /// parallel, then switch all collected icon nodes to "static". Each entry in AnimationIcons
        /// must have its Position as a key in PositionWins, because the indexer below throws on a
        /// missing key.
        /// </summary>
        protected override AbstractIntervalAction StickyIconsAnimation(
            IActionFeatureContext actionFeatureContext,
            CoinsGrabFeatureDto dto,
            ControlNode finishScene)
        {
            var renderList = new List<ControlNode>(dto.AnimationIcons.Count);
            var parallelActionBuilder = ParallelActionBuilder.CreateActionBuilder(dto.AnimationIcons.Count);

            for (var i = 0; i < dto.AnimationIcons.Count; i++)
            {
                var reelIndex = dto.AnimationIcons[i].ReelIndex;
                var lineIndex = dto.AnimationIcons[i].LineIndex;
                // stickyIcon is declared inside the loop body, so each lambda below captures its
                // own node rather than the last one found.
                var stickyIcon = finishScene.FindById<ControlNode>(GetNameByPosition(dto.AnimationIcons[i], dto.PositionWins[dto.AnimationIcons[i].Position]));
                renderList.Add(stickyIcon);
                
                // The icon is first returned to its "default" state and then moved to its reel and
                // line. GameFieldIndex is read when the action is constructed, not later inside a
                // lambda, so the shared loop counter is not captured.
                parallelActionBuilder.Add(
                    new SeriesAction(new AbstractIntervalAction[]
                    {
                        new ChangeStateAction("default", () => stickyIcon.StateMachine),
                        new ChangePositionOnReelAction(
                            actionFeatureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto(dto.AnimationIcons[i].GameFieldIndex),
                            reelIndex,
                            lineIndex,
                            () => stickyIcon)
                    }));
            }

            // renderList holds the nodes in AnimationIcons order, so the final "static" switch
            // covers exactly the icons placed above.
            return new SeriesAction(new AbstractIntervalAction[]
            {
                new ChangeStateAction("show", () => finishScene.StateMachine),
                parallelActionBuilder.Build(),
                new ChangeAllItemToStateAction(renderList.ToArray(), ParallelActionBuilder.CreateActionBuilder(), "static")
            });
        }

        /// <summary>
        /// All three lightning render nodes are looked up on each call, but only one is animated.
        /// Each branch first resets the chosen render to "default" and then plays "show" before
        /// returning it to "default".
        /// </summary>
        protected override SeriesActionBuilder GetFlashBuilder(ContainerNode finishScene,
            ReelLinePositionIconInfo dtoAnimationIcon)
        {
            var renderLightninLong = finishScene.BfSearch("lighting_anim_big").BfSearch<ControlNode>("render");
            var renderLightningMedium = finishScene.BfSearch("lighting_anim_mid").BfSearch<ControlNode>("render");
            var renderLightningShort = finishScene.BfSearch("lighting_anim").BfSearch<ControlNode>("render");

            var seriesActionBuilder = SeriesActionBuilder.CreateActionBuilder();

            // The long set is checked before the medium set, so a position listed in both gets the
            // long flash. Any position in neither set gets the short one.
            if (GrizzlyKingConstants.LongLightningAnimationPositions.Contains(dtoAnimationIcon.Position))
            {
                seriesActionBuilder.Add(new ChangeStateAction("default", () => renderLightninLong.StateMachine));
                seriesActionBuilder.Add(new WaitAndChangeStateAction("show", "default", renderLightninLong));
            }
            else if (GrizzlyKingConstants.MediumLightningAnimationPositions.Contains(dtoAnimationIcon.Position))
            {
                seriesActionBuilder.Add(new ChangeStateAction("default", () => renderLightningMedium.StateMachine));
                seriesActionBuilder.Add(new WaitAndChangeStateAction("show", "default", renderLightningMedium));
            }
            else
            {
                seriesActionBuilder.Add(new ChangeStateAction("default", () => renderLightningShort.StateMachine));
                seriesActionBuilder.Add(new WaitAndChangeStateAction("show", "default", renderLightningShort));
            }

            return (SeriesActionBuilder)seriesActionBuilder;
        }

        protected override AbstractIntervalAction ShowEndPopupAction(double totalWinAmount,
            IFeatureBuilderViewInfo featureBuilderViewInfo, Slots.Games.Common.Features.Dto.IFeatureModelDto dto = null)
        {
            // The flag comes from the current feature view dto, which must be a
            // GrizzlyKingDelayPersonalJackpotsCoinsGrabFeatureDto or the cast throws.
            var delayPersonalJackpotsCoinsGrabFeatureDto = (GrizzlyKingDelayPersonalJackpotsCoinsGrabFeatureDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            // Math.Round uses banker's rounding by default, so 12.5 becomes 12 and 13.5 becomes 14
            // before the popup receives the total.
            return new ShowPopupAction("ShowWinCoinGrabPopupEvent", SlotEventDispatcher,
                new GrizzlyKingCoinGrabWinPopupEventInfo(Math.Round(totalWinAmount), delayPersonalJackpotsCoinsGrabFeatureDto.IsSuperCoinGrab));
        }
    }
}
