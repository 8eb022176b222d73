/*
 * Creates and hosts the store controller named in init requests from the event bus. OnInitialize
 * subscribes the same handler to two topic/event pairs, so either one starts a store. The StoreId
 * picks a factory from a fixed map, and the new controller is attached as a child before it
 * receives the init data. At most one store exists at a time. It is removed when a new init
 * arrives, when the slot reports SlotDisposed, and when this controller is disposed.
 */
using System;
using System.Collections.Generic;
using Autofac;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.InGameStore.Api.EventBus.PetStore;
using BRITEVEX.InGameStore.Contracts;
using BRITEVEX.InGameStore.Model;
using BRITEVEX.InGameStore.View;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.InGameStore.Controller
{
    public class InGameStoreRootController : ControllerBase
    {
        private readonly EventBus.IEventBusService _eventBusService;
        private readonly ControllerFactory _controllerContext;
        private StoreControllerBase _controller;

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        /// <summary>
        /// Maps each StoreId string to a factory. An id that is not listed throws
        /// KeyNotFoundException in OnInitInGameStore, after the previous store has already been
        /// removed.
        /// </summary>
        private readonly Dictionary<string, Func<ControllerFactory, SF.Common.UI.IViewContext, StoreControllerBase>>
            _storesControllers =
                new Dictionary<string, Func<ControllerFactory, SF.Common.UI.IViewContext, StoreControllerBase>>
                {
                    {"EvroTecStore", CreateController<EvroTecStoreController>},
                    {"PetStore", CreateController<PetStoreController>},
                    {"PuzzleStore", CreateController<PuzzleStoreController>},
                    {"AstrologyStarPointsStore", CreateController<AstrologyStarPointsStoreController>},
                    {"SlotoHeroesStore", CreateController<SlotoHeroesStoreController>}
                };

        public InGameStoreRootController(EventBus.IEventBusService eventBusService, ControllerFactory controllerContext)
        {
            _eventBusService = eventBusService;
            _controllerContext = controllerContext;
        }

        protected override void OnInitialize()
        {
            _subscriptions.Add(
                _eventBusService.SubscribeDeserializableData<InGameStoreInitDto>(
                    "BRITEVEX.InGameStoreTopic",
                    "BRITEVEX.InitInGameStore", OnInitInGameStore));

            _subscriptions.Add(
                _eventBusService.SubscribeDeserializableData<InGameStoreInitDto>(
                    "BRITEVEX.InGameStore", "InitInGameStore", OnInitInGameStore));

            // A slot disposal drops the current store, but these subscriptions stay active for
            // later inits.
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:SlotActivities",
                "SlotDisposed", OnSlotDisposed));
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Event subscriptions are disposed before the child store is removed.
        /// </summary>
        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            TryToRemoveExistStoreController();
        }

        /// <summary>
        /// Builds the store through the controller factory with a null argument to CreateEx and
        /// binds it to the given view context.
        /// </summary>
        private static T CreateController<T>(ControllerFactory factory, SF.Common.UI.IViewContext context)
            where T : StoreControllerBase
        {
            return factory.CreateEx<T>(null)
                .WithContext(context).Build();
        }

        private void OnSlotDisposed()
        {
            TryToRemoveExistStoreController();
        }

        private void OnInitInGameStore(InGameStoreInitDto initDto)
        {
            // The new controller is added as a child so it follows this controller's lifecycle.
            // A store already attached is removed first, so the field holds the only one.
            TryToRemoveExistStoreController();
            _controller = _storesControllers[initDto.StoreId].Invoke(_controllerContext, ViewContext);

            AddController(_controller);
            // InitStore runs only after AddController, so the store is already attached when it
            // receives its data.
            _controller.InitStore(initDto);
        }

        /// <summary>
        /// Clearing the field makes repeated calls harmless; the second call finds null and does
        /// nothing.
        /// </summary>
        private void TryToRemoveExistStoreController()
        {
            if (_controller != null)
            {
                RemoveController(_controller);
                _controller = null;
            }
        }
    }
}
