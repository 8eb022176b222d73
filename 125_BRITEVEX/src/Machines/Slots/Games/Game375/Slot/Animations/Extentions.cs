/*
 * Supplies one game's reels-jackpot, respin and win-line animations by overriding hooks of
 * data-driven regular-spin, respin and scatter animation components. Each hook builds and returns
 * an AbstractIntervalAction, mostly taken from FeaturesEventDto under the feature names "Reels
 * Jackpot", "Respin" and "Win Lines". The during-win-lines hook of all three components goes
 * through one shared command, which works out the win amount left once the jackpot and
 * scatter-line amounts are taken away. Commands are constructed, then Execute is called, and only
 * after that is Result read. Some hooks also wrap commands that enable or disable the bottom panel
 * and cheat area around the animations.
 */
using Core.DiContainer;
using Monosyne.Actions.Interval;
using System.Linq;
using Core.Controllers.Infra.Events;
using LightStateMachine;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Constants;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotGame.Presentation;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.RespinsSlot.Transitions;
using Monosyne.Actions;
using ReelsEngine;
using static ReelsEngine.BaseGame.ActionPlans;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.Commands.JackpotGamesAnimation;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot;
using BRITEVEX.Machines.Slots.RespinsSlot;
using BRITEVEX.Machines.Slots.Games.Game375.Slot.StateMachine;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Slots.Games.Common.Components;
namespace BRITEVEX.Machines.Slots.Games.Game375.Slot.Animations
{
    /// <summary>
    /// Builds the reels-jackpot action played alongside the general win lines, and publishes it
    /// through Result. Result stays null until Execute has run.
    /// </summary>
    public class SinfulWinsReelsJackpotDuringWinlinesAnimationCommand : Common.Commands.Base.ICommandWithResult<AbstractIntervalAction>
    {
        /// <summary>
        /// The response whose WinAmount is the starting total, before the jackpot and scatter-line
        /// amounts are subtracted.
        /// </summary>
        private readonly Networking.Model.SpinResponseEx _currentResponse;
        private readonly BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher _slotEventDispatcher;
        /// <summary>
        /// Source of the "Reels Jackpot" builder info, the "Respin" availability check and the
        /// "Anim Set" animation.
        /// </summary>
        private readonly Common.Features.FeatureEvent.FeaturesEventDto _featuresEventDto;
        private readonly Slots.Components.Infra.SlotStateProvider _stateProvider;

        public SinfulWinsReelsJackpotDuringWinlinesAnimationCommand(Networking.Model.SpinResponseEx currentResponse, SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher, Common.Features.FeatureEvent.FeaturesEventDto featuresEventDto, Components.Infra.SlotStateProvider stateProvider)
        {
            _currentResponse = currentResponse;
            _slotEventDispatcher = slotEventDispatcher;
            _featuresEventDto = featuresEventDto;
            _stateProvider = stateProvider;
        }

