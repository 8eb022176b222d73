/*
 * Shows the active tournament's arena popup and decides the result it completes with. OnInitialize
 * fills the header and timer, then awaits ClansTournamentsArenaScrollViewModelPresenter for the
 * table rows. It looks up the player's own row, subscribes to the view events and shows the view
 * while RunTimer ticks on a linked token. CloseWith stores a result and cancels the view. That
 * ends the awaited Show, so OnInitialize completes with whatever _result holds at that moment.
 * OnDispose undoes the four subscriptions made in OnInitialize.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using SF.Common.Time;
using SF.Common.UI;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Analytics;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Common.Interactor;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.View;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll;
using BRITEVEX.ClansTournaments.Common.Model;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Popup.Presenter
{
    /// <summary>
    /// The active tournament's arena: its title, time left, the clans' table (rows from
    /// ClansTournamentsArenaScrollViewModelPresenter) and the player's own clan floating over it while its row is not
    /// in sight. It ends with OpenClanWall when the wall is tapped, ClansTournamentEnded when the time runs out while it
    /// is open, else Nothing when the player closes it. A tap on another clan is told by OtherClanClicked.
    /// </summary>
    public class ClansTournamentsArenaPopupPresenter : PresenterBase<ClansTournamentsArenaResult>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansTournamentsArenaPopupPresenter));

        private readonly IClansTournamentsArenaView _view;
        private readonly IClansTournamentsArenaTableView _tableView;
        private readonly IViewContext _viewContext;
        private readonly IClansTournamentsArenaDataInteractor _dataInteractor;
        private readonly ITournamentsArenaAnalytics _analytics;
        private readonly IDateTimeService _dateTimeService;
        /// <summary>
        /// Stays Nothing unless CloseWith replaces it, so closing the view by hand completes with
        /// Nothing.
        /// </summary>
        private ClansTournamentsArenaResult _result = ClansTournamentsArenaResult.Nothing;

        /// <summary>
        /// The empty default delegate lets OnClanClicked raise this event with no null check.
        /// </summary>
        public event Action<string> OtherClanClicked = _ => { };

        public ClansTournamentsArenaPopupPresenter(
            IClansTournamentsArenaView view,
            IClansTournamentsArenaTableView tableView,
            IViewContext viewContext,
            IClansTournamentsArenaDataInteractor dataInteractor,
            ITournamentsArenaAnalytics analytics,
            IDateTimeService dateTimeService)
        {
            _view = view;
            _tableView = tableView;
            _viewContext = viewContext;
            _dataInteractor = dataInteractor;
            _analytics = analytics;
            _dateTimeService = dateTimeService;
        }

        protected override async Task OnInitialize()
        {
            _view.SetTitle(_dataInteractor.GetTitleText());
            _view.SetSubTitle(_dataInteractor.GetSubTitleText());
            _view.SetTimer(TimeLeft());

            _tableView.Initialize(_view.ScrollContainer);
            // The child completes with the rows. If this presenter was completed or disposed while
            // waiting, it stops before it touches the views.
            var rows = await AddChild<ClansTournamentsArenaScrollViewModelPresenter>().ObserveWithResult();
            if (Completed)
                return;
            _tableView.SetData(rows);

            // Podium clans are grouped inside one podium row, so the own clan is searched both
            // among the usual rows and in each podium's WinnersList.
            var ownRow = rows.OfType<ClansTournamentsScrollUsualViewData>()
                .Concat(rows.OfType<ClansTournamentsScrollPodiumViewData>().SelectMany(podium => podium.WinnersList))
                .FirstOrDefault(row => row.IsOwn);
            // Null when the player's clan is not among the participants; the floating item is then
            // never filled or shown.
            if (ownRow != null)
            {
                _view.SetOwnFloatingData(ownRow);
                _view.ShowOwnFloatingItemStatic();
            }

            _tableView.ClanClicked += OnClanClicked;
            _tableView.OwnClanVisibilityUpdated += OnOwnClanVisibilityUpdated;
            _view.OwnClanFloatingClicked += OnOwnClanFloatingClicked;
            _view.WallClicked += OnWallClicked;

            // The token ends either when Show returns or when DisposeToken fires, so the timer
            // cannot outlive the popup.
            using (var showing = CancellationTokenSource.CreateLinkedTokenSource(DisposeToken))
            {
                RunTimer(showing.Token);
                await _viewContext.Show(_view, DisposeToken);
                // Stops the timer once the view is gone, so a later zero cannot call CloseWith on
                // a closed view.
                showing.Cancel();
            }

            // Guards against completing twice if disposal already completed this presenter during
            // Show.
            if (!Completed)
                Complete(_result);
        }

        protected override void OnDispose()
        {
            _tableView.ClanClicked -= OnClanClicked;
            _tableView.OwnClanVisibilityUpdated -= OnOwnClanVisibilityUpdated;
            _view.OwnClanFloatingClicked -= OnOwnClanFloatingClicked;
            _view.WallClicked -= OnWallClicked;
            _tableView.Destroy();
        }

        private TimeSpan TimeLeft()
        {
            // Negative spans are clamped. For example, an expiration at 10:00:05 read at 10:00:07
            // gives -2s, which becomes TimeSpan.Zero.
            var left = _dataInteractor.GetExpirationTime.ToDateTime() - _dateTimeService.UtcNow();
            return left > TimeSpan.Zero ? left : TimeSpan.Zero;
        }

        /// <summary>Shows the time left each second; when it runs out the arena closes as ended.</summary>
        private async void RunTimer(CancellationToken token)
        {
            try
            {
                while (!token.IsCancellationRequested)
                {
                    var left = TimeLeft();
                    _view.SetTimer(left);
                    // An exact equality test works only because TimeLeft clamps to Zero.
                    if (left == TimeSpan.Zero)
                    {
                        Log.Info($"The tournament {_dataInteractor.GetTournamentId} ended while its arena is open.");
                        CloseWith(ClansTournamentsArenaActionResult.ClansTournamentEnded);
                        return;
                    }
                    // Cancelling the token makes the delay throw OperationCanceledException. The
                    // catch below swallows it and the loop ends quietly.
                    await Task.Delay(TimeSpan.FromSeconds(1), token);
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void OnClanClicked(ITournamentsClanClickedEventModel clan)
        {
            // Taps on the own clan are only logged and are not raised through OtherClanClicked.
            if (clan.IsOwn)
            {
                _analytics.LogOwnClanClicked();
                return;
            }
            _analytics.LogOtherClanClicked();
            OtherClanClicked(clan.ClanId);
        }

        private void OnOwnClanVisibilityUpdated(bool isOwnRowVisible)
        {
            if (isOwnRowVisible)
                _view.HideOwnFloatingItemAnimated();
            else
                _view.ShowOwnFloatingItemAnimated();
        }

        private void OnOwnClanFloatingClicked()
        {
            _analytics.LogOwnClanClicked();
        }

        private void OnWallClicked()
        {
            _analytics.LogWallButtonClicked();
            CloseWith(ClansTournamentsArenaActionResult.OpenClanWall);
        }

        /// <summary>
        /// The result must be stored before Cancel, because cancelling ends Show and OnInitialize
        /// then reads _result.
        /// </summary>
        private void CloseWith(ClansTournamentsArenaActionResult result)
        {
            _result = new ClansTournamentsArenaResult(result);
            _view.Cancel();
        }
    }
}
