/*
 * Forwards three items-list view events to analytics, each as a clan mascot event tagged with the
 * clan id from Parameters. The subscriptions are made once, in initialize, with lambdas. The clan
 * id is captured when the presenter is constructed.
 */
using System.Threading.Tasks;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.ClansMascot.Character.ItemList.View;
using BRITEVEX.Viper;

namespace BRITEVEX.ClansMascot.Character.View.Presenter
{
    internal class ClansMascotItemsListAnalyticEventsPresenter : PresenterBase
    {
        private readonly ISlotomaniaAnalytics _analytics;
        private readonly string _clanId;
        private readonly IClansMascotItemsListAnalyticEventsView _itemsListView;

        public ClansMascotItemsListAnalyticEventsPresenter(Parameters parameters, ISlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
            _clanId = parameters.ClanId;
            _itemsListView = parameters.ItemsListView;
        }

        protected override Task OnInitialize()
        {
            // The lambdas read _clanId from the field, which never changes after construction.
            _itemsListView.AnalyticsTryItOutButtonClicked += () =>
              _analytics.LogEvent(ES.ClanMascotEvent("ItemsPageTryItOutBtnClicked", _clanId));
  
            _itemsListView.AnalyticsBasicItemClicked += () =>
                _analytics.LogEvent(ES.ClanMascotEvent("ItemsPageBasicItemClicked", _clanId));

            // The clicked item model is ignored. Every buy click logs the same event name and clan
            // id, whichever item was clicked.
            _itemsListView.BuyButtonClicked += model =>
                _analytics.LogEvent(ES.ClanMascotEvent("ItemsPageBuyBtnClicked", _clanId));

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
           
        }

        /// <summary>
        /// Carries the clan id and the view whose events are logged. Both are copied into fields by
        /// the constructor.
        /// </summary>
        internal class Parameters
        {
            public Parameters(string clanId, IClansMascotItemsListAnalyticEventsView itemsListView)
            {
                ClanId = clanId;
                ItemsListView = itemsListView;
            }

            public string ClanId { get; }
            
            public  IClansMascotItemsListAnalyticEventsView ItemsListView { get; }
        }
    }
}
