/*
 * Builds the regular and auto-spin animations for the same multi-engine slot and defines the line,
 * scatter, sound-blink and synchronizer actions used by both spin modes. Regular line wins run the
 * popup chain, dispatch an end-popup event and wait on the HMB tooltip controller. Then every
 * engine plays a line action that blinks all lines once. Slot stop remaps view reels with the
 * changed-icon info and gives each engine only its sub-view. Each scatter line action registers
 * with a shared counter when constructed, releases it after its blink, and then waits until no
 * engine still holds a reference.
 */
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Components.Actions.Lines;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Animations;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Games.Game361.Slot.Features;
using BRITEVEX.ReelsEngine;
using ReelsEngine;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.GameNRE.Model;
using ReelsEngine.Lines;

namespace BRITEVEX.Machines.Slots.Games.Game361.Slot.Animations
{
    /// <summary>
    /// Regular and auto-spin animation builder. Its shared pre-line chain is longer than the
    /// free-spin one because it also signals the end of popups and waits on the tooltip controller.
    /// </summary>
    internal class RainforestKingRegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
        private readonly RainforestKingWildTransformationFeatureComponent _wildTransformationFeatureComponent;
        private readonly RainforestKingNInRowPopupComponent _nInRowPopupComponent;
        private readonly MegaWinPopupActionBuilderComponent _megaWinPopupComponent;
        private readonly SeparateEmotionsGameActionBuilderComponent _emotionsComponent;
        /// <summary>
        /// Provides the action that waits for the HMB tooltip to hide; it is the last step of the
        /// pre-line chain.
        /// </summary>
        private readonly RainforestKingHmbChainPriorityController _hmbChainPriorityController;

        public RainforestKingRegularSpinAnimationComponent(
            MultiEngineReelConfigComponent configComponent,
            MultiEngineReelEngineComponent reelEngineComponent,
            MultiEngineAnticipatorActivatorComponentBase anticipatorActivatorComponent,
            MultiEngineLineModelComponent lineModelComponent,
            MultiEngineLineRendererComponent lineRendererComponent,
            MultiEngineResponseHolderComponent responseHolder,
            RainforestKingWildTransformationFeatureComponent wildTransformationFeatureComponent,
            RainforestKingNInRowPopupComponent nInRowPopupComponent,
            MegaWinPopupActionBuilderComponent megaWinPopupComponent,
            SeparateEmotionsGameActionBuilderComponent emotionsComponent,
            RainforestKingHmbChainPriorityController hmbChainPriorityController)
            : base(configComponent, reelEngineComponent, anticipatorActivatorComponent, lineModelComponent, lineRendererComponent, responseHolder)
        {
            _wildTransformationFeatureComponent = wildTransformationFeatureComponent;
            _nInRowPopupComponent = nInRowPopupComponent;
            _megaWinPopupComponent = megaWinPopupComponent;
            _emotionsComponent = emotionsComponent;
            _hmbChainPriorityController = hmbChainPriorityController;
        }

        /// <summary>
        /// Runs the pre-line chain and then plays one regular line action per engine in parallel.
        /// Each action uses the regular or autospin config for the current slot state and that
        /// engine's wild icons.
        /// </summary>
        protected override AbstractIntervalAction CreateLineAnimation(BaseActionPlanBuilder apb, SpinResponseEx response,
            System.Func<IReelSoundModel> soundModelFactory)
        {
            return new SeriesAction(
                BuildBaseLineActions(response),
                MultiEngineUtils.CreateAllEnginesParallelAction(ReelEngineComponent.ReelEngines, i =>
                    new RainforestKingRegularSpinLineAction(
                        ReelEngineComponent.ReelEngines[i],
                        ResponseHolder.SubViewReels[i],
                        ResponseHolder.SubWinLines[i],
                        LineModelComponent.LineModels[i],
                        LineRendererComponent.LineRenderObjects[i],
                        MultiEngineUtils.GetRegularOrAutospinSpinConfig(GameEnvironment.SlotState, ConfigComponent.GameConfigs[i]),
                        "repeated",
                        ConfigComponent.SlotsParams[i].WildIcons,
                        GetRegularSoundModel().GetWinSound())));
        }

