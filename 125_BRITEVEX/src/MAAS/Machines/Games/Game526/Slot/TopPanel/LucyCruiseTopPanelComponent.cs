/*
 * Drives the slot's top panel. It attaches or detaches the shop button's click handler when lock
 * or unlock events arrive on the event bus. It switches the panel container's state when free
 * spins start or stop. A shop click publishes a feature event. AddConfiguration must be called
 * before OnInitialize, which reads the configuration for both the event names and the node ids.
 * OnStart attaches the shop handler unconditionally; a later lock event removes it, and OnStop
 * removes everything and disposes the subscriptions.
 */
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Contracts;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Logging;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Texturing.Pool;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Common;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Payments.API.Contracts.Command;
using BRITEVEX.Payments.API.Model;
using SF.Common.Controllers.Infra;



namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.TopPanel
{
    public class LucyCruiseTopPanelComponent : SlotComponentBase
    {
        public LucyCruiseTopPanelComponent(IEventBusPublisher eventBusPublisher,
                                            ICommandFactory commandFactory,
                                            IEventBusService eventBusService)
        {
            _eventBusPublisher = eventBusPublisher;
            _commandFactory = commandFactory;
            _eventBusService = eventBusService;
            _subscribers = new List<IDisposable>();
        }

        public void AddConfiguration(ISlotsComponents526Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // These subscriptions are disposed and cleared in OnStop.
            _subscribers.Add(_eventBusService.SubscribeSimple(_configuration.LucyCruiseStoreButtonTopic, _configuration.UnlockStoreButtonEvent, EnableStoreButton));
            _subscribers.Add(_eventBusService.SubscribeSimple(_configuration.LucyCruiseStoreButtonTopic, _configuration.LockStoreButtonEvent, DisableStoreButton));

            _topPanelContainer = GameEnvironment.RootScene.BfSearch<ControlNode>(_configuration.TopPanelContainerId);
            _gemsBtn = GameEnvironment.RootScene.BfSearch<ButtonNode>(_configuration.GemsButtonId);
            _shopBtn = GameEnvironment.RootScene.BfSearch<ButtonNode>(_configuration.ShopButtonId);       
        }


        #region Common
        private void DisableStoreButton()
        {
            // The lock and the flag together keep OnShopButtonClicked attached at most once, and
            // detach it only when it is attached.
            lock (_lock)
            {
                if (_shopBtnClickHandlerAdded)
                {
                    _shopBtn.Clicked -= OnShopButtonClicked;
                    _shopBtnClickHandlerAdded = false;
                }
            }
        }

        private void EnableStoreButton()
        {
            lock (_lock)
            {
                if (!_shopBtnClickHandlerAdded)
                {
                    _shopBtn.Clicked += OnShopButtonClicked;
                    _shopBtnClickHandlerAdded = true;
                }
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            _shopBtn.Clicked += OnShopButtonClicked;
            // The flag is set so a later lock event detaches this handler.
            _shopBtnClickHandlerAdded = true;
            GameEnvironment.SlotState.StartGeneralFreeSpins += OnStartFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins += OnStopFreeSpins;
        }

        protected override void OnStop()
        {
            _shopBtn.Clicked -= OnShopButtonClicked;
            _shopBtnClickHandlerAdded = false;
            GameEnvironment.SlotState.StartGeneralFreeSpins -= OnStartFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins -= OnStopFreeSpins;
            _subscribers.DisposeAll();
            _subscribers.Clear();
        }

        protected void OnStartFreeSpins(SpinResponseEx spinResponseEx)
        {
            // Example: a FreeSpinModeId of 2 sends "fs_2" to the panel container's state machine.
            _topPanelContainer.StateMachine.SendEvent(new ParamEvent<string>($"fs_{spinResponseEx.FreeSpinModeId}"));
        }

        protected void OnStopFreeSpins(SpinResponseEx spinResponseEx)
        {
            // Returns the panel to its "base" state when free spins stop.
            _topPanelContainer.StateMachine.SendEvent(new ParamEvent<string>("base"));
        }

        private void OnShopButtonClicked()
        {
            // Clicking the shop button opens nothing directly; it only publishes this event.
            _eventBusPublisher.Publish("FeatureInfo", "Buy", "shop");
        }

        private void OnGemsButtonPressed(ContainerNode sceneObject, AbstractTouchEvent abstractTouchEvent)
        {
            // Only a TouchEvent opens the gems page, with the top panel as the transaction source.
            if (abstractTouchEvent is TouchEvent)
            {
                _commandFactory.Get<IOpenGemsPageCommand>().Execute(this, TransactionSourceType.TopPanel, "");
            }
        }
        #endregion

        private ISlotsComponents526Configuration _configuration;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IEventBusService _eventBusService;
        private readonly object _lock = new object();
        /// <summary>
        /// Tracks whether OnShopButtonClicked is attached; it is changed under _lock in the event
        /// handlers.
        /// </summary>
        private bool _shopBtnClickHandlerAdded;
        private readonly ICommandFactory _commandFactory;
        private ControlNode _topPanelContainer;
        private ButtonNode _gemsBtn;
        private ButtonNode _shopBtn;
        private readonly List<IDisposable> _subscribers;
    }
}
