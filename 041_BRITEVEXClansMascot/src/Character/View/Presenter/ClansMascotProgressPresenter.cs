/*
 * Shows the clan mascot's challenge progress. Once its view is created and attached to the holder
 * from Parameters, it fills the bar, the current and target numbers and the reward item icon from
 * the current milestone. It refreshes them each time the challenge interactor raises ModelUpdated.
 * Progress comes from the challenge interactor, while the item id comes from the mascot info for
 * the clan id. The item id last shown is kept so the icon is rebuilt only when the milestone's
 * item changes. Progress button clicks are sent to analytics and published on the event bus.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.ClansMascot.Character.Data.Interactor;
using BRITEVEX.ClansMascot.Character.ItemList;
using BRITEVEX.ClansMascot.Common.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using XLog;

namespace BRITEVEX.ClansMascot.Character.View.Presenter
{
    internal class ClansMascotProgressPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotProgressPresenter));
        
        private readonly IUIFactory _uiFactory;
        private readonly IMascotItemViewFactory _itemViewFactory;
        private readonly ContainerNode _progressHolder;
        private readonly IMascotChallengeInfoInteractor _challengeInfoInteractor;
        private readonly IMascotInfoInteractor _mascotInfoInteractor;
        private readonly IRenvatraAnalytics _analytics;
        private readonly IEventBusService _eventBus;
        private readonly string _clanId;

        private IClansMascotProgressView _progressView;
        /// <summary>
        /// Empty means no icon has been placed yet, so the first milestone with a non-empty item id
        /// always starts a load.
        /// </summary>
        private string _itemId = string.Empty;

        public ClansMascotProgressPresenter(
            Parameters parameters,
            IUIFactory uiFactory,
            IMascotItemViewFactory itemViewFactory,
            IMascotChallengeInfoInteractor challengeInfoInteractor,
            IMascotInfoInteractor mascotInfoInteractor,
            IRenvatraAnalytics analytics,
            IEventBusService eventBus)
        {
            _uiFactory = uiFactory;
            _itemViewFactory = itemViewFactory;
            _challengeInfoInteractor = challengeInfoInteractor;
            _mascotInfoInteractor = mascotInfoInteractor;
            _analytics = analytics;
            _eventBus = eventBus;
            _progressHolder = parameters.ProgressHolder;
            _clanId = parameters.ClanId;
        }

        protected override async Task OnInitialize()
        {
            _progressView = await _uiFactory.CreateAndInitializeAsync<ClansMascotProgressView>(DisposeToken);
            // If the presenter completed while the view was being created, or creation returned
            // null, it stops before subscribing to anything, so OnDispose has to cope with a null
            // view.
            if (Completed || _progressView == null)
            {
                return;
            }

            // The first fill runs before the view is attached and before the model subscription,
            // so the view appears already populated.
            OnChallengeModelUpdated();
            _progressHolder.AddChild(_progressView.GetView);
            _progressView.ProgressBtnClicked += OnProgressBtnClicked;
            _challengeInfoInteractor.ModelUpdated += OnChallengeModelUpdated;
        }
        
        public void ShowIntroTutorialArrow()
        {
            _progressView?.ShowArrow();
        }

        /// <summary>
        /// An event handler has to be async void, so the catch is what keeps a failing refresh from
        /// escaping to the code that raised the event; the failure is only logged.
        /// </summary>
        private async void OnChallengeModelUpdated()
        {
            try
            {
                await UpdateProgressBar();
            }
            catch (Exception e)
            {
                Log.Error($"UpdateProgressBar failed: {e}");
            }
        }

        private async Task UpdateProgressBar()
        {
            var model = _challengeInfoInteractor.GetMascotChallengeData();

            // -1 means mascot challenge reach max milestone
            var milestoneId = model.GetProgressMilestone();
            // A negative milestone switches the view to its completed state and skips the bar, the
            // texts and the icon.
            if (milestoneId < 0)
            {
                _progressView.ShowCompleted();
                return;
            }

            var curMilestoneProgress = model.GetMilestoneProgress(milestoneId);
            var curMilestoneGoal = model.GetMilestoneGoal(milestoneId);

            // The cast to float keeps integer division from truncating. For example, 750 of 1000
            // gives 0.75, while 1200 of 1000 gives 1.2, which the next line caps at 1.
            var progress = (float)curMilestoneProgress / curMilestoneGoal;
            _progressView.UpdateMascotProgressBar(progress < 1f ? progress : 1);
            _progressView.UpdateProgressCurrentText(curMilestoneProgress.ToCommaSeparatedString());
            _progressView.UpdateProgressTargetText(curMilestoneGoal.ToCommaSeparatedString());
            await UpdateItemIcon(milestoneId);
        }

        private async Task UpdateItemIcon(int milestoneId)
        {
            // The item id is read from the clan's mascot info, not from the challenge model that
            // supplied the progress.
            var mascotInfo = _mascotInfoInteractor.GetMascotInfo(_clanId);
            var newItemId = mascotInfo.MascotChallengeModel.GetItemId(milestoneId);
            if (string.IsNullOrEmpty(newItemId))
            {
                Log.Error($"ItemId is empty for milestoneId = '{milestoneId}'.");
                return;
            }

            // An update for the item already on stage does not reload it.
            if (_itemId == newItemId)
            {
                Log.Info("No need to UpdateItemIcon, item already on stage itemId:"+_itemId);
                return;
            }

            // The id is stored before the await, so an update that arrives mid-load for the same
            // item is treated as a duplicate instead of starting a second load.
            _itemId = newItemId;
            var isIconAdded = false;
            try
            {
                var itemView = await _itemViewFactory.CreateAsync(_itemId, DisposeToken);
                // Returning here leaves isIconAdded false, so the finally block clears the id.
                if (Completed || itemView == null)
                {
                    return;
                }

                _progressView.AddItemIcon(itemView.GetView);
                isIconAdded = true;
            }
            finally
            {
                // An icon that was not added, whether the load failed or came back empty, is
                // requested again on the next update.
                if (!isIconAdded && _itemId == newItemId)
                {
                    // The id is cleared only while it still matches this load, so a different item
                    // chosen by an overlapping update is left in place.
                    _itemId = string.Empty;
                }
            }
        }

        private void OnProgressBtnClicked()
        {
            // The analytics event carries the clan id, and the event bus message lets other
            // listeners react to the same click.
            _analytics.LogEvent(ES.ClanMascotEvent("LobbyProgressBtnClicked", _clanId));
            _eventBus.PublishSimple("BRITEVEX.ClansMascot", "MascotProgressButtonClicked");
        }

        protected override void OnDispose()
        {
            // The null check covers an initialization that stopped before a view existed.
            if (_progressView != null)
            {
                _progressView.ProgressBtnClicked -= OnProgressBtnClicked;
            }

            _challengeInfoInteractor.ModelUpdated -= OnChallengeModelUpdated;
        }

        /// <summary>
        /// Holds the node the progress view is attached to and the clan id used for mascot info and
        /// analytics.
        /// </summary>
        internal class Parameters
        {
            public Parameters(ContainerNode progressHolder, string clanId)
            {
                ProgressHolder = progressHolder;
                ClanId = clanId;
            }

            public ContainerNode ProgressHolder { get; }

            public string ClanId { get; }
        }
    }
}
