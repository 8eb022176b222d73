// Stand-in for the reel engine's game state machine (ReelsEngine.BaseGame.StateMachine.GameStateMachine<T>): the states a slot
// goes through with its responses, and the transitions between them. The start-game response enters InitGame, which goes on
// to Idle; a spin (DoSpin) goes from Idle through BeginMakeRequest to MakeRequest (the spin requestor asks the server on the
// way); its response is pushed to the response holder and leads to Stopping (the reels stop on it), Stop, RegularSpin and back to
// Idle. Each transition plays the animation the components set on it (built from the response it fires on) at once, as
// there is nothing to render, then raises Finished; a state's subscribers hear it exited and entered with the responses.
// The request is made on the way from BeginMakeRequest to MakeRequest (on the game loop's next turn), which is entered with its response.
// A response that starts a bonus game, a scatter game or free (gift) spins leads from Stop to their states (Bonus, Scatter,
// BeginFreeSpins), free spins are spun one after another from FreeSpin, and the last leads to EndOfFreeSpins. A respin machine's
// response that starts respins leads from Stopping to its respin states, whose respins are requested one after another until
// the last leads to the end of the respins. The states
// whose components show something first (a popup, the bonus game) wait there until a component resumes the machine. A
// start-game response that left a bonus game or free spins unfinished leads from InitGame to their recovery (the bonus game
// first), which waits to be resumed: recovered free spins go on as free spins; a recovered bonus game goes on to the bonus
// game, or to Idle once it is ignored (its response no longer a bonus). The gift spins' and the scatter's recoveries and the
// request straight to the bonus game are made (the components set their animations), but not in play.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Fsm;
using ReelsEngine.BaseGame.StateMachine.States;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using XLog;

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class GameStateMachine<T>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("GameStateMachine");

        // The transitions a spin fires (the others fire by themselves when their state is entered).
        private readonly HashSet<AbstractTransition> _spinTransitions = new HashSet<AbstractTransition>();
        private ResponseState<T> _current;
        private ResponseTransition<T> _beginMakeRequestToMakeRequest;
        private ResponseTransition<T> _stoppingToStop;
        private ResponseTransition<T> _beginGiftSpinToGiftSpin;
        // The states left only when the machine is resumed (by the component that shows what they start), and whether it
        // was resumed while it was entering the state it is in.
        private readonly HashSet<BaseState> _waitingStates = new HashSet<BaseState>();
        private bool _resumed;
        private bool _firing;
        // A spin asked while the machine was entering a state (an autospin's next one, asked as Idle is entered).
        private bool _spinAsked;
        private bool _disposed;

        public GameStateMachine() { }

        public GameStateMachine(global::Monosyne.Game game, global::Monosyne.IFramePulse pulse, ISpinRequestor<T> spinRequestor)
        {
            Game = game;
            SpinRequestor = spinRequestor;
            ResponseHolder = new ResponseHolder<T>();
            // The machine's actions are played at once (nothing is rendered), so its states do not wait on the pulse.
            Stm = new BaseState(nameof(GameStateMachine<T>));
            CreateStates();
            CreateTransitions();
            _waitingStates.UnionWith(new BaseState[] { BeginFreeSpins, EndOfFreeSpins, BeginGiftSpins, Bonus, BonusRecovery, Scatter, FreeSpinRecovery, GiftSpinRecovery });
        }

        public virtual dynamic Game { get; set; }
        public virtual ISpinRequestor<T> SpinRequestor { get; set; }
        public virtual BaseState Stm { get; set; }
        public virtual ResponseHolder<T> ResponseHolder { get; set; }

        /// <summary>The state the machine is in.</summary>
        public ResponseState<T> CurrentState => _current;

        public virtual ResponseState<T> InitGame { get; set; }
        public virtual ResponseState<T> Idle { get; set; }
        public virtual ResponseState<T> BeginMakeRequest { get; set; }
        public virtual MakeRequest<T> MakeRequest { get; set; }
        public virtual ResponseState<T> Stopping { get; set; }
        public virtual ResponseState<T> ImmediatelyStop { get; set; }
        public virtual ResponseState<T> Stop { get; set; }
        public virtual ResponseState<T> RegularSpin { get; set; }
        public virtual ResponseState<T> FreeSpin { get; set; }
        public virtual ResponseState<T> FreeSpinRecovery { get; set; }
        public virtual ResponseState<T> BeginFreeSpins { get; set; }
        public virtual ResponseState<T> EndOfFreeSpins { get; set; }
        public virtual ResponseState<T> GiftSpin { get; set; }
        public virtual ResponseState<T> GiftSpinRecovery { get; set; }
        public virtual ResponseState<T> BeginGiftSpins { get; set; }
        public virtual ResponseState<T> Bonus { get; set; }
        public virtual ResponseState<T> BonusRecovery { get; set; }
        public virtual ResponseState<T> Scatter { get; set; }

        public virtual ResponseTransition<T> InitToIdle { get; set; }
        public virtual InitToFreeSpinRecovery<T> InitToFreeSpinRecovery { get; set; }
        public virtual global::BRITEVEX.Utils.Extensions.InitToBonusRecovery<T> InitToBonusRecovery { get; set; }
        public virtual ResponseTransition<T> InitToGiftSpinRecovery { get; set; }
        public virtual ResponseTransition<T> InitToScatter { get; set; }
        public virtual ResponseTransition<T> IdleToMakeRequest { get; set; }
        public virtual ResponseTransition<T> FreeSpinToMakeRequest { get; set; }
        public virtual ResponseTransition<T> GiftSpinToMakeRequest { get; set; }
        public virtual ResponseTransition<T> MakeRequestToStopRegularSpin { get; set; }
        public virtual ResponseTransition<T> MakeRequestToStopFreeSpin { get; set; }
        public virtual ResponseTransition<T> MakeRequestToStopBonus { get; set; }
        public virtual ResponseTransition<T> MakeRequestToStopScatter { get; set; }
        public virtual ResponseTransition<T> MakeRequestToStopBeginFreeSpin { get; set; }
        public virtual ResponseTransition<T> MakeRequestToStopGift { get; set; }
        public virtual MakeRequestToStopBeginGift<T> MakeRequestToStopBeginGift { get; set; }
        public virtual ResponseTransition<T> MakeRequestToBonus { get; set; }
        public virtual ResponseTransition<T> ImmediatelyStopToStop { get; set; }
        public virtual ResponseTransition<T> StopToRegularSpin { get; set; }
        public virtual ResponseTransition<T> StopToFreeSpin { get; set; }
        public virtual ResponseTransition<T> StopToGiftSpin { get; set; }
        public virtual ResponseTransition<T> StopToBonus { get; set; }
        public virtual ResponseTransition<T> StopToScatter { get; set; }
        public virtual StopToBeginFreeSpin<T> StopToBeginFreeSpin { get; set; }
        public virtual ResponseTransition<T> StopToBeginGiftSpin { get; set; }
        public virtual StopToEndFreeSpin<T> StopToEndFreeSpin { get; set; }
        public virtual StopToEndGiftFreeSpin<T> StopToEndGiftFreeSpin { get; set; }
        public virtual ResponseTransition<T> RegularSpinToIdle { get; set; }
        public virtual ResponseTransition<T> EndFreeSpinToIdle { get; set; }
        public virtual ResponseTransition<T> BeginFreeSpinToFreeSpin { get; set; }
        public virtual ResponseTransition<T> FreeSpinRecoveryToFreeSpin { get; set; }
        public virtual ResponseTransition<T> ScatterToBeginFreeSpin { get; set; }
        public virtual BonusToIdle<T> BonusToIdle { get; set; }
        public virtual ResponseTransition<T> BonusToFreeSpin { get; set; }
        public virtual ResponseTransition<T> BonusToBeginFreeSpin { get; set; }
        public virtual ResponseTransition<T> BonusToBeginGiftSpin { get; set; }
        public virtual ResponseTransition<T> BonusToGiftSpin { get; set; }
        public virtual ResponseTransition<T> BonusToScatter { get; set; }

        /// <summary>A state of the machine (one of its states).</summary>
        protected ResponseState<T> CreateState(string id) => (ResponseState<T>)Stm.AddState(new ResponseState<T>(id));

        protected virtual void CreateStates()
        {
            InitGame = CreateState(nameof(InitGame));
            Idle = CreateState(nameof(Idle));
            BeginMakeRequest = CreateState(nameof(BeginMakeRequest));
            MakeRequest = (MakeRequest<T>)Stm.AddState(new MakeRequest<T>(Stm, ResponseHolder, nameof(MakeRequest)));
            Stopping = CreateState(nameof(Stopping));
            ImmediatelyStop = CreateState(nameof(ImmediatelyStop));
            Stop = CreateState(nameof(Stop));
            RegularSpin = CreateState(nameof(RegularSpin));
            FreeSpin = CreateState(nameof(FreeSpin));
            FreeSpinRecovery = CreateState(nameof(FreeSpinRecovery));
            BeginFreeSpins = CreateState(nameof(BeginFreeSpins));
            EndOfFreeSpins = CreateState(nameof(EndOfFreeSpins));
            GiftSpin = CreateState(nameof(GiftSpin));
            GiftSpinRecovery = CreateState(nameof(GiftSpinRecovery));
            BeginGiftSpins = CreateState(nameof(BeginGiftSpins));
            Bonus = CreateState(nameof(Bonus));
            BonusRecovery = CreateState(nameof(BonusRecovery));
            Scatter = CreateState(nameof(Scatter));
        }

        protected virtual void CreateTransitions()
        {
            // In play: the start (to the recovery of what its response left unfinished, else to Idle), and a regular spin from
            // Idle back to Idle.
            InitToBonusRecovery = Add(InitGame, new global::BRITEVEX.Utils.Extensions.InitToBonusRecovery<T>(BonusRecovery, ResponseHolder));
            InitToFreeSpinRecovery = Add(InitGame, new InitToFreeSpinRecovery<T>(FreeSpinRecovery, ResponseHolder));
            InitToIdle = Add(InitGame, new ResponseTransition<T>(Idle, ResponseHolder));
            IdleToMakeRequest = Add(Idle, new ResponseTransition<T>(BeginMakeRequest, ResponseHolder));
            _spinTransitions.Add(IdleToMakeRequest);
            _beginMakeRequestToMakeRequest = Add(BeginMakeRequest, new ResponseTransition<T>(MakeRequest, ResponseHolder));
            MakeRequestToStopRegularSpin = Add(MakeRequest, CreateMakeRequestToStopRegularSpinTransition());
            _stoppingToStop = Add(Stopping, new ResponseTransition<T>(Stop, ResponseHolder));
            ImmediatelyStopToStop = Add(ImmediatelyStop, new ResponseTransition<T>(Stop, ResponseHolder));
            StopToRegularSpin = Add(Stop, CreateStopToRegularSpinTransition());
            RegularSpinToIdle = Add(RegularSpin, new ResponseTransition<T>(Idle, ResponseHolder));

            // A spin's response that starts a bonus game, a scatter game or free (gift) spins, or a free spin's: from the
            // request through Stopping and Stop to the state it leads to (each transition's test says which response it takes).
            MakeRequestToStopFreeSpin = Add(MakeRequest, CreateMakeRequestToStopFreeSpinTransition());
            MakeRequestToStopBonus = Add(MakeRequest, new When(Stopping, ResponseHolder, (r, p) => SpinResponseTests.IsBonus(r)));
            MakeRequestToStopScatter = Add(MakeRequest, CreateMakeRequestToStopScatterTransition());
            MakeRequestToStopBeginFreeSpin = Add(MakeRequest, new When(Stopping, ResponseHolder,
                (r, p) => SpinResponseTests.BeginsFreeSpins(r) && !SpinResponseTests.IsGift(r)));
            MakeRequestToStopGift = Add(MakeRequest, new When(Stopping, ResponseHolder,
                (r, p) => SpinResponseTests.IsPlain(r) && SpinResponseTests.FreeSpins(p) > 0 && SpinResponseTests.IsGift(p)));
            MakeRequestToStopBeginGift = Add(MakeRequest, new MakeRequestToStopBeginGift<T>(Stopping, ResponseHolder));
            StopToBonus = Add(Stop, new When(Bonus, ResponseHolder, (r, p) => SpinResponseTests.IsBonus(r)));
            StopToScatter = Add(Stop, CreateStopToScatterTransition());
            StopToBeginFreeSpin = Add(Stop, CreateStopToBeginFreeSpinTransition());
            StopToBeginGiftSpin = Add(Stop, new When(BeginGiftSpins, ResponseHolder,
                (r, p) => SpinResponseTests.BeginsFreeSpins(r) && SpinResponseTests.IsGift(r)));
            StopToEndFreeSpin = Add(Stop, new StopToEndFreeSpin<T>(EndOfFreeSpins, ResponseHolder));
            StopToEndGiftFreeSpin = Add(Stop, new StopToEndGiftFreeSpin<T>(EndOfFreeSpins, ResponseHolder));
            StopToFreeSpin = Add(Stop, new When(FreeSpin, ResponseHolder,
                (r, p) => SpinResponseTests.IsPlain(r) && SpinResponseTests.FreeSpins(r) > 0 && !SpinResponseTests.IsGift(r)));
            StopToGiftSpin = Add(Stop, new When(GiftSpin, ResponseHolder,
                (r, p) => SpinResponseTests.IsPlain(r) && SpinResponseTests.FreeSpins(r) > 0 && SpinResponseTests.IsGift(r)));
            // Free (gift) spins: the start goes on to them when resumed (after its popup); each is spun by itself, as the
            // engine plays them; the end goes back to Idle when resumed (after its popup).
            BeginFreeSpinToFreeSpin = Add(BeginFreeSpins, new ResponseTransition<T>(FreeSpin, ResponseHolder));
            _beginGiftSpinToGiftSpin = Add(BeginGiftSpins, new ResponseTransition<T>(GiftSpin, ResponseHolder));
            FreeSpinToMakeRequest = Add(FreeSpin, new ResponseTransition<T>(BeginMakeRequest, ResponseHolder));
            GiftSpinToMakeRequest = Add(GiftSpin, new ResponseTransition<T>(BeginMakeRequest, ResponseHolder));
            _spinTransitions.Add(FreeSpinToMakeRequest);
            _spinTransitions.Add(GiftSpinToMakeRequest);
            EndFreeSpinToIdle = Add(EndOfFreeSpins, new ResponseTransition<T>(Idle, ResponseHolder));
            // The bonus game's state: left when resumed (once the game has ended) for what its response says next.
            BonusToScatter = Add(Bonus, new When(Scatter, ResponseHolder, (r, p) => SpinResponseTests.IsScatter(r)));
            BonusToBeginFreeSpin = Add(Bonus, new When(BeginFreeSpins, ResponseHolder,
                (r, p) => SpinResponseTests.BeginsFreeSpins(r) && !SpinResponseTests.IsGift(r)));
            BonusToBeginGiftSpin = Add(Bonus, new When(BeginGiftSpins, ResponseHolder,
                (r, p) => SpinResponseTests.BeginsFreeSpins(r) && SpinResponseTests.IsGift(r)));
            BonusToFreeSpin = Add(Bonus, new When(FreeSpin, ResponseHolder, (r, p) =>
                !SpinResponseTests.IsScatter(r) && !SpinResponseTests.BeginsFreeSpins(r) && SpinResponseTests.FreeSpins(r) > 0 && !SpinResponseTests.IsGift(r)));
            BonusToGiftSpin = Add(Bonus, new When(GiftSpin, ResponseHolder, (r, p) =>
                !SpinResponseTests.IsScatter(r) && !SpinResponseTests.BeginsFreeSpins(r) && SpinResponseTests.FreeSpins(r) > 0 && SpinResponseTests.IsGift(r)));
            BonusToIdle = Add(Bonus, new BonusToIdle<T>(Idle, ResponseHolder));
            // The scatter game's state: left when resumed, for free spins when its response begins them.
            ScatterToBeginFreeSpin = Add(Scatter, new When(BeginFreeSpins, ResponseHolder,
                (r, p) => (r as ReelNetAPI.SpinResponse)?.FreeSpins?.IsBegin == true));
            Add(Scatter, CreateScatterToRegularSpinTransition());

            // The recoveries: left when resumed (free spins once their recovery is shown, a bonus game once the player chose).
            FreeSpinRecoveryToFreeSpin = Add(FreeSpinRecovery, new ResponseTransition<T>(FreeSpin, ResponseHolder));
            Add(BonusRecovery, new When(Bonus, ResponseHolder, (r, p) => SpinResponseTests.IsBonus(r)));
            Add(BonusRecovery, new When(Idle, ResponseHolder, (r, p) => !SpinResponseTests.IsBonus(r)));

            // Made for the components to set their animations on; the recovery of a game left in gift spins or a scatter is
            // not in play (their start-game responses' tests are not written), nor the request straight to the bonus game.
            InitToGiftSpinRecovery = new ResponseTransition<T>(GiftSpinRecovery, ResponseHolder);
            InitToScatter = new ResponseTransition<T>(Scatter, ResponseHolder);
            MakeRequestToBonus = new ResponseTransition<T>(Bonus, ResponseHolder);
        }

        protected virtual StopToBeginFreeSpin<T> CreateStopToBeginFreeSpinTransition() => new StopToBeginFreeSpin<T>(BeginFreeSpins, ResponseHolder);
        protected virtual global::BRITEVEX.Machines.Slots.Components.FakeReels.States.ScatterToRegularSpin<T> CreateScatterToRegularSpinTransition() => new global::BRITEVEX.Machines.Slots.Components.FakeReels.States.ScatterToRegularSpin<T>(RegularSpin, ResponseHolder);
        protected virtual MakeRequestToStopScatter<T> CreateMakeRequestToStopScatterTransition() => new MakeRequestToStopScatter<T>(Stopping, ResponseHolder);
        protected virtual StopToScatter<T> CreateStopToScatterTransition() => new StopToScatter<T>(Scatter, ResponseHolder);
        protected virtual MakeRequestToStopRegularSpin<T> CreateMakeRequestToStopRegularSpinTransition() => new MakeRequestToStopRegularSpin<T>(Stopping, ResponseHolder);
        protected virtual StopToRegularSpin<T> CreateStopToRegularSpinTransition() => new StopToRegularSpin<T>(RegularSpin, ResponseHolder);
        protected virtual MakeRequestToStopFreeSpin<T> CreateMakeRequestToStopFreeSpinTransition() => new MakeRequestToStopFreeSpin<T>(Stopping, ResponseHolder);

        private TTransition Add<TTransition>(ResponseState<T> source, TTransition transition) where TTransition : AbstractTransition
        {
            source.AddTransition(transition);
            return transition;
        }

        /// <summary>The start-game response enters InitGame; the machine goes on from there.</summary>
        public virtual void EnterToInitState(global::BRITEVEX.Machines.Networking.Model.StartGameResponseEx response)
        {
            var start = (T)(object)response;
            ResponseHolder.CurrentResponse = start;
            Enter(InitGame, start, ResponseHolder.PreviousResponse);
            Run(new ResponseEvent<T>(start));
        }

        /// <summary>A spin: from Idle (or a free or gift spin) to the request, whose response the machine goes on with.</summary>
        public virtual void DoSpin()
        {
            if (_disposed || _current == null)
                return;
            if (_firing)
            {
                _spinAsked = true;
                return;
            }
            var e = new ResponseEvent<T>(ResponseHolder.CurrentResponse);
            if (FireSpin(e))
                Run(e);
        }

        private bool FireSpin(ResponseEvent<T> e) => Fire(_current.Transitions().OfType<ResponseTransition<T>>()
            .FirstOrDefault(t => _spinTransitions.Contains(t) && t.SourceState == _current), e);

        /// <summary>The reels are stopped at once when they spin (they stop as soon as the response is in, as nothing is rendered).</summary>
        public virtual void DoStop()
        {
        }

        /// <summary>The machine goes on from the state it is in with the response (after a bonus game).</summary>
        public virtual void DoStart(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse)
        {
            if (_disposed || _current == null)
                return;
            var response = (T)(object)currentResponse;
            ResponseHolder.Push(response);
            Run(new ResponseEvent<T>(response));
        }

        /// <summary>
        /// The machine goes on from the state it is in (a state that waits is left); resumed while it enters a state, it goes
        /// on once the state is entered.
        /// </summary>
        public virtual void Resume()
        {
            if (_disposed || _current == null)
                return;
            if (_firing)
            {
                _resumed = true;
                return;
            }
            _resumed = true;
            Run(new ResponseEvent<T>(ResponseHolder.CurrentResponse));
        }

        /// <summary>To the bonus state with the current response.</summary>
        public virtual void ToBonus()
        {
            if (_disposed || _current == null)
                return;
            _current.Exit();
            Enter(Bonus, ResponseHolder.CurrentResponse, ResponseHolder.PreviousResponse);
        }

        public virtual void Dispose()
        {
            _disposed = true;
        }

        /// <summary>
        /// Fires the transitions of each state entered that accept the response event, until a state that waits: Idle (for a
        /// spin), BeginMakeRequest (for the response, asked of the spin requestor here), a state that waits to be resumed
        /// (until it is) or a state none of whose transitions accepts it. A free (gift) spin is spun at once.
        /// </summary>
        private void Run(ResponseEvent<T> e)
        {
            while (!_disposed && _current != null)
            {
                // A spin asked while the state was entered is made once it is (from Idle or a free spin).
                if (_spinAsked)
                {
                    _spinAsked = false;
                    if (FireSpin(e = new ResponseEvent<T>(ResponseHolder.CurrentResponse)))
                        continue;
                }
                if (_current == BeginMakeRequest)
                {
                    Request();
                    return;
                }
                if (_waitingStates.Contains(_current) && !_resumed)
                    return;
                _resumed = false;
                // A respin goes on to its request by an engine transition of the respin state (not a response's), as a spin does.
                if (_current.Transitions().OfType<Events.RepostTransition>().Any(t => t.SourceState == _current && t.TargetState == (object)MakeRequest))
                {
                    _current.Exit();
                    Enter(BeginMakeRequest, ResponseHolder.CurrentResponse, ResponseHolder.PreviousResponse);
                    continue;
                }
                // A state left by a request transition (a free-fall slot's respin) asks its spin requestor for the response.
                var request = _current.Transitions().OfType<MakeRequestTransition<T>>().FirstOrDefault(t => t.SourceState == _current);
                if (request != null)
                {
                    Request(request.SpinRequestor, request);
                    return;
                }
                var spin = _current == FreeSpin || _current == GiftSpin;
                // The respins' ways out of Stopping (to their begin, next respin or end) come before the plain one to Stop, and
                // a free-fall slot's way to its respin before the plain one from RegularSpin to Idle.
                var next = _current.Transitions().OfType<ResponseTransition<T>>()
                    .Where(t => t.SourceState == _current && _spinTransitions.Contains(t) == spin)
                    .OrderBy(t => t == _stoppingToStop || t == RegularSpinToIdle)
                    .FirstOrDefault(t => Fire(t, e));
                if (next == null)
                    return;
                e = new ResponseEvent<T>(ResponseHolder.CurrentResponse);
            }
        }

        /// <summary>A transition of the machine's own, fired when its test accepts the response (and the one before it).</summary>
        private sealed class When : ResponseTransition<T>
        {
            private readonly Func<T, T, bool> _test;

            public When(BaseState targetState, ResponseHolder<T> responseHolder, Func<T, T, bool> test) : base(targetState, responseHolder)
            {
                _test = test;
            }

            protected override bool ResponseEventTest(ResponseEvent<T> re) => _test(re.Response, PreviousResponse);
        }

        private async void Request(ISpinRequestor<T> spinRequestor = null, ResponseTransition<T> transition = null)
        {
            // The engine's machine runs on the game's loop: the request is made on its next turn, once all that hears the
            // spin (SpinStarted's publisher among them) has run, so an answer back at once is not handled before them.
            await Task.Yield();
            T response;
            try
            {
                response = await (spinRequestor ?? SpinRequestor).DoRequest();
            }
            catch (Exception ex)
            {
                // The requestor has reported the failed spin; the machine waits in Idle for the next one.
                Log.Error("Spin request failed", ex);
                response = default;
            }
            if (_disposed)
                return;
            if (response == null)
            {
                _current.Exit();
                Enter(Idle, ResponseHolder.CurrentResponse, ResponseHolder.PreviousResponse);
                return;
            }
            ResponseHolder.Push(response);
            var e = new ResponseEvent<T>(response);
            if (Fire(transition ?? _beginMakeRequestToMakeRequest, e))
                Run(e);
        }

        /// <summary>
        /// The transition fires when its test accepts the event: the state it leaves is exited, its animation (built from the
        /// response) is played, Finished is raised and its target state is entered with the responses.
        /// </summary>
        private bool Fire(ResponseTransition<T> transition, ResponseEvent<T> e)
        {
            if (transition == null || transition.SourceState != _current || !transition.TryFire(e))
                return false;
            _firing = true;
            try
            {
                _current.Exit();
                var animation = transition.Action;
                if (animation != null)
                {
                    animation.Begin();
                    if (!animation.IsDone)
                        animation.End();
                }
                transition.Finish();
                _resumed = false;
                Enter((ResponseState<T>)transition.TargetState, ResponseHolder.CurrentResponse, ResponseHolder.PreviousResponse);
            }
            finally
            {
                _firing = false;
            }
            return true;
        }

        private void Enter(ResponseState<T> state, T current, T previous)
        {
            _current = state;
            Stm.SendEvent(state.Id);
            state.Enter(current, previous);
        }
    }
}
