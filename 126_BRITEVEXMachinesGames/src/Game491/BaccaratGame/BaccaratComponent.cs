/*
 * Drives the baccarat side game that runs beside the slot, talking to it through event bus
 * messages on the "BRITEVEX.Baccarat" topic. On start it disables the info button and sends the
 * init data. The button is enabled only after the side game reports it is initialized. A restore
 * request is sent once a restore is available and either the welcome sound has finished or free
 * spins have ended. When the show-baccarat event arrives, the component animates the indicator and
 * plays one random voice sound. It then announces a new coin, or defers that announcement to the
 * end of free spins when the next spin starts them.
 */
using System;
using BRITEVEX.Baccarat.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Controllers.Infra.Events;
using EventBus;
using EventBus.Extensions;
using EventBus.Serializable;
using Monosyne;
using Monosyne.Components.Infra.GameInitialization;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Renvatra.Contracts;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.StaticAssetsLoadingSettings;

namespace BRITEVEX.Machines.Games.Game491.BaccaratGame
{
    public class BaccaratComponent : SlotComponentBase
    {
        /// <summary>
        /// Handled in HandleEvent, where it triggers OnProgressReseted.
        /// </summary>
        public static string ShowBaccaratActionEvent = "ShowBaccaratActionEvent";
        
        private readonly Random _random;
        private readonly IEventBusService _eventBusService;
        /// <summary>
        /// Holds the event bus subscriptions made in OnInitialize; OnDispose disposes and clears
        /// them.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;

        private ButtonNode _iButton;
        private ControlNode _randomSounds;
        private ControlNode _winIndicator;
        
        /// <summary>
        /// Set once the side game reports BaccaratInitialized; until then EnableInfoButton does
        /// nothing.
        /// </summary>
        private bool _baccaratInitialized;
        private bool _welcomeSoundFinished;
        /// <summary>
        /// Set when the side game offers a restore, and cleared after the restore request is
        /// published, so each offer produces at most one request.
        /// </summary>
        private bool _baccaratRestoreAvailable;
        /// <summary>
        /// Set when a new coin arrives just before the first free spin; FreeSpinsEnded publishes
        /// the deferred coin and clears it.
        /// </summary>
        private bool _showNewCoinAddedAfterFreeSpins;
        private bool _freeSpinsEnded;

