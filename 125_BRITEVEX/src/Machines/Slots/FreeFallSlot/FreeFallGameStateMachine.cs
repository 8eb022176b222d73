/*
 * Extends the base spin state machine with a respin cycle and its recovery paths. CreateStates
 * adds BeginRespin, the request state Respin and RespinRecovery. CreateTransitions then wires them
 * to the base states: regular, free and gift spins lead to BeginRespin, BeginRespin sends the
 * request, and Respin returns to a regular, free or gift spin or moves to Stopping. After a
 * restart, the init, free spin recovery and gift spin recovery states lead to RespinRecovery while
 * the response is still collapsing, and RespinRecovery re-enters BeginRespin. Every transition
 * here shares the base ResponseHolder.
 */
namespace BRITEVEX.Machines.Slots.FreeFallSlot
{
    using Monosyne;
    using Monosyne.Fsm;

    using global::ReelsEngine.BaseGame;
    using global::ReelsEngine.BaseGame.StateMachine;
    using global::ReelsEngine.BaseGame.StateMachine.Infra;
    using global::ReelsEngine.BaseGame.StateMachine.States;
    using global::ReelsEngine.BaseGame.StateMachine.Transitions;
    using global::ReelsEngine.BaseGame.StateMachine.Transitions.Infra;

    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.FreeFallSlot.Transitions;

    public class FreeFallGameStateMachine<TResponse> : GameStateMachine<TResponse> where TResponse : SpinResponseEx
    {
        /// <summary>
        /// These stay null until CreateStates and CreateTransitions have run.
        /// </summary>
        public MakeRequest<TResponse> Respin { get; private set; }
        public ResponseState<TResponse> BeginRespin { get; private set; }
        public ResponseState<TResponse> RespinRecovery { get; private set; }

        protected MakeRequestTransition<TResponse> RespinTransition { get; private set; }

        public RegularSpinToRespin<TResponse> RegularSpinToRespin { get; private set; }
        public RespinToRegularSpin<TResponse> RespinToRegularSpin { get; private set; }
        public FreeSpinToRespin<TResponse> FreeSpinToRespin { get; private set; }
        public RespinToFreeSpin<TResponse> RespinToFreeSpin { get; private set; }
        public GiftSpinToRespin<TResponse> GiftSpinToRespin { get; private set; }
        public RespinToGiftSpin<TResponse> RespinToGiftSpin { get; private set; }
        public RespinToStop<TResponse> RespinToStop { get; private set; }
        public RespinRecoveryToRespin<TResponse> RespinRecoveryToRespin { get; private set; }
        public InitToRespinRecovery<TResponse> InitToRespinRecovery { get; private set; }
        public FreespinRecoveryToRespinRecovery<TResponse> FreespinRecoveryToRespinRecovery { get; private set; }
        public GiftSpinRecoveryToRespinRecovery<TResponse> GiftSpinRecoveryToRespinRecovery { get; private set; }
        public StopToEndFreeSpinsWithoutCollapsing<TResponse> StopToEndFreeSpinsWithoutCollapsing { get; private set; }
        public BonusToRespin<TResponse> BonusToRespin { get; private set; }

        public FreeFallGameStateMachine(Game game, IFramePulse pulse, ISpinRequestor<TResponse> spinRequestor)
            : base(game, pulse, spinRequestor)
        { }

        protected override void CreateStates()
        {
            base.CreateStates();

            this.BeginRespin = this.CreateState(nameof(this.BeginRespin));
            // Respin is a MakeRequest state built on the machine's Stm and the shared
            // ResponseHolder, while the other two are plain states from CreateState.
            this.Respin = new MakeRequest<TResponse>(this.Stm, this.ResponseHolder, nameof(this.Respin));
            this.RespinRecovery = this.CreateState(nameof(this.RespinRecovery));
        }

