/*
 * Drives the arena button on the bottom panel. On initialize it sets the button background from
 * the interactor and subscribes to the view's click event; on dispose it removes that handler. A
 * click logs an analytics event and closes the view.
 */
using BRITEVEX.Viper;
using System.Threading.Tasks;
using Core.Utils;
using BRITEVEX.XHunt.Arena.Analytics;
using BRITEVEX.XHunt.BottomPanel.Interactor;
using BRITEVEX.XHunt.BottomPanel.View;

namespace BRITEVEX.XHunt.BottomPanel.Presenter
{
    internal class XHuntBottomPanelArenaPresenter : PresenterBase
    {
        private readonly IXHuntBottomPanelArenaView _view;
        private readonly IXHuntBottomPanelArenaInteractor _interactor;
        private readonly IXHuntArenaAnalytics _arenaAnalytics;

        public XHuntBottomPanelArenaPresenter(
            IXHuntBottomPanelArenaView view,
            IXHuntBottomPanelArenaInteractor interactor,
            IXHuntArenaAnalytics arenaAnalytics)
        {
            _view = view;
            _interactor = interactor;
            _arenaAnalytics = arenaAnalytics;
        }

        protected override Task OnInitialize()
        {
            InitializeView();
            Subscribe();
            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }

        /// <summary>
        /// Analytics is logged first and the view is closed after it; the click does nothing else.
        /// </summary>
        private void OnGoToArenaClicked()
        {
            _arenaAnalytics.LogXHuntArenaClick("triggers-arena");
            _view.Close();
        }

        private void InitializeView()
        {
            _view.SetArenaBg(_interactor.ArenaButtonIcon);
        }

        /// <summary>
        /// Paired with Unsubscribe in OnDispose, which removes the same method group, so no handler
        /// stays attached to the view after disposal.
        /// </summary>
        private void Subscribe()
        {
            _view.GoToArenaClicked += OnGoToArenaClicked;
        }

        private void Unsubscribe()
        {
            _view.GoToArenaClicked -= OnGoToArenaClicked;
        }
    }
}
