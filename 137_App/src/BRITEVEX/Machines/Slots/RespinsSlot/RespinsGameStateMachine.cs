// The program's respin state machine (held by no file; written from its callers: FeatureRespinGameStateMachine,
// GameEnvironment, BetSystemSupportComponent): the game state machine with the respin states (response states), each respin transition
// made by a factory that a machine may override, and wired between the states.
using Monosyne;
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.RespinsSlot.Transitions;

namespace BRITEVEX.Machines.Slots.RespinsSlot
{
    /// <summary>
    /// Extends the base game state machine with four respin states and the transitions that link
    /// them to the base states. CreateStates adds the respin states after the base ones.
    /// CreateTransitions wires the base transitions first, then the respin loop: BeginRespins to
    /// Respins, Respins to MakeRequest, MakeRequest to Stopping, and Stopping back to BeginRespins,
    /// Respins or EndOfRespins. EndOfRespins leads out to Idle, FreeSpin, EndOfFreeSpins, GiftSpin
    /// or Scatter. RespinsRecovery is entered from InitGame, FreeSpinRecovery, GiftSpinRecovery and
    /// EndOfFreeSpins, and leads on to Respins. Most transitions come from protected virtual
    /// factories, each given its target state and the shared ResponseHolder.
    /// </summary>
    public class RespinsGameStateMachine<TResponse> : GameStateMachine<TResponse> where TResponse : SpinResponseEx
    {
        public RespinsGameStateMachine(Monosyne.Game game, IFramePulse pulse, ISpinRequestor<TResponse> spinRequestor) : base(game, pulse, spinRequestor)
        {
            SpinRequestor = spinRequestor;
        }

        /// <summary>
        /// These have protected setters, so a subclass that overrides CreateStates may put its own
        /// ResponseState objects here. The factories and the wiring below then use those objects.
        /// </summary>
        public ResponseState<TResponse> BeginRespins { get; protected set; }
        public ResponseState<TResponse> Respins { get; protected set; }
        public ResponseState<TResponse> EndOfRespins { get; protected set; }
        public ResponseState<TResponse> RespinsRecovery { get; protected set; }

        /// <summary>
        /// Each transition property is set only inside CreateTransitions and stays null until that
        /// method has run.
        /// </summary>
        public BeginRespinsToRespins<TResponse> BeginRespinsToRespins { get; private set; }
        public RespinsToMakeRequest RespinsToMakeRequest { get; private set; }
        public MakeRequestToStopBeginRespins<TResponse> MakeRequestToStopBeginRespins { get; private set; }
        public MakeRequestToStopRespins<TResponse> MakeRequestToStopRespins { get; private set; }
        public MakeRequestToEndRespins<TResponse> MakeRequestToEndRespins { get; private set; }
        public StopToBeginRespins<TResponse> StopToBeginRespins { get; private set; }
        public StopToRespins<TResponse> StopToRespins { get; private set; }
        public StopToEndRespins<TResponse> StopToEndRespins { get; private set; }
        public EndRespinsToIdle<TResponse> EndRespinsToIdle { get; private set; }
        public EndRespinsToFreeSpin<TResponse> EndRespinsToFreeSpin { get; private set; }
        public EndRespinsToEndFreeSpin<TResponse> EndRespinsToEndFreeSpin { get; private set; }
        public EndRespinsToGiftSpin<TResponse> EndRespinsToGiftSpin { get; private set; }
        public EndRespinsToScatter<TResponse> EndRespinsToScatter { get; private set; }
        public InitToRespinsRecovery<TResponse> InitToRespinsRecovery { get; private set; }
        public RespinsRecoveryToRespin<TResponse> RespinsRecoveryToRespin { get; private set; }
        public FreeSpinRecoveryToRespinsRecovery<TResponse> FreeSpinRecoveryToRespinsRecovery { get; private set; }
        public GiftSpinRecoveryToRespinsRecovery<TResponse> GiftSpinRecoveryToRespinsRecovery { get; private set; }
        public EndFreeSpinToRespinRecovery<TResponse> EndFreeSpinToRespinRecovery { get; private set; }