        /// <summary>
        /// Trace: with WinAmount 500, a jackpot amount of 300 and a scatter-line amount of 50, the
        /// dispatched amount is 150. With no jackpot amount, no scatter amount and no "Respin"
        /// feature, no WinAmountEvent is added at all.
        /// </summary>
        public void Execute()
        {

            // A local copy, so the subtractions below leave the response itself unchanged.
            double winAmount = _currentResponse.WinAmount;

            // collect jackpotWin & counter win lines winAmount
            var potentialJackpotWinAmount =
                new SinfulWinsGetJackpotWinAmountCommand(
                    _featuresEventDto.GetFeatureBuilderInfo("Reels Jackpot")).GetCommandResult();
            // An empty result means there is no jackpot amount, and the total stays as it is.
            if (potentialJackpotWinAmount.HasValue)
            {
                // subtract jackpot win amount
                winAmount -= potentialJackpotWinAmount.Value;
            }

            // collect counter win lines winAmount
            var potentialScatterLineWinAmount =
                new SinfulWinsGetScatterLineWinAmountCommand(
                    _currentResponse.WinLines).GetCommandResult();
            // The scatter-line amount is subtracted here because the scatter components dispatch
            // it on its own in an earlier step.
            if (potentialScatterLineWinAmount.HasValue)
            {
                // subtract win amount from win lines
                winAmount -= potentialScatterLineWinAmount.Value;
            }

            // initialize animationBuilder
            var animationBuilder = Common.Actions.Builders.ParallelActionBuilder.CreateActionBuilder();
            // The remainder is only shown when a jackpot or scatter amount was taken away, or when
            // a respin is running. Otherwise the base win-line flow presumably shows the full
            // amount.
            if (potentialJackpotWinAmount.HasValue || potentialScatterLineWinAmount.HasValue ||
                this._featuresEventDto.IsFeatureAvailable("Respin"))
                // jackpot win or win Lines visible
            {
                // if winAmount is grater than 0 add actions for jackpot game (Change winAmount)
                if (winAmount > 0)
                {
                    // The dispatch is skipped when the remainder is zero or negative, for example
                    // when the whole win came from the jackpot.
                    animationBuilder.Add(new AnimationActions.DispatchEventAction(
                        _slotEventDispatcher, new Controllers.Events.WinAmountEvent(winAmount, displayTurbo: true)));
                }
            }
            // The "Anim Set" animation is added only when no jackpot amount exists and free spins
            // are not running. In free spins, or when a jackpot was found, it is left out.
            if (!potentialJackpotWinAmount.HasValue && !_stateProvider.IsFreespins)
            {
                // no jackpot game
                animationBuilder.Add(this._featuresEventDto.GetAnimationById("Reels Jackpot", "Anim Set"));
            }

            // Both conditional steps run in parallel because the builder was made with
            // ParallelActionBuilder.
            Result = animationBuilder.Build();
        }

        public AbstractIntervalAction Result { get; private set; }
    }
}