        public BaccaratComponent(Game game, IEventBusService eventBusService)
        {
            _random = game.Random;
            _eventBusService = eventBusService;
            _subscriptions = new List<IDisposable>();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _iButton = GameEnvironment.RootScene.BfSearch<ButtonNode>("i_button");
            _winIndicator = GameEnvironment.RootScene.BfSearch<ControlNode>("girl");
            _randomSounds = GameEnvironment.RootScene.BfSearch<ControlNode>("sound_vo");
            
            _iButton.Clicked += OnInfoButtonClicked;
            GameEnvironment.SlotState.StartAutospins += DisableInfoButton;
            GameEnvironment.SlotState.StopAutospins += EnableInfoButton;
            GameEnvironment.SlotState.StopGeneralFreeSpins += FreeSpinsEnded;
        
            _subscriptions.Add(_eventBusService.SubscribeSimple("InternalSlot", "WelcomeSoundFinished", WelcomeSoundFinished));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Baccarat", "BaccaratRestoreAvailable", BaccaratRestoreAvailable));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Baccarat", "BaccaratInitialized", BaccaratInitialized));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Baccarat", "BaccaratPopupClosed", ResetBaccaratIndication));
        }
        
        protected override void OnStart()
        {
            base.OnStart();
            
            // The button starts disabled and is enabled only after BaccaratInitialized, so
            // StopAutospins cannot enable it before the side game is ready.
            DisableInfoButton();
            
            InitBaccarat();
        }

        protected override void OnStop()
        {
            // Tells the side game to close before the base component stops.
            _eventBusService.PublishSimple("BRITEVEX.Baccarat", "BaccaratClose");
            base.OnStop();
        }

        protected override void OnDispose()
        {
            _iButton.Clicked -= OnInfoButtonClicked;
            GameEnvironment.SlotState.StartAutospins -= DisableInfoButton;
            GameEnvironment.SlotState.StopAutospins -= EnableInfoButton;
            GameEnvironment.SlotState.StopGeneralFreeSpins -= FreeSpinsEnded;
         
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            
            base.OnDispose();
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, ShowBaccaratActionEvent))
            {
                OnProgressReseted();
                // The event stops here and is not passed to the base handler.
                return false;
            }

            return base.HandleEvent(e);
        }

        /// <summary>
        /// Runs as async void from HandleEvent, so the caller does not wait for the delay or the
        /// sound; IsControllerAlive is checked after each await because the component may have
        /// stopped meanwhile.
        /// </summary>
        private async void OnProgressReseted()
        {
            _winIndicator.PostStateMachineEvent("anim");
            
            // When free spins are about to begin, the coin announcement is deferred to
            // FreeSpinsEnded, and no delay or sound is played now.
            if (CurrentResponse.Spin.NextSpinWillBeFirstFreeSpin)
            {
                _showNewCoinAddedAfterFreeSpins = true;
                return;
            }
            
            await Task.Delay(1000);
            
            if (IsControllerAlive)
            {
                // Random.Next(0, 5) excludes its upper bound, so the state name is one of play_0
                // to play_4.
                await _randomSounds.PostStateMachineEventAsync($"play_{_random.Next(0, 5)}");
            }

            if (IsControllerAlive)
            {
                _eventBusService.PublishSimple("BRITEVEX.Baccarat", "BaccaratNewCoin");
            }
        }
        
        /// <summary>
        /// Runs when the side game's popup closes, putting both the indicator and the sound node
        /// back to their default state.
        /// </summary>
        private void ResetBaccaratIndication()
        {
            _winIndicator.PostStateMachineEvent("default");
            _randomSounds.PostStateMachineEvent("default");
        }

        private void InitBaccarat()
        {
            // The feature id is built from the game id; for example, a GameId of 491 gives
            // "machine-491-baccarat".
            var baccaratData = new BaccaratInitData
            {
                FeatureId = $"machine-{GameId}-baccarat",
                GameId = GameId,
                Lines = 50,
                ResId = 242
            };

            _eventBusService.SerializeAndPublish("BRITEVEX.Baccarat", "BaccaratInit", baccaratData);
        }

        private void BaccaratInitialized()
        {
            _baccaratInitialized = true;
            EnableInfoButton();
        }

        private void WelcomeSoundFinished()
        {
            _welcomeSoundFinished = true;
            RestoreBaccarat();
        }

        private void RestoreBaccarat()
        {
            // A restore needs either the welcome sound or the end of free spins first, so a
            // restore offered before either one waits until one of them calls this method.
            if (!_freeSpinsEnded && !_welcomeSoundFinished)
            {
                return;
            }

            if (!_baccaratRestoreAvailable)
            {
                return;
            }

            _eventBusService.PublishSimple("BRITEVEX.Baccarat", "BaccaratRestore");

            // Cleared after publishing, so later calls from WelcomeSoundFinished or FreeSpinsEnded
            // do not send a second restore for the same offer.
            _baccaratRestoreAvailable = false;
        }

        private void BaccaratRestoreAvailable()
        {
            _baccaratRestoreAvailable = true;
            RestoreBaccarat();
        }

        private void DisableInfoButton()
        {
            _iButton.PostStateMachineEvent("dis");
            _iButton.Disabled = true;
        }

        /// <summary>
        /// Guarded so neither StopAutospins nor any other caller can enable the button before the
        /// side game is initialized.
        /// </summary>
        private void EnableInfoButton()
        {
            if (!_baccaratInitialized)
            {
                return;
            }

            _iButton.PostStateMachineEvent("up");
            _iButton.Disabled = false;
        }

        private void OnInfoButtonClicked()
        {
            _eventBusService.PublishSimple("BRITEVEX.Baccarat", "BaccaratInfo");
        }

        private void FreeSpinsEnded(SpinResponseEx response)
        {
            // A coin deferred by OnProgressReseted is published here, at the end of free spins,
            // without the indicator delay or voice sound.
            if (_showNewCoinAddedAfterFreeSpins)
            {
                _eventBusService.PublishSimple("BRITEVEX.Baccarat", "BaccaratNewCoin");
                _showNewCoinAddedAfterFreeSpins = false;
            }
            
            // Recorded before the restore check, so a restore offered later in the session passes
            // RestoreBaccarat's first condition at once.
            _freeSpinsEnded = true;

            if (!_baccaratRestoreAvailable)
            {
                return;
            }
                
            RestoreBaccarat();
        }
    }
}
