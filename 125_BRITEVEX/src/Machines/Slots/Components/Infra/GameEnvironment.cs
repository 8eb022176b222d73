/*
 * Holds the shared objects that a slot game's components work with, builds a small set of feature
 * flags per slot, and tracks which play mode the slot is in. SlotStateProvider hooks into entry
 * and exit points of the game state machine and maps each one to a SlotState. On every real change
 * it raises the matching start or stop events, then StateChanged. Respin hooks are attached only
 * when the machine is one of the two respin machine types. GameEnvironment is a plain bag of
 * public fields with no checks of its own.
 */
using System;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Monosyne.Utils.Contracts;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.Lines;
using BRITEVEX.ReelsEngine;
using BRITEVEX.Contracts.Slots;
using BRITEVEX.Machines.Controllers.ButtonApp;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
using BRITEVEX.Machines.Slots.RespinsSlot;
using BRITEVEX.Machines.UI;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Components.Infra
{
    /// <summary>
    /// Every field is public and set from outside; nothing here validates or defaults them, so any
    /// of them can be null.
    /// </summary>
    public class GameEnvironment
    {
        public ReelEngine ReelEngine;
        public List<IGameConfig> GameConfigs;
        public ContainerNode RootScene;
        public ContainerNode Icons;
        public ContainerNode Sounds;
        public IIconEnumerator IconEnumerator;
        public IReelsConfig ReelConfig;
        public IReelsIconsObject IconRenderObject;
        public IReelsIconsObject AnimIconRenderObject;
        public IIconModel IconModel;
        public IReelsLinesObject LineRenderObject;
        public ILineModel LineModel;
        public IReelAnimationActivator AnticipatorActivator;
        public IReelAnimationActivator WildActivator;
        public IReelSoundModel RegularSpinSoundModel;
        public IReelSoundModel FreeSpinSoundModel;
        public IReelAnimationActivator FeatureActivator;
        public TickableObject TickableObject;
        public GameStateMachine<SpinResponseEx> GameStateMachine;
        public SlotStateProvider SlotState;
		public IFreeSpinIndicator PrimaryFreeSpinIndicator;
        public IFreeSpinIndicator SecondaryFreeSpinIndicator;
        public ISlotEventDispatcher SlotEventDispatcher;
        public ResponseHolder ResponseHolder;

        /// <summary>
        /// Returns the builder set through ActionPlanBuilder, cast with as. It yields null both
        /// when none was set and when the builder is not a T. The property's getter is private, so
        /// this is the only way to read the builder from outside.
        /// </summary>
        public T GetActionPlanBuilder<T>() where T : AbstractActionPlanBuilder {
            return ActionPlanBuilder as T;
        }

        /// <summary>
        /// Always the first entry of GameConfigs; an empty list throws ArgumentOutOfRangeException
        /// and a null list throws NullReferenceException.
        /// </summary>
        public IGameConfig GameConfig => GameConfigs[0];

        public AbstractActionPlanBuilder ActionPlanBuilder { private get; set; }
    }

    /// <summary>
    /// Immutable per-slot flags, fixed at construction.
    /// </summary>
    public class SlotContext {

        public readonly bool IsFaceliftActive;
        public readonly bool IsGameApiStubEnabled;
        public readonly bool HasExternalBonus;

        public SlotContext(bool isFaceliftActive, bool isGameApiStubEnabled, bool hasExternalBonus) {
            IsFaceliftActive = isFaceliftActive;
            IsGameApiStubEnabled = isGameApiStubEnabled;
            HasExternalBonus = hasExternalBonus;
        }
    }

    public class SlotContextInitializer : ISlotContextInitializer
    {
        private readonly global::BRITEVEX.Segmentation.API.IFeatureProvider _featureProvider;
        private readonly global::SF.Common.Settings.SettingProperty<bool> _gameApiStubEnabled;

        public SlotContextInitializer(
            global::BRITEVEX.Segmentation.API.IFeatureProvider featureProvider,
            SF.Common.Settings.UserSettingsProvider userSettingsProvider)
        {
            _featureProvider = featureProvider;
            _gameApiStubEnabled = userSettingsProvider.GetProperty<bool>("IsGameApiStubEnabled");
        }

        /// <summary>
        /// Facelift follows whether the FullScreenSlots segment is enabled. hasExternalBonus is
        /// passed through unchanged and defaults to false.
        /// </summary>
        public SlotContext Create(bool hasExternalBonus = false) {
            var isGameApiStubEnabled = false;
            var isFaceliftActive = _featureProvider.IsSegmentIdEnabled(BRITEVEX.Segmentation.API.GameFeature.FullScreenSlots);

            return new SlotContext(isFaceliftActive, isGameApiStubEnabled, hasExternalBonus);
        }
    }

    /// <summary>
    /// Tracks the slot's current mode and turns state machine transitions into higher-level events.
    /// Every event starts with an empty handler, so it can be raised without a null check.
    /// </summary>
    public class SlotStateProvider : Interfaces.IAutoSpinGetStatus {
        public event Action<SlotState, SlotState, SpinResponseEx> StateChanged = (a,b,c) => { }; 
        public event Action<SpinResponseEx> StartGeneralFreeSpins = a => { }; 
        public event Action<SpinResponseEx> StartFreeSpins = a => { }; 
        public event Action<SpinResponseEx> StartGiftFreeSpins = a => { }; 
        public event Action<SpinResponseEx> BeforeStopFreeSpins = a => { }; 
        public event Action<SpinResponseEx> StopGeneralFreeSpins = a => { }; 
        public event Action<SpinResponseEx> StopFreeSpins = a => { }; 
        public event Action<SpinResponseEx> StopGiftFreeSpins = a => { }; 
        public event Action StartAutospins = () => { };
        public event Action StopAutospins = () => { };

        public event Action<SpinResponseEx> StartGeneralRespin = a => { };
        public event Action<SpinResponseEx> StopGeneralRespin = a => { };

        private SlotState _state;

        private bool _isAutospins = false;

        private SlotStateProviderTool tool = new SlotStateProviderTool();

        public SlotState State => _state;

        public bool IsFreespins => tool.IsFreeSpinState(_state);

        public bool IsRegularFreespins => tool.IsRegularFreeSpins(_state);

        public bool IsGiftFreeSpins => tool.IsGiftFreeSpinsState(_state);

        /// <summary>
        /// Raises StartAutospins or StopAutospins only when the value actually changes; setting the
        /// same value twice raises nothing.
        /// </summary>
        public bool IsAutospins
        {
            get { return _isAutospins; }
            set
            {
                if (_isAutospins == value)
                    return;
                _isAutospins = value;
                if (value)
                    StartAutospins();
                else
                    StopAutospins();
            }
        }

        public bool IsAnyRespin => tool.IsRegularRespin(_state) || tool.IsFreespinRespin(_state);

        public bool IsRegularRespin => tool.IsRegularRespin(_state);

        public bool IsFreespinRespin => tool.IsFreespinRespin(_state);

        /// <summary>
        /// Starts in Unknown and builds the action table before any hook is attached, because
        /// SetState looks up actions in it.
        /// </summary>
        public SlotStateProvider(GameStateMachine<SpinResponseEx> stateMachine) {
            _state = SlotState.Unknown;

            InitActionList();

            stateMachine.Idle.ParamedEntering += (current, previous) => {
                SetState(current, SlotState.Regular);
            };

            // Free spin modes are set when leaving the begin state and again on entering each spin
            // or recovery. SetState ignores repeats, so only the first of these raises events.
            stateMachine.BeginFreeSpins.ParamedExited += (current, previous) => {
                SetState(current, SlotState.RegularFreespins);
            };

            stateMachine.FreeSpinRecovery.ParamedEntered += (current, previous) => {
                SetState(current, SlotState.RegularFreespins);
            };

            stateMachine.FreeSpin.ParamedEntered += (current, previous) => {
                SetState(current, SlotState.RegularFreespins);
            };

            stateMachine.GiftSpinRecovery.ParamedEntered += (current, previous) => {
                SetState(current, SlotState.GiftFreespins);
            };

            stateMachine.BeginGiftSpins.ParamedExited += (current, previous) => {
                SetState(current, SlotState.GiftFreespins);
            };

            stateMachine.GiftSpin.ParamedEntered += (current, previous) => {
                SetState(current, SlotState.GiftFreespins);
            };

            // Raised directly on entering EndOfFreeSpins, while State still holds the free spin
            // mode.
            stateMachine.EndOfFreeSpins.ParamedEntered += (current, previous) => {
                BeforeStopFreeSpins(current);
            };

            // Ends free spins without going through SetState, so the tool's transition table is
            // not consulted. StopFreeSpins always fires, and StopGeneralFreeSpins fires only if
            // the mode was regular free spins. The state is then forced to Regular, with
            // StateChanged raised even if it already was Regular.
            stateMachine.EndOfFreeSpins.ParamedExited += (current, previous) => {
                StopFreeSpins(current);

                if (tool.IsRegularFreeSpins(_state))
                    StopGeneralFreeSpins(current);

                OnStateChanged(SlotState.Regular, _state, current);
            };

            // The two respin machine types expose separate hook sets, so each is wired on its own;
            // a machine of neither type gets no respin tracking.
            if(stateMachine is ExtendedRespinGameStateMachine<SpinResponseEx>)
                ProvideRespinGameStateMachine(stateMachine);

            if(stateMachine is RespinsGameStateMachine<SpinResponseEx>)
                ProvideRespinGameStateMachineOld(stateMachine);
        }

        /// <summary>
        /// Fixed-state provider: no hooks are attached and the action table is never built, so
        /// State keeps the given value. Only IsAutospins and its events still work.
        /// </summary>
        public SlotStateProvider(SlotState state) {
            _state = state;
        }

        /// <summary>
        /// The begin, recovery and spin hooks all go to SetRespinState. On leaving EndOfRespins,
        /// the mode returns to Regular or to RegularFreespins, depending on which kind of respin
        /// was running.
        /// </summary>
        private void ProvideRespinGameStateMachine(GameStateMachine<SpinResponseEx> stateMachine) {
            var sMachine = (ExtendedRespinGameStateMachine<SpinResponseEx>)stateMachine;

            sMachine.BeginRespins.ParamedExited += (current, previous) => {
                SetRespinState(current); 
            };

            sMachine.RespinsRecovery.ParamedEntered += (current, previous) => {
                SetRespinState(current); 
            };

            sMachine.Respins.ParamedEntered += (current, previous) => {
                SetRespinState(current); 
            };

            sMachine.EndOfRespins.ParamedExited += (current, previous) => {
                if(tool.IsRegularRespin(_state))
                    SetState(current, SlotState.Regular);

                if(tool.IsFreespinRespin(_state))
                    SetState(current, SlotState.RegularFreespins);
            };

        }

        /// <summary>
        /// Same mapping as above, for the RespinsGameStateMachine type.
        /// </summary>
        private void ProvideRespinGameStateMachineOld(GameStateMachine<SpinResponseEx> stateMachine) {
            var sMachine = (RespinsGameStateMachine<SpinResponseEx>)stateMachine;

            sMachine.BeginRespins.ParamedExited += (current, previous) => {
                SetRespinState(current); 
            };

            sMachine.RespinsRecovery.ParamedEntered += (current, previous) => {
                SetRespinState(current);
            };
            
            sMachine.Respins.ParamedEntered += (current, previous) => {
                SetRespinState(current);
            };

            sMachine.EndOfRespins.ParamedExited += (current, previous) => {
                if (tool.IsRegularRespin(_state))
                    SetState(current, SlotState.Regular);

                if (tool.IsFreespinRespin(_state))
                    SetState(current, SlotState.RegularFreespins);
            };
        }

        /// <summary>
        /// A respin started during regular free spins, or one continuing a free spin respin,
        /// becomes FreespinRespin; anything else becomes RegularRespin. For example,
        /// RegularFreespins goes to FreespinRespin, while Regular and GiftFreespins both go to
        /// RegularRespin.
        /// </summary>
        private void SetRespinState(SpinResponseEx response) {
            if(tool.IsRegularFreeSpins(_state) || tool.IsFreespinRespin(_state))
                SetState(response, SlotState.FreespinRespin);
            else
                SetState(response, SlotState.RegularRespin);
        }

        /// <summary>
        /// Does nothing when the value is unchanged. Otherwise it asks the tool which key actions
        /// the previous-to-new transition implies and raises each one through the action table in
        /// the order returned. Only then does it store the new state and raise StateChanged, so key
        /// action handlers still see the old State.
        /// </summary>
        private void SetState(SpinResponseEx response, SlotState value) {
            if (_state == value)
                return;

            var previous = _state;
            var list = tool.GetKeyAction(previous, value);

            foreach(var act in list) 
                actionList[act](response);

            OnStateChanged(value, previous, response);
        }

        /// <summary>
        /// Stores the state before raising StateChanged, so subscribers that read State see the new
        /// value; it makes no equality check.
        /// </summary>
        private void OnStateChanged(SlotState value, SlotState previous, SpinResponseEx response) {
            _state = value;
            StateChanged(_state, previous, response);
        }

        /// <summary>
        /// Each entry wraps its event in a lambda that reads the event field at call time, so
        /// handlers subscribed after construction are still reached. Dictionary.Add throws on a
        /// duplicate key, so each key action maps to exactly one event.
        /// </summary>
        private void InitActionList() {
            actionList = new Dictionary<SlotStateKeyAction, Action<SpinResponseEx>>();

            actionList.Add(SlotStateKeyAction.StartGeneralFreeSpins, res => {StartGeneralFreeSpins(res);});
            actionList.Add(SlotStateKeyAction.StartFreeSpins, res => {StartFreeSpins(res);});
            actionList.Add(SlotStateKeyAction.StartGiftFreeSpins, res => {StartGiftFreeSpins(res);});
            actionList.Add(SlotStateKeyAction.BeforeStopFreeSpins, res => {BeforeStopFreeSpins(res);});
            actionList.Add(SlotStateKeyAction.StopGeneralFreeSpins, res => {StopGeneralFreeSpins(res);});
            actionList.Add(SlotStateKeyAction.StopFreeSpins, res => {StopFreeSpins(res);});
            actionList.Add(SlotStateKeyAction.StopGiftFreeSpins, res => {StopGiftFreeSpins(res);});

            actionList.Add(SlotStateKeyAction.StartGeneralRespin, res => {StartGeneralRespin(res);});
            actionList.Add(SlotStateKeyAction.StopGeneralRespin, res => {StopGeneralRespin(res);});
        }

        private Dictionary<SlotStateKeyAction, Action<SpinResponseEx>> actionList;
    }
}
