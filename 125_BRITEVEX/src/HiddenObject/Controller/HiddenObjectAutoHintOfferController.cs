/*
 * Decides when to fire an automatic hint purchase offer during a round. Item clicks and hint uses
 * are logged in order. When a hint leaves the round with no hints and more than one item still to
 * find, the items that were hinted but never clicked become pending. Each later click removes its
 * item, and when none are pending while items remain, ShowHintOffer fires with AutoPo if that
 * feature is enabled. Buying a nonzero number of hints leaves the waiting state. OnRoundStarted
 * has to run before any click or hint event, since both handlers read the round model.
 */
namespace BRITEVEX.HiddenObject.Controller
{
    using System.Collections.Generic;
    using System.Linq;
    using Model;
    using Service;
    using SF.Common.Controllers.Infra;
    using Segmentation.API;
    using XLog;

    public class HiddenObjectAutoHintOfferController : ControllerBase
    {
        static readonly Logger Log = LogManager.Default.GetLogger(nameof(HiddenObjectAutoHintOfferController));
                
        /// <summary>
        /// Actions since waiting last began; while waiting, clicks go to the pending list instead,
        /// but hint uses are still recorded.
        /// </summary>
        readonly List<HiddenObjectActionInfo> _actionInfos = new List<HiddenObjectActionInfo>();
        List<string> _pendingItems = new List<string>();

        readonly IHiddenObjectEventAggregator _eventAggregator;
        readonly IFeatureProvider _featureProvider;

        HiddenObjectRoundModel _roundModel;
        bool _isWaitingForCollectPendingItems;

        public HiddenObjectAutoHintOfferController(IHiddenObjectEventAggregator eventAggregator, IFeatureProvider featureProvider)
        {
            _eventAggregator = eventAggregator;
            _featureProvider = featureProvider;
        }
                
        protected override void OnInitialize()
        {
            _eventAggregator.HintsPurchased.Subscribe(OnHintsPurchased);
            _eventAggregator.HintUsed.Subscribe(OnHintUsed);            
            _eventAggregator.ItemClicked.Subscribe(OnItemClicked);
            _eventAggregator.RoundStarted.Subscribe(OnRoundStarted);
        }

        protected override void OnStart()
        {            
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _eventAggregator.HintsPurchased.Unsubscribe(OnHintsPurchased);
            _eventAggregator.HintUsed.Unsubscribe(OnHintUsed);
            _eventAggregator.ItemClicked.Unsubscribe(OnItemClicked);
            _eventAggregator.RoundStarted.Unsubscribe(OnRoundStarted);
        }

        void OnRoundStarted(HiddenObjectRoundModel roundModel)
        {
            Log.Info("Round started");
            _roundModel = roundModel;
        }

        async void OnItemClicked(string itemId)
        {
            Log.Info($"Item collected {itemId}");

            if (_isWaitingForCollectPendingItems)
            {
                Log.Info($"Dequeue item from pending queue: {itemId}");
                // Removing an id that is not pending leaves the list unchanged.
                _pendingItems.Remove(itemId);

                // Example: pending [a, b]; clicking a leaves [b], and clicking b empties it and,
                // if items remain, triggers the offer. With nothing left to find, waiting stays
                // set.
                if (_pendingItems.Count == 0 && _roundModel.GetItemsToFind().Length > 0)
                {
                    Log.Info("Offer triggered");
                    _isWaitingForCollectPendingItems = false;
                    if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.HiddenObjectsAutoPoFeature))
                        await _eventAggregator.ShowHintOffer.Fire(HiddenObjectPurchaseSource.AutoPo);
                }
            }
            else
            {
                Log.Info($"Adding item to actions queue: {itemId}");
                _actionInfos.Add(new HiddenObjectActionInfo(HiddenObjectActionType.ItemClicked, itemId));
            }
        }

        void OnHintsPurchased(long hintsCount)
        {
            // A zero-count purchase keeps the current waiting state.
            if(hintsCount != 0)
            {
                _isWaitingForCollectPendingItems = false;
                Log.Info($"Reseting {nameof(_isWaitingForCollectPendingItems)}");
            }
        }
        
        void OnHintUsed(string itemId)
        {
            Log.Info($"Hint used: {itemId}");
            _actionInfos.Add(new HiddenObjectActionInfo(HiddenObjectActionType.HintUsed, itemId));

            if (_roundModel.HintsCount == 0 && _roundModel.GetItemsToFind().Length > 1)
            {
                _isWaitingForCollectPendingItems = true;
                // Example: the log [hint a, click a, hint b] groups to a = {hint, click} and b =
                // {hint}, so only b is pending.
                _pendingItems = _actionInfos
                    .GroupBy(p => p.ItemId)
                    .Where(p => p.All(f => f.ActionType == HiddenObjectActionType.HintUsed))
                    .Select(p => p.Key).Distinct().ToList();

                Log.Info($"Waiting for pending items. Pending items: {string.Join(",", _pendingItems.ToArray())}");
                // Clearing the log means the next wait only considers actions made after this
                // point.
                _actionInfos.Clear();
            }
        }        
    }
}
