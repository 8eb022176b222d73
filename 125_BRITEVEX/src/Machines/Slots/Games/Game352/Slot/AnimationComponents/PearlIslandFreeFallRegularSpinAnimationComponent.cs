/*
 * Sets up the regular-spin animations of the free-fall game, using the same two collaborators as
 * the free-spin component. Entering a respin plays the line animation, leaving it plays the action
 * source's explode animation, and the regular-spin-to-idle transition has its action cleared. Line
 * animations follow the same shape: an optional win-line sound, the blink together with blink
 * state on, then blink state off. Auto spins always start with the win-line sound and pass false
 * where the other paths pass true as the second blink-state argument.
 */
namespace BRITEVEX.Machines.Slots.Games.Game352.Slot.AnimationComponents
{
    #region using directives

    using System.Collections.Generic;
    using Machines.Networking.Model;
    using Machines.Slots.FreeFallSlot;
    using Machines.Slots.FreeFallSlot.Transitions;
    using Machines.Slots.Games.Common.FreeFallComponents.Animations;
    using Machines.Slots.Games.Game352.Slot.Actions;
    using Machines.Slots.Games.Game352.Slot.Actions.LineActions;
    using Machines.Slots.Games.Game352.Slot.PayingPearls;
    using Machines.Slots.Games.Game352.Slot.PayingPearls.Dto;
    using Machines.Slots.Components.Actions.Lines;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using global::ReelsEngine;
    using global::ReelsEngine.BaseGame.StateMachine;

    #endregion

    internal class PearlIslandFreeFallRegularSpinAnimationComponent : FreeFallRegularSpinAnimationComponent
    {
        private readonly PearlIslandProgressiveStatesActionsSourceComponent _actionSource;
        private readonly PearlIslandProgressiveStatesDtoAnalyzer _dtoAnalyzer;

        public PearlIslandFreeFallRegularSpinAnimationComponent(
            PearlIslandProgressiveStatesActionsSourceComponent actionSource,
            PearlIslandProgressiveStatesDtoAnalyzer dtoAnalyzer)
            : base(null)
        {
            _actionSource = actionSource;
            _dtoAnalyzer = dtoAnalyzer;
        }

        protected override void AppendRespinAnimations(FreeFallGameStateMachine<SpinResponseEx> ffsm)
        {
            // GetRegularSoundModel is passed as a method group, not called, so the callee decides
            // when to fetch the sound model.
            ffsm.RegularSpinToRespin.SetLazyAnimation(r => GetRegularSpinToRespinLineAnimation(r, GetRegularSoundModel));
            // The explode animation is built for each response when this transition fires, reading
            // NeedFinalizeRespin at that time.
            ffsm.RespinToRegularSpin.SetLazyAnimation(r => GetExplodeAnimation(ffsm, r, GetRegularSoundModel()));
            // Setting Action to null leaves this transition with no animation.
            ffsm.RegularSpinToIdle.Action = null;
        }
       
        protected override AbstractIntervalAction CreateLineAnimation(BaseActionPlanBuilder apb, SpinResponseEx response, System.Func<IReelSoundModel> soundModelFactory)
        {
            var so = new List<AbstractIntervalAction>();

            // A collapsing response adds the win-line sound as the first step. The line action
            // then uses the repeated animation, the wild icons from Params, and the regular spin
            // config and win sound.
            if (_dtoAnalyzer.IsResponseCollapsing(response))
            {
                so.Add(_actionSource.GetWinLineSoundAction());
            }

            var lineAction = new PearlIslandFreeFallRegularSpinLineAction(GameEnvironment.ReelEngine,
                response.ViewReels, response.WinLines, GameEnvironment.LineModel, GameEnvironment.LineRenderObject,
                GetRegularSpinConfig(), "repeated", Params.WildIcons, GetRegularSoundModel().GetWinSound());

            so.Add(new ParallelInterval(lineAction, _actionSource.GetChangeBlinkStateAction(true, true)));
            so.Add(_actionSource.GetChangeBlinkStateAction(false, true));
            return new SeriesAction(so);
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponseEx response)
        {
            return _actionSource.GetSlotStopAction(
                _dtoAnalyzer.IsResponseCollapsing(response), response, GetRegularSpinConfig(), GetRegularSoundModel());
        }

        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(BaseActionPlanBuilder apb,
            SpinResponseEx response, System.Func<IReelSoundModel> soundModelFactory)
        {
            // Auto spins use FreeSpinConfig and the win sound from the supplied factory. With no
            // win lines, this line action is only the no-win delay.
            var lineAction = new PearlIslandFreeFallAutoSpinOneBlinkAction(GameEnvironment.ReelEngine, response.ViewReels,
                response.WinLines, GameEnvironment.LineModel, GameEnvironment.LineRenderObject,
                GameEnvironment.GameConfig.FreeSpinConfig, soundModelFactory().GetWinSound(), FsSound);

            // The win-line sound is always the first step here, without the collapsing check used
            // elsewhere, and both blink-state changes pass false as their second argument.
            return new SeriesAction(_actionSource.GetWinLineSoundAction(),
                new ParallelInterval(lineAction, _actionSource.GetChangeBlinkStateAction(true, false)),
                _actionSource.GetChangeBlinkStateAction(false, false));
        }

        protected override AbstractIntervalAction GetExplodeAnimation(FreeFallGameStateMachine<SpinResponseEx> ffsm,
            SpinResponseEx response, IReelSoundModel soundModel)
        {
            return _actionSource.GetExplodeAnimation(ffsm, response, soundModel, _dtoAnalyzer.NeedFinalizeRespin());
        }

        protected override void CreateStartSpinAnimation(GameStateMachine<SpinResponseEx> sm, BaseActionPlanBuilder apb)
        {
            // Only the idle-to-request transition gets a start-spin action. It is built lazily
            // with the regular sound model's start-spin sound and the regular spin config.
            sm.IdleToMakeRequest.SetLazyAnimation(() =>
                new PearlIslandStartSpinAction(GameEnvironment.ReelEngine, GameEnvironment.AnticipatorActivator,
                    GameEnvironment.GameConfig.AnticipationConfig, GameEnvironment.LineRenderObject,
                    GetRegularSoundModel().GetStartSpinSound(), GetRegularSpinConfig()));
        }
    }
}
