/*
 * Builds the free-spin animation chain for a slot with several reel engines. Line wins and scatter
 * wins both first run a shared chain: wild transformation, mega win popup, N-in-row popup and
 * emotions. After that chain, line wins go to the base line animation, and scatter wins get one
 * scatter line action per engine. Spin start first stops anticipation on inactive engines. Slot
 * stop remaps the response's view reels with the changed-icon info and gives each engine a stop
 * action. That stop action looks up positions and stops reels through the engine's own sub-view.
 * All per-engine scatter actions share one synchronizer, so no engine moves past its blink until
 * every engine has finished blinking.
 */
using System;
using BRITEVEX.Machines.Slots.Config;
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.AnimationActions;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Animations;
using BRITEVEX.Machines.Slots.Games.Game361.Slot.Features;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Game361.Slot.Animations
{
    /// <summary>
    /// Free-spin animation builder that adds the game's popup and wild-transformation steps to the
    /// multi-engine base behavior.
    /// </summary>
    internal class RainforestKingFreeSpinAnimationComponent : MultiEngineFreeSpinAnimationComponent
    {
        /// <summary>
        /// Supplies the wild transformation animation that opens every line and scatter chain built
        /// here.
        /// </summary>
        private readonly RainforestKingWildTransformationFeatureComponent _wildTransformationFeatureComponent;
        private readonly RainforestKingNInRowPopupComponent _nInRowPopupComponent;
        private readonly Components.PopupsComponents.LobbyPopups.MegaWinPopupActionBuilderComponent _megaWinPopupComponent;
        private readonly SeparateEmotionsGameActionBuilderComponent _emotionsComponent;

        public RainforestKingFreeSpinAnimationComponent(
            MultiEngineReelConfigComponent configComponent,
            MultiEngineReelEngineComponent reelEngineComponent,
            MultiEngineAnticipatorActivatorComponentBase anticipatorActivatorComponent,
            MultiEngineLineModelComponent lineModelComponent,
            MultiEngineLineRendererComponent lineRendererComponent,
            MultiEngineResponseHolderComponent responseHolder,
            RainforestKingWildTransformationFeatureComponent wildTransformationFeatureComponent,
            RainforestKingNInRowPopupComponent nInRowPopupComponent,
            Components.PopupsComponents.LobbyPopups.MegaWinPopupActionBuilderComponent megaWinPopupComponent,
            SeparateEmotionsGameActionBuilderComponent emotionsComponent)
            : base(configComponent, reelEngineComponent, anticipatorActivatorComponent, lineModelComponent, lineRendererComponent, responseHolder)
        {
            _wildTransformationFeatureComponent = wildTransformationFeatureComponent;
            _nInRowPopupComponent = nInRowPopupComponent;
            _megaWinPopupComponent = megaWinPopupComponent;
            _emotionsComponent = emotionsComponent;
        }

        /// <summary>
        /// Free-spin line wins play the shared popup chain first, and only then the inherited line
        /// animation.
        /// </summary>
        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponseEx response, ISpinConfig spinConfig)
        {
            return new SeriesAction(
                BuildBaseLineActions(response),
                base.BuildFreeSpinLineAction(response, spinConfig));
        }

        /// <summary>
        /// Picks the sound model once for all engines and creates one synchronizer that is handed
        /// to every engine's scatter action. Each scatter action adds a reference when it is
        /// constructed, so with three engines the count starts at 3. An engine that finishes its
        /// blink drops the count to 2 and then waits. All engines continue only when the last one
        /// brings the count to 0.
        /// </summary>
        protected override AbstractIntervalAction CreateScatterAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
        {
            var soundModel = GetCurrentSoundModel();
            var syncAction = new RainforestKingSynchronizerAction();

            return new SeriesAction(
                BuildBaseLineActions(response),
                MultiEngineUtils.CreateAllEnginesParallelAction(ReelEngineComponent.ReelEngines, i =>
                    new RainforestKingScatterLineAction(
                        ReelEngineComponent.ReelEngines[i],
                        ResponseHolder.SubViewReels[i],
                        ResponseHolder.SubWinLines[i],
                        LineModelComponent.LineModels[i],
                        LineRendererComponent.LineRenderObjects[i],
                        ConfigComponent.GameConfigs[i].FreeSpinConfig,
                        "repeated",
                        soundModel.GetWinSound(),
                        soundModel.GetStartSpinSound(),
                        ConfigComponent.SlotsParams[i].ScatterIcons,
                        GameEnvironment.SlotState,
                        syncAction)));
        }

        /// <summary>
        /// Anticipation on inactive engines is stopped before the inherited start-spin animation
        /// runs, so it does not carry over into the new spin.
        /// </summary>
        protected override AbstractIntervalAction CreateStartSpinAnimation(IReelSoundModel soundModel, Func<int, ISpinConfig> spinCfgSelector)
        {
            return new SeriesAction(
                CreateStopAnticipationActions(),
                base.CreateStartSpinAnimation(soundModel, spinCfgSelector));
        }

        /// <summary>
        /// Changed-icon info from the response is applied to the view reels before the reels stop,
        /// so the reels land on the remapped icons. Each engine gets the full mapped grid as its
        /// view reels and, separately, its own extracted sub-view. The regular spin passes only the
        /// sub-view.
        /// </summary>
        protected override AbstractIntervalAction CreateSlotStopAnimation(SpinResponseEx r, IReelSoundModel soundModel, Func<int, ISpinConfig> spinCfgSelector)
        {
            var changedIconsInfos = RainforestKingUtils.GetChangedIconsInfos(r);
            var mappedViewReels = RainforestKingUtils.GetMapedViewReels(r.ViewReels, changedIconsInfos);

            return MultiEngineUtils.CreateAllEnginesParallelAction(ReelEngineComponent.ReelEngines, i =>
                new RainforestKingFreeSpinSlotStopAction(
                    ReelEngineComponent.ReelEngines[i],
                    mappedViewReels,
                    GameEnvironment.SlotEventDispatcher,
                    spinCfgSelector(i),
                    ConfigComponent.GameConfigs[i].AnticipationConfig,
                    GetCurrentSoundModel(),
                    AnticipatorActivatorComponent.AnticipatorActivators[i],
                    ConfigComponent.SlotsParams[i].ScatterIcons,
                    ReelEngineComponent.ExtractSubViewReels(i, mappedViewReels),
                    RainforestKingConstants.StickyScatterIcons[i],
                    RainforestKingConstants.TigerIcons[i]));
        }

        /// <summary>
        /// Fixed order: wild transformation, mega win, N-in-row check, emotions. Each step starts
        /// after the previous one ends because they run in a SeriesAction.
        /// </summary>
        private AbstractIntervalAction BuildBaseLineActions(SpinResponseEx response)
        {
            return new SeriesAction(
                _wildTransformationFeatureComponent.CreateWildTransformationAnimation(response),
                _megaWinPopupComponent.BuildMegaWinAction(),
                _nInRowPopupComponent.CheckNInRowAction(),
                _emotionsComponent.BuildEmotionsAction());
        }

        /// <summary>
        /// Collects a StopAnticipationAction only for engines whose Active flag is false. If every
        /// engine is active, the result is an empty series.
        /// </summary>
        private AbstractIntervalAction CreateStopAnticipationActions()
        {
            var actions = new List<AbstractIntervalAction>();
            var engines = ReelEngineComponent.ReelEngines;
            for (var i = 0; i < engines.Count; ++i)
            {
                if (!engines[i].Active)
                {
                    actions.Add(new Machines.Slots.Components.Actions.StopAnticipationAction(
                        engines[i],
                        AnticipatorActivatorComponent.AnticipatorActivators[i],
                        ConfigComponent.GameConfigs[i].AnticipationConfig));
                }
            }

            return new SeriesAction(actions);
        }

        /// <summary>
        /// Uses the free-spin sound model while the slot state reports free spins, and the regular
        /// one otherwise.
        /// </summary>
        private IReelSoundModel GetCurrentSoundModel()
        {
            return !GameEnvironment.SlotState.IsFreespins ? GetRegularSoundModel() : GameEnvironment.FreeSpinSoundModel;
        }
    }

    /// <summary>
    /// Stop action for free spins. The base receives the full mapped grid, while positions and reel
    /// stops here are taken from this engine's sub-view.
    /// </summary>
    internal class RainforestKingFreeSpinSlotStopAction : RainforestKingSpinSlotStopAction
    {
        /// <summary>
        /// This engine's slice of the mapped view reels, indexed by reel.
        /// </summary>
        private readonly List<List<int>> _subViewReels;

        internal RainforestKingFreeSpinSlotStopAction(
            ReelEngine engine,
            List<List<int>> viewReels,
            ISlotEventDispatcher slotEventDispatcher,
            ISpinConfig spinConfig,
            IAnticipationConfig anticipationConfig,
            IReelSoundModel sounds,
            IReelAnimationActivator anticipatorActivators,
            IEnumerable<int> bonusIcons,
            List<List<int>> subViewReels,
            int stickyBonusIndex,
            int tigerIconIndex)
            : base(engine, viewReels, slotEventDispatcher, spinConfig, anticipationConfig, sounds, anticipatorActivators, bonusIcons, stickyBonusIndex, tigerIconIndex)
        {
            _subViewReels = subViewReels;
        }

        /// <summary>
        /// Icon positions are searched in the sub-view, so they are relative to this engine's reels
        /// rather than to the full grid.
        /// </summary>
        protected override List<Monosyne.Point> GetIconPositions(int reel, IEnumerable<int> icons)
        {
            return GetIconPositionsInternal(_subViewReels, reel, icons);
        }

        /// <summary>
        /// Stops a single reel on its sub-view column, then runs GelReelBlinkAction for that reel
        /// once the stop has finished.
        /// </summary>
        protected override AbstractIntervalAction CreateReelStopAction(int reel, Machines.Slots.Components.Actions.Stop.ReelStopParams parameters)
        {
            return new SeriesAction(
                new Machines.Slots.Components.Actions.Stop.SingleReelStopAction(
                    Engine,
                    reel,
                    _subViewReels[reel],
                    parameters.Delay,
                    parameters.ShowAnticipator,
                    AnticipationConfig,
                    parameters.AddAccelerationFromNextReel,
                    Sounds,
                    AnticipatorActivators),
                GelReelBlinkAction(reel, parameters));
        }
    }
}