namespace BRITEVEX.Machines.Slots.Games.Game375.Slot.Animations
{
    /// <summary>
    /// The regular-spin component, which adds the reels-jackpot steps before, during and after the
    /// win lines, plus a cheat-area step after the reels stop.
    /// </summary>
    public class SinfulWinsRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponentOld
    {
        public SinfulWinsRegularSpinAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent) : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
        }
        
        /// <summary>
        /// Before-win-lines step: a reels-jackpot command given an EnableBottomPanelCommand that
        /// carries both the bottom-panel and the cheat-area enable handlers. It runs eagerly here,
        /// and its action is returned.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            // get action builder for reels jackpot
            var reelsJackpotCommand = new SinfulWinsReelsJackpotBeforeWinlinesAnimationCommand(GameEnvironment.SlotEventDispatcher, FeaturesEventDto, new EnableBottomPanelCommand(MachinesEventAggregator.EnableBottomPanel, MachinesEventAggregator.EnableChaetArea), GameEnvironment.SlotState);
            reelsJackpotCommand.Execute();

            return reelsJackpotCommand.Result;
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            // The win amount is read from the Idle state's current response.
            var reelsJackpotCommand = new SinfulWinsReelsJackpotDuringWinlinesAnimationCommand(this.StateMachine.Idle.CurrentResponse, GameEnvironment.SlotEventDispatcher, FeaturesEventDto, GameEnvironment.SlotState);
            reelsJackpotCommand.Execute();
            return reelsJackpotCommand.Result;
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterWinLines()
        {
                // Shows any popup that was held back. The false argument is passed to every call
                // of this helper in the file.
                return Common.DispatchEventActionUtils.MakeShowPostponedPopup(GameEnvironment.SlotEventDispatcher, false);
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            // The direct cast throws InvalidCastException when the "Reels Jackpot" model is not a
            // ReelsJackpotModelDto.
            if (((ReelsJackpotModelDto)FeaturesEventDto.GetFeatureBuilderInfo("Reels Jackpot").FeatureModelDto)
                .IsAnyJackpotCollected())
            {
                // Only the cheat-area handler is passed, with null in the bottom-panel slot.
                return new RunCommandAction(
                    new DisableBottomPanelCommand(null, this.MachinesEventAggregator.DisableCheatArea));
            }
            else
            {
                // A zero-length action, so the base flow still has something to play when no
                // jackpot was collected.
                return new EmptyIntervalAction(0);
            }
        }
    }

    /// <summary>
    /// The respin component, which adds the respin begin, show, end and hide sets, bottom-panel
    /// toggling, and sound handling that depends on free spins.
    /// </summary>
    public class SinfulWinsRespinAnimationComponent : DataDrivenRespinAnimationComponentBaseOld
    {
        public SinfulWinsRespinAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent) : base(machinesEventAggregator, reelsAnimationBuilderComponent, null)
        {
        }

        /// <summary>
        /// After the base setup, it registers builder methods on three respin transitions. Each
        /// method receives the current and previous responses when called.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The cast throws when the game's state machine is not a RespinsGameStateMachine of
            // SpinResponseEx.
            RespinsGameStateMachine<SpinResponseEx> stateMachine = (RespinsGameStateMachine<SpinResponseEx>)GameEnvironment.GameStateMachine;

            // Both end-of-respins transitions, to free spin and to end of free spin, reuse the
            // same base respin line animation.
            stateMachine.EndRespinsToFreeSpin
                .SetLazyAnimation(BuildEndRespinsToFreeSpinAnimation);
            stateMachine.RespinsRecoveryToRespin
                .SetLazyAnimation(BuildRespinsRecoveryToRespinAnimation);
            stateMachine.EndRespinsToEndFreeSpin
                .SetLazyAnimation(BuildEndRespinsToEndFreeSpinAnimation);
        }

        /// <summary>
        /// Plays "Begin Set" when the "Respin" feature is available. Otherwise it plays a
        /// zero-length action.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeReelsStart()
        {
            return GetRespinAnimationById("Begin Set");
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            // The optional cheat-area disable and the "End Set" animation start together because
            // this builder is parallel.
            IActionBuilder actionBuilder = ParallelActionBuilder.CreateActionBuilder();

            if (((ReelsJackpotModelDto)FeaturesEventDto.GetFeatureBuilderInfo("Reels Jackpot").FeatureModelDto)
                .IsAnyJackpotCollected())
            {
                actionBuilder.Add
                (
                    new RunCommandAction(new DisableBottomPanelCommand(null, this.MachinesEventAggregator.DisableCheatArea))
                );
            }

            actionBuilder.Add(GetRespinAnimationById("End Set"));

            return actionBuilder
                .Build();
        }

        /// <summary>
        /// A shared guard: it asks for an animation under "Respin" only when that feature is
        /// available, and otherwise falls back to a zero-length action.
        /// </summary>
        private AbstractIntervalAction GetRespinAnimationById(string animationId)
        {
            if (FeaturesEventDto.IsFeatureAvailable("Respin"))
            {
                return FeaturesEventDto.GetAnimationById("Respin", animationId);
            }

            return
                new EmptyIntervalAction(0);
        }

        private AbstractIntervalAction BuildEndRespinsToEndFreeSpinAnimation(SpinResponseEx currentResponse,
            SpinResponseEx previousResponse)
        {
            return BuildRespinsLineAnimation(currentResponse, previousResponse);
        }

        /// <summary>
        /// Enables only the bottom panel, because the cheat-area handler is null.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeReelsStop()
        {
            return
                new RunCommandAction(
                new EnableBottomPanelCommand(MachinesEventAggregator.EnableBottomPanel, null));
        }

        /// <summary>
        /// The steps run in series: the reels stop, then the looping spin sound fades (a no-op in
        /// free spins), then the after-reels-stop jackpot and "End Set" step.
        /// </summary>
        protected override AbstractIntervalAction BuildMakeRequestToStopBeginRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            return
                new SeriesAction
                (
                    ReelsAnimationBuilderComponent.BuildReelsStopAnimation(ReelsStopAnimationDto),
                    StopStartSpinSound(GetRegularSoundModel()),
                    GetFeatureAnimationAfterReelsStop()
                );
        }

        /// <summary>
        /// Recovering into a respin replays the "Respin" "Show Set" animation, or a zero-length
        /// action when the feature is absent. Both responses are ignored.
        /// </summary>
        private AbstractIntervalAction BuildRespinsRecoveryToRespinAnimation(SpinResponseEx spinResponseEx,
            SpinResponseEx responseEx)
        {
            if (FeaturesEventDto.IsFeatureAvailable("Respin"))
            {
                return FeaturesEventDto.GetAnimationById("Respin", "Show Set");
            }

            return
                new EmptyIntervalAction(0);
        }

        private AbstractIntervalAction BuildEndRespinsToFreeSpinAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            return BuildRespinsLineAnimation(currentResponse, previousResponse);
        }

        /// <summary>
        /// Going from init to respins recovery only disables the bottom panel. The cheat-area slot
        /// is null.
        /// </summary>
        protected override AbstractIntervalAction BuildInitToRespinsRecoveryAnimation(SpinResponseEx currentResponse,
            SpinResponseEx previousResponse)
        {
            return
                new RunCommandAction(new DisableBottomPanelCommand(this.MachinesEventAggregator.DisableBottomPanel, null));
        }

        /// <summary>
        /// The steps run in series: the reels-jackpot before-win-lines action, then the
        /// scatter-line animation with its win amount, then a bottom-panel disable during
        /// autospins.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            // get action builder for reels jackpot
            IActionBuilder interval
                = SeriesActionBuilder.CreateActionBuilder();

            var reelsJackpotCommand = new SinfulWinsReelsJackpotBeforeWinlinesAnimationCommand(GameEnvironment.SlotEventDispatcher, FeaturesEventDto, new EnableBottomPanelCommand(MachinesEventAggregator.EnableBottomPanel, MachinesEventAggregator.EnableChaetArea), GameEnvironment.SlotState);
            reelsJackpotCommand.Execute();
            interval.Add(reelsJackpotCommand.Result);

            // The scatter amount checked below is taken from the Scatter state's current response,
            // not the Idle one.
            var winLinesFeature = FeaturesEventDto.GetFeatureBuilderInfo("Win Lines");

            if (winLinesFeature.IsAvailable)
            {
                var scatterLineWinAmount = new SinfulWinsGetScatterLineWinAmountCommand(StateMachine.Scatter.CurrentResponse.WinLines).GetCommandResult();

                if (scatterLineWinAmount.HasValue)
                {
                    // The special-icons animation and the scatter amount's WinAmountEvent start
                    // together. The later during-win-lines command subtracts this same amount from
                    // the total.
                    interval.Add(
                        new ParallelInterval(
                            FeaturesEventDto.GetAnimationById(winLinesFeature.Id, "Special icons win line animation Set"),
                            new DispatchEventAction(GameEnvironment.SlotEventDispatcher, new WinAmountEvent(scatterLineWinAmount.Value, displayTurbo:true)))
                    );
                }
            }

            // During autospins the bottom panel is disabled after the win-line steps.
            if (GameEnvironment.SlotState.IsAutospins)
            {
                interval.Add(
                        new RunCommandAction(
                        new DisableBottomPanelCommand(MachinesEventAggregator.DisableBottomPanel, null))
                );
            }

            // return action builder
            return
                interval.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            var reelsJackpotCommand = new SinfulWinsReelsJackpotDuringWinlinesAnimationCommand(this.StateMachine.Idle.CurrentResponse, GameEnvironment.SlotEventDispatcher, FeaturesEventDto, GameEnvironment.SlotState);
            reelsJackpotCommand.Execute();
            return reelsJackpotCommand.Result;
        }

        /// <summary>
        /// The postponed popup is shown first. The bottom panel is re-enabled only when respin,
        /// autospins and free spins all hold at once.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationAfterWinLines()
        {
            // get action builder for reels jackpot
            IActionBuilder interval
                = SeriesActionBuilder.CreateActionBuilder();

            interval.Add(Common.DispatchEventActionUtils.MakeShowPostponedPopup(GameEnvironment.SlotEventDispatcher, false));

            if (FeaturesEventDto.IsFeatureAvailable("Respin") && GameEnvironment.SlotState.IsAutospins && GameEnvironment.SlotState.IsFreespins)
            {
                interval.Add(new RunCommandAction(new EnableBottomPanelCommand(MachinesEventAggregator.EnableBottomPanel, null)));
            }


            // return action builder
            return
                interval.Build();
        }

        /// <summary>
        /// With "Respin" available, the cheat area is disabled, "Show Set" plays, and then the base
        /// begin-respins animation runs, all in series. Otherwise only the base animation runs.
        /// </summary>
        protected override AbstractIntervalAction BuildStopToBeginRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            if (FeaturesEventDto.IsFeatureAvailable("Respin"))
            {
                return
                    new SeriesAction(
                        new RunCommandAction(
                            new DisableBottomPanelCommand(null, this.MachinesEventAggregator.DisableCheatArea)),
                        FeaturesEventDto.GetAnimationById("Respin", "Show Set"),
                        base.BuildStopToBeginRespinsAnimation(currentResponse, previousResponse));
            }
            else
            {
                return base.BuildStopToBeginRespinsAnimation(currentResponse, previousResponse);
            }
        }

        protected override AbstractIntervalAction BuildStopToEndRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            if (FeaturesEventDto.IsFeatureAvailable("Respin"))
            {
                // The steps run in series: disable the bottom panel, play "Hide Set", then enable
                // the bottom panel and the cheat area through two separate commands, each given a
                // single handler.
                return
                    new SeriesAction(
                        new RunCommandAction(new DisableBottomPanelCommand(this.MachinesEventAggregator.DisableBottomPanel, null)),
                        FeaturesEventDto.GetAnimationById("Respin", "Hide Set"),
                        new RunCommandAction(new EnableBottomPanelCommand(MachinesEventAggregator.EnableBottomPanel, null)),
                        new RunCommandAction(new EnableBottomPanelCommand(null, MachinesEventAggregator.EnableChaetArea)));
            }
            else
            {
                return base.BuildStopToEndRespinsAnimation(currentResponse, previousResponse);
            }
        }

        /// <summary>
        /// In free spins the looping start-spin sound is replaced by a zero-length action.
        /// StopStartSpinSound below mirrors this, so nothing is faded that was never started.
        /// </summary>
        protected override AbstractIntervalAction PlayStartSpinSound(IReelSoundModel soundModel)
        {
            if (!GameEnvironment.SlotState.IsFreespins)
            {
                return Sounds.PlayLooping(soundModel.GetStartSpinSound());
            }
            return new EmptyIntervalAction(0);
        }

        protected override AbstractIntervalAction StopStartSpinSound(IReelSoundModel soundModel)
        {
            if (!GameEnvironment.SlotState.IsFreespins)
            {
                return Sounds.FadeStop(soundModel.GetStartSpinSound());
            }
            return new EmptyIntervalAction(0);
        }
    }

    /// <summary>
    /// The scatter component, which adds reels-jackpot steps, scatter-line and general win-line
    /// animations, and a cheat-area step after the reels stop.
    /// </summary>
    public class SinfulWinsScatterAnimationComponent : DataDrivenScatterAnimationComponent
    {

        public SinfulWinsScatterAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent) : base(machinesEventAggregator, reelsAnimationBuilderComponent, null)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The cast throws when the state machine is not a SinfulWinsRespinsGameStateMachine of
            // SpinResponseEx.
            SinfulWinsRespinsGameStateMachine<SpinResponseEx> stateMachine = (SinfulWinsRespinsGameStateMachine<SpinResponseEx>)GameEnvironment.GameStateMachine;
            
            // When respins end and free spins begin, the scatter line animation below is built for
            // the responses passed in at that point.
            stateMachine.EndOfRespinsToBeginFreeSpin.SetLazyAnimation(BuildScatterLineAnimation);
        }

        /// <summary>
        /// Wraps the reels-jackpot before-win-lines action in a series builder holding just that
        /// one action.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            IActionBuilder interval
                = SeriesActionBuilder.CreateActionBuilder();

            var reelsJackpotCommand = new SinfulWinsReelsJackpotBeforeWinlinesAnimationCommand(GameEnvironment.SlotEventDispatcher, FeaturesEventDto, new EnableBottomPanelCommand(MachinesEventAggregator.EnableBottomPanel, MachinesEventAggregator.EnableChaetArea), GameEnvironment.SlotState);
            reelsJackpotCommand.Execute();
            interval.Add(reelsJackpotCommand.Result);

            return
                interval.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            // The win amount is read from the Idle state's current response, even when the caller
            // has been given a different response.
            var reelsJackpotCommand = new SinfulWinsReelsJackpotDuringWinlinesAnimationCommand(StateMachine.Idle.CurrentResponse, GameEnvironment.SlotEventDispatcher, FeaturesEventDto, GameEnvironment.SlotState);
            reelsJackpotCommand.Execute();

            return reelsJackpotCommand.Result;
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterWinLines()
        {
            return Common.DispatchEventActionUtils.MakeShowPostponedPopup(GameEnvironment.SlotEventDispatcher, false);
        }

        /// <summary>
        /// The steps run in series: the reels-jackpot before-win-lines step, the scatter
        /// special-icons animation with its amount, the general win lines, and then the postponed
        /// popup. Without "Win Lines", only the first and last steps remain.
        /// </summary>
        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var winLinesFeature = FeaturesEventDto.GetFeatureBuilderInfo("Win Lines");

            IActionBuilder actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            actionBuilder.Add(GetFeatureAnimationBeforeWinLines());

            if (winLinesFeature.IsAvailable)
            {
                // This scatter amount comes from the currentResponse parameter.
                var scatterLineWinAmount = new SinfulWinsGetScatterLineWinAmountCommand(currentResponse.WinLines).GetCommandResult();

                if (scatterLineWinAmount.HasValue)
                {
                    actionBuilder.Add(
                        new ParallelInterval(
                            FeaturesEventDto.GetAnimationById(winLinesFeature.Id, "Special icons win line animation Set"),
                            new DispatchEventAction(GameEnvironment.SlotEventDispatcher, new WinAmountEvent(scatterLineWinAmount.Value, displayTurbo: true)))
                    );
                }

                // The emotion sound for the full WinAmount, the reels-jackpot remainder from the
                // during-win-lines command, and "General win lines Set" all start together.
                actionBuilder.Add(new ParallelInterval(
                    PushEmotionSound(currentResponse.WinAmount),
                    GetFeatureAnimationDuringGeneralWinLines(),
                    FeaturesEventDto.GetAnimationById(winLinesFeature.Id, "General win lines Set"))
                );
            }

            // The postponed popup is always appended last, whether or not the "Win Lines" feature
            // is available.
            actionBuilder.Add(GetFeatureAnimationAfterWinLines());

            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            // The same check as in the regular-spin component: it throws when the model is not a
            // ReelsJackpotModelDto, and passes only the cheat-area disable handler when any
            // jackpot was collected.
            if (((ReelsJackpotModelDto)FeaturesEventDto.GetFeatureBuilderInfo("Reels Jackpot").FeatureModelDto)
                 .IsAnyJackpotCollected())
            {
                return new RunCommandAction(
                    new DisableBottomPanelCommand(null, this.MachinesEventAggregator.DisableCheatArea));
            }
            else
            {
                return new EmptyIntervalAction(0);
            }
        }

    }
}
