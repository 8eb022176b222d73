/*
 * Sets up the free-spin animations of the free-fall game. Each transition into or out of a respin,
 * for both free and gift spins, gets an animation built from the response, and the start-spin,
 * stop, scatter and line steps are overridden. The DTO analyzer decides which branch applies:
 * collapsing response, scatter line, free-spin start, or respin finalization. The
 * progressive-states action source builds the pieces. Line animations share one shape: an optional
 * win-line sound, the line blink running alongside switching blink state on, then switching it
 * off.
 */
namespace BRITEVEX.Machines.Slots.Games.Game352.Slot.AnimationComponents
{
    #region using directives

    using System.Collections.Generic;
    using Core.Controllers.Infra.Events;
    using Machines.Networking.Model;
    using Machines.Slots.FreeFallSlot;
    using Machines.Slots.FreeFallSlot.Transitions;
    using Machines.Slots.Games.Common.FreeFallComponents.Animations;
    using Machines.Slots.Games.Common.Vibration;
    using Machines.Slots.Games.Game352.Slot.Actions;
    using Machines.Slots.Games.Game352.Slot.Actions.LineActions;
    using Machines.Slots.Games.Game352.Slot.Events;
    using Machines.Slots.Games.Game352.Slot.PayingPearls;
    using Machines.Slots.Games.Game352.Slot.PayingPearls.Dto;
    // using Machines.Slots.Games.Game352.Slot.PayingPearls.Model; (a namespace the program does not hold; nothing of it is used here)
    // using Machines.Slots.Games.Game352.Slot.PayingPearls.Renderer; (a namespace the program does not hold; nothing of it is used here)
    // using Machines.Slots.Games.Game352.Slot.PayingPearls.Trigger; (a namespace the program does not hold; nothing of it is used here)
    // using Machines.Slots.Games.Game352.Slot.UIComponents; (a namespace the program does not hold; nothing of it is used here)
    using Machines.Slots.Components.Actions.Lines;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using global::ReelsEngine;
    using global::ReelsEngine.BaseGame;
    using global::ReelsEngine.BaseGame.Config;
    using global::ReelsEngine.BaseGame.Serialization;
    using BRITEVEX.AnimationActions;
    
    #endregion

    internal class PearlIslandFreeFallFreeSpinAnimationComponent : FreeFallFreeSpinAnimationComponent
    {
        /// <summary>
        /// Builds the sound, blink-state, stop, explode and progressive-request actions that this
        /// component puts in order.
        /// </summary>
        private readonly PearlIslandProgressiveStatesActionsSourceComponent _actionSource;
        /// <summary>
        /// Answers the questions about each response and game state that choose between the
        /// branches below.
        /// </summary>
        private readonly PearlIslandProgressiveStatesDtoAnalyzer _dtoAnalyzer;

        public PearlIslandFreeFallFreeSpinAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            PearlIslandProgressiveStatesActionsSourceComponent actionSource,
            PearlIslandProgressiveStatesDtoAnalyzer dtoAnalyzer)
            : base(machinesEventAggregator, null)
        {
            _actionSource = actionSource;
            _dtoAnalyzer = dtoAnalyzer;
        }

        protected override void AppendRespinAnimations(FreeFallGameStateMachine<SpinResponseEx> ffsm)
        {
            // Each lambda runs only when the transition supplies its response. Entering a respin
            // uses FreeSpinConfig from free spins and GiftSpinConfig from gift spins.
            ffsm.FreeSpinToRespin.SetLazyAnimation(r => CreateRespinAnimation(r, GameEnvironment.GameConfig.FreeSpinConfig));
            // Leaving a respin plays the explode animation. Only the move back to gift spins uses
            // the free-spin sound model; the other two use the regular one.
            ffsm.RespinToFreeSpin.SetLazyAnimation(r => GetExplodeAnimation(ffsm, r, GetRegularSoundModel()));
            ffsm.RespinToStop.SetLazyAnimation(r => GetExplodeAnimation(ffsm, r, GetRegularSoundModel()));
            ffsm.GiftSpinToRespin.SetLazyAnimation(r => CreateRespinAnimation(r, GameEnvironment.GameConfig.GiftSpinConfig));
            ffsm.RespinToGiftSpin.SetLazyAnimation(r => GetExplodeAnimation(ffsm, r, GameEnvironment.FreeSpinSoundModel));
        }

        protected override AbstractIntervalAction CreateRespinAnimation(SpinResponseEx response, ISpinConfig config)
        {
            // On the response that begins free spins, a zero-length empty action is returned
            // instead of the respin line animation.
            return response.FreeSpins.IsBegin ? new EmptyIntervalAction(0f) : GetRespinAction(response, config);
        }