        /// <summary>
        /// Auto-spin line wins keep the inherited animation but run the same pre-line chain before
        /// it.
        /// </summary>
        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(BaseActionPlanBuilder apb, SpinResponseEx response,
            System.Func<IReelSoundModel> soundModelFactory)
        {
            return new SeriesAction(
                BuildBaseLineActions(response),
                base.CreateAutoSpinsLineAnimation(apb, response, soundModelFactory));
        }

        /// <summary>
        /// Remaps the view reels with the changed-icon info, then passes each engine only its
        /// extracted sub-view. The sticky scatter and tiger icon values are looked up by engine
        /// index.
        /// </summary>
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponseEx r)
        {
            var changedIconsInfos = RainforestKingUtils.GetChangedIconsInfos(r);
            var mappedViewReels = RainforestKingUtils.GetMapedViewReels(r.ViewReels, changedIconsInfos);

            return MultiEngineUtils.CreateAllEnginesParallelAction(ReelEngineComponent.ReelEngines, i =>
                new RainforestKingSpinSlotStopAction(
                    ReelEngineComponent.ReelEngines[i],
                    ReelEngineComponent.ExtractSubViewReels(i, mappedViewReels),
                    GameEnvironment.SlotEventDispatcher,
                    MultiEngineUtils.GetRegularOrAutospinSpinConfig(GameEnvironment.SlotState, ConfigComponent.GameConfigs[i]),
                    ConfigComponent.GameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    AnticipatorActivatorComponent.AnticipatorActivators[i],
                    ConfigComponent.SlotsParams[i].ScatterIcons,
                    RainforestKingConstants.StickyScatterIcons[i],
                    RainforestKingConstants.TigerIcons[i]));
        }

        /// <summary>
        /// The end-popup event is dispatched only after all popups and emotions have finished. The
        /// wait for the tooltip to hide comes after that, so line animation cannot start while the
        /// tooltip is still shown.
        /// </summary>
        private AbstractIntervalAction BuildBaseLineActions(SpinResponseEx response)
        {
            return new SeriesAction(
                _wildTransformationFeatureComponent.CreateWildTransformationAnimation(response),
                _megaWinPopupComponent.BuildMegaWinAction(),
                _nInRowPopupComponent.CheckNInRowAction(),
                _emotionsComponent.BuildEmotionsAction(),
                NotifyEndPopupShown(),
                _hmbChainPriorityController.GetWaitHideHmbToolTipAction());
        }

        private DispatchEventAction NotifyEndPopupShown()
        {
            return new DispatchEventAction(GameEnvironment.SlotEventDispatcher, EndSpinCustomPopupCompleteEvent.Default, true);
        }
    }

    /// <summary>
    /// Regular line action whose all-lines blink plays once instead of repeating.
    /// </summary>
    internal class RainforestKingRegularSpinLineAction : RegularSpinLineAction
    {
        public RainforestKingRegularSpinLineAction(
            ReelEngine engine,
            List<List<int>> viewReels,
            IEnumerable<Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            List<int> wildIcons,
            Monosyne.Scene.V3.SoundPlayerNode sound)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIcons, sound)
        {
        }

        /// <summary>
        /// Ignores isRepeating and always builds a single blink of the coloring lines.
        /// </summary>
        protected override AbstractIntervalAction AllLineBlinkAction(bool isRepeating = true)
        {
            return new AllLinesOneBlinkAction(Engine, GetColoringLines(), LineRenderer, Config);
        }
    }

    /// <summary>
    /// Scatter line action that joins a barrier shared with the scatter actions on the other
    /// engines.
    /// </summary>
    internal class RainforestKingScatterLineAction : ScatterLineAction
    {
        private readonly Components.Infra.SlotStateProvider _slotState;
        private readonly RainforestKingSynchronizerAction _synchronizerAction;
        public RainforestKingScatterLineAction(
            ReelEngine engine,
            List<List<int>> viewReels,
            IEnumerable<Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            SoundPlayerNode winLinesSound,
            SoundPlayerNode spinSound,
            IEnumerable<int> scatterIcons,
            Components.Infra.SlotStateProvider slotState,
            RainforestKingSynchronizerAction synchronizerAction)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winLinesSound, spinSound, scatterIcons)
        {
            _slotState = slotState;
            _synchronizerAction = synchronizerAction;
            // Registering in the constructor makes the count include this engine before any
            // engine's blink can finish. This holds as long as every engine's action is
            // constructed before the chain runs.
            _synchronizerAction.AddRef();
        }

        /// <summary>
        /// During free spins the inherited blink is kept; otherwise all lines blink once. After
        /// either blink, this engine releases its reference and then waits on the shared
        /// synchronizer.
        /// </summary>
        protected override AbstractIntervalAction AllLinesBlinkAction()
        {
            var baseAction = _slotState.IsFreespins
                ? base.AllLinesBlinkAction()
                : new AllLinesOneBlinkAction(Engine, GetColoringLines(), LineRenderer, Config);

            return new SeriesAction(
                baseAction,
                new FuncIntervalAction(_synchronizerAction.RemoveRef),
                _synchronizerAction);
        }

        /// <summary>
        /// Each single-line blink becomes the variant that can play the scatter sound.
        /// </summary>
        protected override AbstractIntervalAction CreateSingleLineSoundBlinkAction(AnimationLinesDataItem animationItem)
        {
            return new RainforestKingSingleLineSoundBlinkAction(
                Engine,
                WinLines,
                LineModel,
                LineRenderer,
                Config,
                Animation,
                animationItem);
        }
    }

    /// <summary>
    /// Single-line blink that plays the scatter icon sound around the blink when the line has
    /// icons.
    /// </summary>
    internal class RainforestKingSingleLineSoundBlinkAction : SingleLineBlinkAction
    {
        private readonly SoundPlayerNode _sound;
        
        public RainforestKingSingleLineSoundBlinkAction(
            ReelEngine engine,
            IEnumerable<Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            AnimationLinesDataItem animationData,
            string singleAnimName = null)
            : base(engine, winLines, lineModel, lineRenderer, config, animation, animationData, singleAnimName)
        {
            // The sound is taken from the engine's icon model for the SCATTER icon, whatever icons
            // the line holds.
            _sound = engine.IconModel.GetIconSound((int) Icon.SCATTER);
        }

        private AbstractIntervalAction CreateWithSound()
        {
            return new Monosyne.Actions.Interval.SequenceInterval(
                new PlaySoundAction(_sound), Create(), new StopSoundAction(_sound));
        }

        /// <summary>
        /// An empty icons batch gets the plain blink with no sound. Otherwise the sound starts, the
        /// blink runs, and the sound is stopped after it.
        /// </summary>
        protected override AbstractIntervalAction Build()
        {
            if (AnimationData.IconsBatch.Count > 0)
            {
                return CreateWithSound();
            }

            return Create();
        }
    }

    /// <summary>
    /// Reference-counted barrier action. Update returns true only when no references remain, which
    /// is what the scatter line actions wait on.
    /// </summary>
    internal class RainforestKingSynchronizerAction : AbstractIntervalAction
    {
        /// <summary>
        /// Unsigned counter of engines that have not yet finished their blink.
        /// </summary>
        private ulong _references;

        public void AddRef()
        {
            _references++;
        }
        
        /// <summary>
        /// The zero check stops an extra RemoveRef from wrapping the unsigned count around to its
        /// maximum value, which would stall the barrier indefinitely.
        /// </summary>
        public void RemoveRef()
        {
            if (_references > 0)
            {
                _references--;
            }
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            return _references == 0;
        }
    }
}
