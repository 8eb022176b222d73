/*
 * Waits for an event-bus message that names the container holding the mascot and completes with
 * that container. OnInitialize subscribes to "UpdateMascotHolder" messages on the
 * "BRITEVEX.ClansMascot" channel, which are deserialized into UpdateMascotHolderDto. PrepareHolder
 * ignores messages for other presentation ids. For a matching message it finds the holder and
 * completes with the result. OnDispose ends the subscription.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Serializable;
using Monosyne.Scene.V3;
using BRITEVEX.Viper;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.Contracts;

namespace BRITEVEX.ClansMascot.Character.Holder
{
    internal class ClansMascotHolderObserverPresenter : PresenterBase<ContainerNode>
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default
            .GetLogger(nameof(ClansMascotHolderObserverPresenter));

        private readonly IEventBusService _eventBus;
        private readonly IClansMascotHolderObserverInteractor _holderObserverInteractor;
        private IDisposable _holderSubscription;
        private readonly IClansMascotCharacterContext _characterContext;

        public ClansMascotHolderObserverPresenter(
            IEventBusService eventBus,
            IClansMascotHolderObserverInteractor holderObserverInteractor,
            IClansMascotCharacterContext characterContext)
        {
            _eventBus = eventBus;
            _holderObserverInteractor = holderObserverInteractor;
            _characterContext = characterContext;
        }

        protected override Task OnInitialize()
        {
            _holderSubscription = _eventBus
                .SubscribeDeserializableData<UpdateMascotHolderDto>("BRITEVEX.ClansMascot",
                    "UpdateMascotHolder", PrepareHolder);

            return Task.CompletedTask;
        }

        private void PrepareHolder(UpdateMascotHolderDto dto)
        {
            // Several presentations can listen at the same time, so only the message whose
            // presentation id equals this context's id is used.
            if (dto.PresentationId != _characterContext.PresentationId)
            {
                Log.Info($"Holder for another Mascot presentation. Observing:{_characterContext.PresentationId}. Received:{dto.PresentationId}");

                return;
            }
            
            var holder = _holderObserverInteractor.FindHolder(dto.HolderId);

            // A missing holder only logs a warning; the presenter still completes, with null as
            // its result.
            if (holder == null)
            {
                Log.Warn("No holder for Mascot!");
            }

            Complete(holder);
        }

        protected override void OnDispose()
        {
            _holderSubscription?.Dispose();
        }
    }
}
