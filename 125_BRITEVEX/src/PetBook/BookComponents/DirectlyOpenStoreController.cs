/*
 * Relays a PetBook request to the in-game store. Once the controller is initialized, each
 * BRITEVEX.OpenPetStore event on the BRITEVEX.PetBook channel is republished as
 * ShowInGameStoreDirectly with an empty payload, and disposal drops the subscription.
 */
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Serializable;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using BRITEVEX.PetBook.Models.BookComponentConfigs;

namespace BRITEVEX.PetBook.BookComponents
{
    public class DirectlyOpenStoreController : BookComponentBase<DirectlyOpenStoreConfig>, IOptionalBookComponent
    {
        private readonly IEventBusService _eventBusService;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public DirectlyOpenStoreController(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
        }
        
        /// <summary>
        /// The subscription is made at initialize rather than in the constructor, so OpenStore is
        /// never called before the controller's lifecycle begins.
        /// </summary>
        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.PetBook",
                "BRITEVEX.OpenPetStore", OpenStore));
        }

        void OpenStore()
        {
            _eventBusService.SerializeAndPublish(
                "BRITEVEX.InGameStore", "ShowInGameStoreDirectly", UnitSerializable.Nothing);
        }
        
        /// <summary>
        /// Every handle is disposed and then the list is cleared, so a second dispose finds nothing
        /// left to release.
        /// </summary>
        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }
    }
}
