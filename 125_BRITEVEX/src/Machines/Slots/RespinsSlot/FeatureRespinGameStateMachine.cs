/*
 * Respin state machine that returns Feature variants from the base transition factories it
 * overrides and adds two more routes: from the end of respins to free spins, and from a scatter to
 * the start of respins. Each factory builds its transition with a target state and the shared
 * ResponseHolder, so all these transitions share one response source. The factories are virtual or
 * overridden, so a further subclass can substitute its own transition types.
 */
using Monosyne;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.RespinsSlot.Transitions;

namespace BRITEVEX.Machines.Slots.RespinsSlot
{
    public class FeatureRespinGameStateMachine<TResponse> : RespinsGameStateMachine<TResponse> where TResponse : SpinResponseEx
    {
        /// <summary>
        /// Both properties are null until CreateTransitions runs; this one can also be reassigned
        /// by subclasses.
        /// </summary>
        public FeatureEndOfRespinsToBeginFreeSpin<TResponse> EndOfRespinsToBeginFreeSpin { get; protected set; }
        public FeatureScatterToBeginRespins<TResponse> ScatterToBeginRespins { get; private set; }


        public FeatureRespinGameStateMachine(Monosyne.Game game, IFramePulse pulse, ISpinRequestor<TResponse> spinRequestor) : base(game, pulse, spinRequestor)
        {
        }

        protected override void CreateTransitions()
        {
            // The base transitions are set up first, and the two feature transitions are then
            // added to EndOfRespins and Scatter after them.
            base.CreateTransitions();

            // EndOfRespins gains a route to BeginFreeSpins, built through an overridable factory.
            EndOfRespinsToBeginFreeSpin = CreateEndOfRespinsToBeginFreeSpin();
            EndOfRespins.AddTransition(EndOfRespinsToBeginFreeSpin);

            // Scatter gains a route straight into BeginRespins.
            ScatterToBeginRespins = CreateScatterToBeginRespinsTransition();
            Scatter.AddTransition(ScatterToBeginRespins);
        }

        protected virtual FeatureScatterToBeginRespins<TResponse> CreateScatterToBeginRespinsTransition()
        {
            return new FeatureScatterToBeginRespins<TResponse>(BeginRespins, ResponseHolder);
        }

        protected virtual FeatureEndOfRespinsToBeginFreeSpin<TResponse> CreateEndOfRespinsToBeginFreeSpin()
        {
            return new FeatureEndOfRespinsToBeginFreeSpin<TResponse>(BeginFreeSpins, ResponseHolder);
        }
        /// <summary>
        /// Each override below picks only the Feature transition class and its target. Respins is
        /// the target for BeginRespinsToRespins, RespinsRecoveryToRespin and StopToRespins.
        /// RespinsRecovery is the target for the end-free-spin, free-spin recovery, gift-spin
        /// recovery and init transitions. Stopping is the target for the three MakeRequest
        /// transitions. BeginRespins and EndOfRespins are the targets for StopToBeginRespins and
        /// StopToEndRespins.
        /// </summary>
        protected override BeginRespinsToRespins<TResponse> CreateBeginRespinsToRespins()
        {
            return new FeatureBeginRespinsToRespins<TResponse>(Respins, ResponseHolder);
        }

        protected override EndFreeSpinToRespinRecovery<TResponse> CreateEndFreeSpinToRespinRecovery()
        {
            return new FeatureEndFreeSpinToRespinRecovery<TResponse>(RespinsRecovery, ResponseHolder);
        }

        protected override FreeSpinRecoveryToRespinsRecovery<TResponse> CreateFreeSpinRecoveryToRespinsRecovery()
        {
            return new FeatureFreeSpinRecoveryToRespinsRecovery<TResponse>(RespinsRecovery, ResponseHolder);
        }

        protected override GiftSpinRecoveryToRespinsRecovery<TResponse> CreateGiftSpinRecoveryToRespinsRecovery()
        {
            return new FeatureGiftSpinRecoveryToRespinsRecovery<TResponse>(RespinsRecovery, ResponseHolder);
        }

        protected override InitToRespinsRecovery<TResponse> CreateInitToRespinsRecovery()
        {
            return new FeatureInitToRespinsRecovery<TResponse>(RespinsRecovery, ResponseHolder);
        }

        protected override MakeRequestToEndRespins<TResponse> CreateMakeRequestToEndRespins()
        {
            return new FeatureMakeRequestToEndRespins<TResponse>(Stopping, ResponseHolder);
        }

        protected override MakeRequestToStopBeginRespins<TResponse> CreateMakeRequestToStopBeginRespins()
        {
            return new FeatureMakeRequestToStopBeginRespins<TResponse>(Stopping, ResponseHolder);
        }

        protected override MakeRequestToStopRespins<TResponse> CreateMakeRequestToStopRespins()
        {
            return new FeatureMakeRequestToStopRespins<TResponse>(Stopping, ResponseHolder);
        }

        protected override RespinsRecoveryToRespin<TResponse> CreateRespinsRecoveryToRespin()
        {
            return new FeatureRespinsRecoveryToRespin<TResponse>(Respins, ResponseHolder);
        }

        protected override StopToBeginRespins<TResponse> CreateStopToBeginRespins()
        {
            return new FeatureStopToBeginRespins<TResponse>(BeginRespins, ResponseHolder);
        }

        protected override StopToEndRespins<TResponse> CreateStopToEndRespins()
        {
            return new FeatureStopToEndRespins<TResponse>(EndOfRespins, ResponseHolder);
        }

        protected override StopToRespins<TResponse> CreateStopToRespins()
        {
            return new FeatureStopToRespins<TResponse>(Respins, ResponseHolder);
        }
    }
}
