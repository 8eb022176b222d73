using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.FreeFallSlot;
using BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates;
using BRITEVEX.Machines.Slots.Games.Game352.Slot.Events;

namespace BRITEVEX.Machines.Slots.Games.Game352.Slot.PayingPearls
{
    /// <summary>
    /// Pearl Island's paying-pearls actions for its spin animations: a progressive request is a ShowProgressiveAnimEvent
    /// sent down the slot (the progressive panel sets its wait action's Skip when the animation is done) and waited
    /// for; the blink of the progress is such a request; the slot stop stops the reels on the response's view reels and
    /// waits for them.
    /// </summary>
    public class PearlIslandProgressiveStatesActionsSourceComponent : ProgressiveStatesFeatureActionsSourceComponent
    {
        public AbstractIntervalAction GetProgressiveRequestAction(WaitAction waitAction, ShowProgressiveIntent intent) =>
            new SequenceInterval(
                new FuncIntervalAction(() => Parent.DispatchDivingEvent(new ShowProgressiveAnimEvent(waitAction, intent))),
                waitAction);

        /// <summary>The progress starts or stops blinking (in free spins or not, the same request).</summary>
        public AbstractIntervalAction GetChangeBlinkStateAction(bool startBlink, bool isFreeSpin) =>
            GetProgressiveRequestAction(new WaitAction(), startBlink ? ShowProgressiveIntent.StartBlinkProgress : ShowProgressiveIntent.StopBlinkProgress);

        /// <summary>No sound of its own is played with the win lines here.</summary>
        public AbstractIntervalAction GetWinLineSoundAction() => new EmptyIntervalAction();

        public AbstractIntervalAction GetSlotStopAction(bool isCollapsing, SpinResponseEx response, ISpinConfig spinConfig, IReelSoundModel soundModel)
        {
            var engine = GameEnvironment.ReelEngine;
            return new SequenceInterval(
                new FuncIntervalAction(() =>
                {
                    for (var reel = 0; reel < response.ViewReels.Count; reel++)
                        engine.Stop(reel, response.ViewReels[reel]);
                }),
                ActionPlans.Spin.WaitForSlotStop(engine));
        }

        /// <summary>The explosion of the winning pearls is the free-fall reel engine's own; nothing more is played here.</summary>
        public AbstractIntervalAction GetExplodeAnimation(FreeFallGameStateMachine<SpinResponseEx> ffsm, SpinResponseEx response, IReelSoundModel soundModel, bool finalizeRespin) =>
            new EmptyIntervalAction();
    }
}
