/*
 * Asks another module over the event bus for the available page server ids and the full list of
 * page server ids, then passes both to a store popup that supports paging. SetStorePopup issues
 * the request and waits for the reply; each request handle is kept in _subscriptions and released
 * when the controller is disposed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EventBus;
using Monosyne.Ext;
using EventBus.Events.Data;
using EventBus.Request.Publish;
using SF.Common.Controllers.Infra;
using BRITEVEX.InGameStore.Api.EventBus.AvailablePages;
using BRITEVEX.InGameStore.View;
using SF.Common.Logging;
using XLog;

namespace BRITEVEX.InGameStore.Controller
{
    public class AvailablePagesInfoProviderController : ControllerBase
    {
        private readonly IEventBusService _eventBusService;

        /// <summary>
        /// Both arrays stay null until a request succeeds, and a failed request leaves the earlier
        /// values in place.
        /// </summary>
        private string[] _availablePageServerIds;
        private string[] _pageServerIds;

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        private Logger Log = LogManager.Default.GetLogger(nameof(AvailablePagesInfoProviderController));

        public AvailablePagesInfoProviderController(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Releases every request handle collected by GetAvailablePageServerIds.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        private async Task GetAvailablePageServerIds()
        {
            try
            {
                IRequest<AvailablePageServerIdsDto> dto = _eventBusService.PublishRequest<AvailablePageServerIdsDto>(
                    "BRITEVEX.PetBook", nameof(GetAvailablePageServerIds));
                // Each call adds a handle, so the list grows with every SetStorePopup until
                // dispose.
                _subscriptions.Add(dto);
                AvailablePageServerIdsDto result = await dto.Task;
                // A null reply is logged and the earlier ids are kept.
                if (result == null)
                {
                    Log.Error(LogCategory.Feature, "Can not get available page server Ids.");
                    return;
                }
                _availablePageServerIds = result.AvailablePageServerIds;
                _pageServerIds = result.PageServerIds;

            }
            catch (Exception e)
            {
                // Exceptions are logged and not rethrown, so SetStorePopup still goes on to set
                // the ids.
                Log.Error(LogCategory.Feature, "Can not get available page server Ids.", e);
            }
        }

        public async Task SetStorePopup(StorePopupBase storePopupBase)
        {
            await GetAvailablePageServerIds();
            // The popup is expected to implement IPageablePopup; the as cast yields null
            // otherwise.
            var pageablePopup = storePopupBase as IPageablePopup;
            // After a failed first request these arrays are still null when they are passed on.
            pageablePopup.SetAvailablePageServerIds(_availablePageServerIds);
            pageablePopup.SetPageServerIds(_pageServerIds);
        }
    }
}