        protected override void CreateStates()
        {
            // The base states are created first, so they already exist beside the four respin
            // states.
            base.CreateStates();
            BeginRespins = new ResponseState<TResponse>(nameof(BeginRespins));
            Respins = new ResponseState<TResponse>(nameof(Respins));
            EndOfRespins = new ResponseState<TResponse>(nameof(EndOfRespins));
            RespinsRecovery = new ResponseState<TResponse>(nameof(RespinsRecovery));
        }

        protected override void CreateTransitions()
        {
            base.CreateTransitions();
            // Every AddTransition call below is made on a respin state or passes one as a target,
            // so the states must exist first. If they are still null, they are created here; this
            // call also runs base.CreateStates again.
            if (BeginRespins == null)
                CreateStates();

            // The factory reads the Respins property at the moment it is called, so it gets
            // whatever state object is stored there now.
            BeginRespinsToRespins = CreateBeginRespinsToRespins();
            BeginRespins.AddTransition(BeginRespinsToRespins);
            // This transition is not made by a factory and cannot be overridden. MakeRequest is
            // cast directly, so a MakeRequest that is not a BaseState throws InvalidCastException
            // here.
            RespinsToMakeRequest = new RespinsToMakeRequest((BaseState)MakeRequest);
            Respins.AddTransition(RespinsToMakeRequest);

            MakeRequestToStopBeginRespins = CreateMakeRequestToStopBeginRespins();
            MakeRequestToStopRespins = CreateMakeRequestToStopRespins();
            MakeRequestToEndRespins = CreateMakeRequestToEndRespins();
            // All three transitions lead to Stopping. If the base left MakeRequest null, the
            // null-conditional call skips them without error.
            MakeRequest?.AddTransition(MakeRequestToStopBeginRespins);
            MakeRequest?.AddTransition(MakeRequestToStopRespins);
            MakeRequest?.AddTransition(MakeRequestToEndRespins);

            StopToBeginRespins = CreateStopToBeginRespins();
            StopToRespins = CreateStopToRespins();
            StopToEndRespins = CreateStopToEndRespins();
            // From Stopping the spin goes on to one of the three respin states. If Stopping is
            // null, these three are not added at all.
            Stopping?.AddTransition(StopToBeginRespins);
            Stopping?.AddTransition(StopToRespins);
            Stopping?.AddTransition(StopToEndRespins);

            EndRespinsToIdle = CreateEndRespinsToIdle();
            // These four exits are built directly rather than by a factory, so a subclass cannot
            // replace them. If a base state such as FreeSpin is null, the transition is still
            // made, with a null target.
            EndRespinsToFreeSpin = new EndRespinsToFreeSpin<TResponse>(FreeSpin, ResponseHolder);
            EndRespinsToEndFreeSpin = new EndRespinsToEndFreeSpin<TResponse>(EndOfFreeSpins, ResponseHolder);
            EndRespinsToGiftSpin = new EndRespinsToGiftSpin<TResponse>(GiftSpin, ResponseHolder);
            EndRespinsToScatter = new EndRespinsToScatter<TResponse>(Scatter, ResponseHolder);
            // EndOfRespins is created by this class, so its five exits are always added. Only the
            // exit to Idle can be replaced by overriding its factory.
            EndOfRespins.AddTransition(EndRespinsToIdle);
            EndOfRespins.AddTransition(EndRespinsToFreeSpin);
            EndOfRespins.AddTransition(EndRespinsToEndFreeSpin);
            EndOfRespins.AddTransition(EndRespinsToGiftSpin);
            EndOfRespins.AddTransition(EndRespinsToScatter);

            InitToRespinsRecovery = CreateInitToRespinsRecovery();
            RespinsRecoveryToRespin = CreateRespinsRecoveryToRespin();
            FreeSpinRecoveryToRespinsRecovery = CreateFreeSpinRecoveryToRespinsRecovery();
            GiftSpinRecoveryToRespinsRecovery = CreateGiftSpinRecoveryToRespinsRecovery();
            EndFreeSpinToRespinRecovery = CreateEndFreeSpinToRespinRecovery();
            (InitGame as BaseState)?.AddTransition(InitToRespinsRecovery);
            // RespinsRecovery always gets its single exit to Respins. The entries into it are
            // guarded: InitGame, FreeSpinRecovery and GiftSpinRecovery are skipped when they are
            // null or not a BaseState.
            RespinsRecovery.AddTransition(RespinsRecoveryToRespin);
            (FreeSpinRecovery as BaseState)?.AddTransition(FreeSpinRecoveryToRespinsRecovery);
            (GiftSpinRecovery as BaseState)?.AddTransition(GiftSpinRecoveryToRespinsRecovery);
            // The transition into RespinsRecovery is added only when the base created
            // EndOfFreeSpins.
            EndOfFreeSpins?.AddTransition(EndFreeSpinToRespinRecovery);
        }