        /// <summary>
        /// Builds the respin line animation as one series: the win-line sound if the response
        /// collapses, the blink in parallel with blink state on, blink state off, then clearing the
        /// lines. Example: a non-collapsing response gives three steps and a collapsing one gives
        /// four.
        /// </summary>
        private AbstractIntervalAction GetRespinAction(SpinResponseEx response, ISpinConfig config)
        {
            var so = new List<AbstractIntervalAction>();

            if (_dtoAnalyzer.IsResponseCollapsing(response))
            {
                so.Add(_actionSource.GetWinLineSoundAction());
            }
            var lineAction = new PearlIslandFreeFallFreeSpinOneBlinkLineAction(GameEnvironment.ReelEngine,
                response.ViewReels, response.WinLines, GameEnvironment.LineModel, GameEnvironment.LineRenderObject,
                config, GameEnvironment.FreeSpinSoundModel.GetWinSound(), FsSound);

            // The line blink and the blink-state change start together, and the series waits for
            // both before switching the state back off.
            so.Add(new ParallelInterval(lineAction, _actionSource.GetChangeBlinkStateAction(true, true)));
            so.Add(_actionSource.GetChangeBlinkStateAction(false, true));
            // Lines are cleared last, only after the blink state has been switched off.
            so.Add(new ClearLinesAction(GameEnvironment.LineRenderObject));
            return new SeriesAction(so);
        }

        /// <summary>
        /// A scatter-line response gets the free-spin begin blink plus a vibration event. Any other
        /// response falls back to CreateRespinAnimation with FreeSpinConfig, which is empty when
        /// the response begins free spins.
        /// </summary>
        protected override AbstractIntervalAction CreateScatterAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
        {
            AbstractIntervalAction lineAction = null;

            if (_dtoAnalyzer.IsScatterLine(response))
            {
                var so = new List<AbstractIntervalAction>();

                if (_dtoAnalyzer.IsResponseCollapsing(response))
                {
                    so.Add(_actionSource.GetWinLineSoundAction());
                }
                var scatterLineAction = new PearlIslandFreeFallBeginFreeSpinOneBlinkLineAction(GameEnvironment.ReelEngine,
                    response.ViewReels, response.WinLines, GameEnvironment.LineModel, GameEnvironment.LineRenderObject,
                    GameEnvironment.GameConfig.FreeSpinConfig, "repeated",
                    GameEnvironment.FreeSpinSoundModel.GetWinSound(), GameEnvironment.FreeSpinSoundModel.GetStartSpinSound(),
                    Params.ScatterIcons);

                // The scatter line blink, the blink-state change and the VibrationActionEvent
                // dispatch all start at the same moment.
                var changeBlinkAction = new ParallelInterval(
                    scatterLineAction,
                    _actionSource.GetChangeBlinkStateAction(true, true),
                    new DispatchEventAction(GameEnvironment.SlotEventDispatcher,
                        new VibrationActionEvent(5)));

                so.Add(changeBlinkAction);
                so.Add(_actionSource.GetChangeBlinkStateAction(false, true));

                // Unlike GetRespinAction, this series ends once the blink state is off and does
                // not clear the lines.
                lineAction = new SeriesAction(so);
            }
            else
            {
                lineAction = CreateRespinAnimation(response, GameEnvironment.GameConfig.FreeSpinConfig);
            }
            return lineAction;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponseEx response, ISpinConfig spinConfig, IReelSoundModel soundModel)
        {
            // The analyzer's collapsing flag is passed to the action source together with the
            // response, spin config and sound model.
            return _actionSource.GetSlotStopAction(_dtoAnalyzer.IsResponseCollapsing(response), response, spinConfig, soundModel);
        }

        protected override AbstractIntervalAction GetExplodeAnimation(FreeFallGameStateMachine<SpinResponseEx> ffsm,
            SpinResponseEx response, IReelSoundModel soundModel)
        {
            // NeedFinalizeRespin is read when the explode animation is built for a response, not
            // when the transition is registered.
            return _actionSource.GetExplodeAnimation(ffsm, response, soundModel, _dtoAnalyzer.NeedFinalizeRespin());
        }

        protected override AbstractIntervalAction CreateStartSpinAnimation(BaseActionPlanBuilder apb, ISpinConfig spinConfig)
        {
            AbstractIntervalAction startSpinAction = null;

            // When free spins are starting, the progressive request with intent StartFreeSpins
            // runs before the spin start. It gets a new WaitAction, and the spin start waits in
            // the series until the request finishes.
            if (_dtoAnalyzer.IsStartFreeSpins())
            {
                startSpinAction = new SeriesAction(_actionSource.GetProgressiveRequestAction(new WaitAction(), ShowProgressiveIntent.StartFreeSpins),
                    new PearlIslandStartSpinAction(GameEnvironment.ReelEngine,
                        GameEnvironment.AnticipatorActivator, GameEnvironment.GameConfig.AnticipationConfig,
                        GameEnvironment.LineRenderObject, GameEnvironment.FreeSpinSoundModel.GetStartSpinSound(), spinConfig));
            }
            else
            {
                startSpinAction = new PearlIslandStartSpinAction(GameEnvironment.ReelEngine,
                    GameEnvironment.AnticipatorActivator, GameEnvironment.GameConfig.AnticipationConfig,
                    GameEnvironment.LineRenderObject, GameEnvironment.FreeSpinSoundModel.GetStartSpinSound(), spinConfig);
            }

            return startSpinAction;
        }
    }
}