        protected override void CreateTransitions()
        {
            base.CreateTransitions();

            // The base transition from stop to the end of free spins loses its source state here.
            // The move from Stop to EndOfFreeSpins is added again below through
            // StopToEndFreeSpinsWithoutCollapsing, whose test rejects collapsing responses.
            this.StopToEndFreeSpin.SourceState = null;

            // The one transition added to BeginRespin sends the spin request through SpinRequestor
            // on the game-thread environment and leads into Respin.
            this.RespinTransition = new MakeRequestTransition<TResponse>(this.Respin, this.SpinRequestor, this.Game.Platform.GameThreadEnvironment, this.ResponseHolder);
            this.BeginRespin.AddTransition(this.RespinTransition);

            // Each pair below links a base spin state with the respin cycle. The first transition
            // enters BeginRespin and then sends the default make-request event; the second leaves
            // Respin for the matching spin state.
            this.RegularSpinToRespin = new RegularSpinToRespin<TResponse>(this.BeginRespin, this.ResponseHolder);
            this.RegularSpin.AddTransition(this.RegularSpinToRespin);
            this.RespinToRegularSpin = new RespinToRegularSpin<TResponse>(this.RegularSpin, this.ResponseHolder);
            this.Respin.AddTransition(this.RespinToRegularSpin);

            this.FreeSpinToRespin = new FreeSpinToRespin<TResponse>(this.BeginRespin, this.ResponseHolder);
            this.FreeSpin.AddTransition(this.FreeSpinToRespin);
            this.RespinToFreeSpin = new RespinToFreeSpin<TResponse>(this.FreeSpin, this.ResponseHolder);
            this.Respin.AddTransition(this.RespinToFreeSpin);

            this.GiftSpinToRespin = new GiftSpinToRespin<TResponse>(this.BeginRespin, this.ResponseHolder);
            this.GiftSpin.AddTransition(this.GiftSpinToRespin);
            this.RespinToGiftSpin = new RespinToGiftSpin<TResponse>(this.GiftSpin, this.ResponseHolder);
            this.Respin.AddTransition(this.RespinToGiftSpin);

            // Respin moves to Stopping when free spins have just ended or are beginning, or on a
            // bonus or scatter response.
            this.RespinToStop = new RespinToStop<TResponse>(this.Stopping, this.ResponseHolder);
            this.Respin.AddTransition(this.RespinToStop);

            // Recovery rejoins the normal cycle through BeginRespin, so a restored collapse goes
            // through the same request step as a live one.
            this.RespinRecoveryToRespin = new RespinRecoveryToRespin<TResponse>(this.BeginRespin, this.ResponseHolder);
            this.RespinRecovery.AddTransition(this.RespinRecoveryToRespin);

            // Recovery entry points: each tests the restored response for an unfinished collapse,
            // split by whether it has no free spins, regular free spins or gift free spins.
            this.InitToRespinRecovery = new InitToRespinRecovery<TResponse>(this.RespinRecovery, this.ResponseHolder);
            this.InitGame.AddTransition(this.InitToRespinRecovery);
            this.FreespinRecoveryToRespinRecovery = new FreespinRecoveryToRespinRecovery<TResponse>(this.RespinRecovery, this.ResponseHolder);
            this.FreeSpinRecovery.AddTransition(this.FreespinRecoveryToRespinRecovery);
            this.GiftSpinRecoveryToRespinRecovery = new GiftSpinRecoveryToRespinRecovery<TResponse>(this.RespinRecovery, this.ResponseHolder);
            this.GiftSpinRecovery.AddTransition(this.GiftSpinRecoveryToRespinRecovery);
            this.StopToEndFreeSpinsWithoutCollapsing = new StopToEndFreeSpinsWithoutCollapsing<TResponse>(this.EndOfFreeSpins, this.ResponseHolder);
            // This transition fires from Stop only for a response with no bonus, no scatter, no
            // collapse and no free spins, coming after a response that had free spins.
            this.Stop.AddTransition(this.StopToEndFreeSpinsWithoutCollapsing);

            // A bonus leads into BeginRespin whatever the response is.
            this.BonusToRespin = new BonusToRespin<TResponse>(this.BeginRespin, this.ResponseHolder);
            this.Bonus.AddTransition(this.BonusToRespin);
        }
    }
}