        /// <summary>
        /// Each factory below pairs one target state with the shared ResponseHolder. An override
        /// may return a subclass of the declared transition type.
        /// </summary>
        protected virtual BeginRespinsToRespins<TResponse> CreateBeginRespinsToRespins() => new BeginRespinsToRespins<TResponse>(Respins, ResponseHolder);
        protected virtual EndFreeSpinToRespinRecovery<TResponse> CreateEndFreeSpinToRespinRecovery() => new EndFreeSpinToRespinRecovery<TResponse>(RespinsRecovery, ResponseHolder);
        protected virtual FreeSpinRecoveryToRespinsRecovery<TResponse> CreateFreeSpinRecoveryToRespinsRecovery() => new FreeSpinRecoveryToRespinsRecovery<TResponse>(RespinsRecovery, ResponseHolder);
        protected virtual GiftSpinRecoveryToRespinsRecovery<TResponse> CreateGiftSpinRecoveryToRespinsRecovery() => new GiftSpinRecoveryToRespinsRecovery<TResponse>(RespinsRecovery, ResponseHolder);
        protected virtual InitToRespinsRecovery<TResponse> CreateInitToRespinsRecovery() => new InitToRespinsRecovery<TResponse>(RespinsRecovery, ResponseHolder);
        protected virtual MakeRequestToEndRespins<TResponse> CreateMakeRequestToEndRespins() => new MakeRequestToEndRespins<TResponse>(Stopping, ResponseHolder);
        protected virtual MakeRequestToStopBeginRespins<TResponse> CreateMakeRequestToStopBeginRespins() => new MakeRequestToStopBeginRespins<TResponse>(Stopping, ResponseHolder);
        protected virtual MakeRequestToStopRespins<TResponse> CreateMakeRequestToStopRespins() => new MakeRequestToStopRespins<TResponse>(Stopping, ResponseHolder);
        protected virtual RespinsRecoveryToRespin<TResponse> CreateRespinsRecoveryToRespin() => new RespinsRecoveryToRespin<TResponse>(Respins, ResponseHolder);
        protected virtual StopToBeginRespins<TResponse> CreateStopToBeginRespins() => new StopToBeginRespins<TResponse>(BeginRespins, ResponseHolder);
        protected virtual StopToEndRespins<TResponse> CreateStopToEndRespins() => new StopToEndRespins<TResponse>(EndOfRespins, ResponseHolder);
        protected virtual StopToRespins<TResponse> CreateStopToRespins() => new StopToRespins<TResponse>(Respins, ResponseHolder);
        /// <summary>
        /// Idle comes from the base machine, so its value is read when CreateTransitions calls this
        /// factory.
        /// </summary>
        protected virtual EndRespinsToIdle<TResponse> CreateEndRespinsToIdle() => new EndRespinsToIdle<TResponse>(Idle, ResponseHolder);
    }
}
