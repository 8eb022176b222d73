/*
 * Creates and tears down a single pet book instance in response to event bus messages. Init data
 * is first converted to a PetBookAndComponentsConfig, while the config message is used as is. Both
 * paths reach CreatePetBookInstance, which builds the instance from the parent Autofac scope,
 * starts it and hands its PetBookController to AddController. Only one instance exists at a time:
 * a second init is logged and ignored until SlotDisposed or OnDispose removes the current one.
 */
using System;
using System.Collections.Generic;
using Autofac;
using BRITEVEX.PetBook.API.Dto;
using BRITEVEX.PetBook.Models.BookComponentConfigs;
using BRITEVEX.PetBook.Registration;
using EventBus;
using EventBus.Extensions;
using EventBus.Serializable;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using XLog;
using Monosyne.Ext;

namespace BRITEVEX.PetBook.Controllers
{
    public class PetBookRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("PetBookRootController");

        private readonly ILifetimeScope _parentScope;
        private readonly IEventBusSubscriber _eventBusSubscriber;

        /// <summary>
        /// Null until an instance is created and again after removal; CreatePetBookInstance uses it
        /// to refuse a second instance.
        /// </summary>
        private PetBookInstance _petBookInstance;

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public PetBookRootController(IEventBusSubscriber eventBusSubscriber, ILifetimeScope parentScope)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _parentScope = parentScope;
        }

        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusSubscriber.SubscribeDeserializableData<PetBookInitDataDto>("BRITEVEX.PetBook", "BRITEVEX.InitializePetBook", InitPetBookController));
            _subscriptions.Add(_eventBusSubscriber.SubscribeDeserializableData<PetBookAndComponentsConfig>("BRITEVEX.PetBook", "InitializePetBookByConfig", InitPetBookControllerByConfig));
            _subscriptions.Add(_eventBusSubscriber.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", OnSlotDisposed));
        }

        protected override void OnStart()
        {
        }

        private void InitPetBookController(PetBookInitDataDto initData)
        {
            var converter = new PetBookInitConfigConverter();

            var config = converter.Convert(initData);

            CreatePetBookInstance(config);
        }

        private void InitPetBookControllerByConfig(PetBookAndComponentsConfig config)
        {
            CreatePetBookInstance(config);
        }

        private void CreatePetBookInstance(PetBookAndComponentsConfig config)
        {
            // When IsControllerAlive is false, nothing is built.
            if (!IsControllerAlive)
            {
                return;
            }

            if (_petBookInstance != null)
            {
                Log.Warn("PetBookInstance already exists.");
                // On a duplicate init, this also breaks into the debugger before returning.
                System.Diagnostics.Debugger.Break();
                return;
            }

            var builder = new PetBookInstanceBuilder();

            var petBookInstance = builder.Build(_parentScope, config);

            Log.Debug("PetBook module. Init PetBook.");
            // The instance is started before its controller is added and before the field is set.
            petBookInstance.Start();

            AddController(petBookInstance.PetBookController);

            _petBookInstance = petBookInstance;
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Subscriptions are disposed before the instance is removed.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            TryToRemovePetBookController();
        }

        private void OnSlotDisposed()
        {
            TryToRemovePetBookController();
        }

        /// <summary>
        /// Removes the controller, disposes the instance and clears the field, so a later init can
        /// build a new one; calling it again does nothing.
        /// </summary>
        private void TryToRemovePetBookController()
        {
            if(_petBookInstance != null)
            {
                RemoveController(_petBookInstance.PetBookController);
                _petBookInstance.Dispose();
                _petBookInstance = null;
            }
        }
    }
}
