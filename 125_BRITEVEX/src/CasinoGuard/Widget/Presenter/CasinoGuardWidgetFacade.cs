/*
 * Puts one Enable, Disable and Dispose surface over the CasinoGuard widget view, its model and its
 * presenters. Enable switches the facade to a challenge repository. It drops any earlier
 * repository subscription and forwards model updates to the booster presenter. It enables the
 * widget, progress and raid alert timer presenters, and leaves notification setup until the view
 * raises WidgetReady. Disable removes these subscriptions and disables the presenters. Dispose
 * also detaches click forwarding and disposes the view, and clicks on the widget presenter surface
 * through WidgetClicked.
 */
using System;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.Service;
using BRITEVEX.CasinoGuard.Timer.View;
using BRITEVEX.CasinoGuard.Widget.Model;
using BRITEVEX.CasinoGuard.Widget.View;
using XLog;

namespace BRITEVEX.CasinoGuard.Widget.Presenter
{
    public class CasinoGuardWidgetFacade : IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CasinoGuardWidgetFacade));

        private readonly CasinoGuardWidgetView _widgetView;
        private readonly CasinoGuardWidgetModel _widgetModel;
        private readonly CasinoGuardWidgetPresenter _widgetPresenter;
        private readonly CasinoGuardWidgetNotificationPresenter _notificationPresenter;
        private readonly CasinoGuardBoosterDisplayPresenter _boosterPresenter;
        private readonly CasinoGuardWidgetProgressPresenter _progressPresenter;
        private readonly CasinoGuardRaidAlertTimerPresenter _raidAlertTimerPresenter;
        /// <summary>
        /// Repository of the current Enable; null before Enable and after Disable. OnWidgetReady
        /// passes whatever repository is current when the view becomes ready.
        /// </summary>
        private CasinoGuardChallengeRepository _currentRepository;
        
        public event Action WidgetClicked = () => { };

        public CasinoGuardWidgetFacade(CasinoGuardWidgetView widgetView, 
            CasinoGuardWidgetModel widgetModel, 
            CasinoGuardWidgetPresenter widgetPresenter, 
            CasinoGuardWidgetNotificationPresenter notificationPresenter, 
            CasinoGuardBoosterDisplayPresenter boosterPresenter, 
            CasinoGuardWidgetProgressPresenter progressPresenter,
            CasinoGuardRaidAlertTimerPresenter raidAlertTimerPresenter)
        {
            _widgetView = widgetView;
            _widgetModel = widgetModel;
            _widgetPresenter = widgetPresenter;
            _notificationPresenter = notificationPresenter;
            _boosterPresenter = boosterPresenter;
            _progressPresenter = progressPresenter;
            _raidAlertTimerPresenter = raidAlertTimerPresenter;
            _widgetPresenter.WidgetClicked += OnWidgetClicked;
        }

        public CasinoGuardWidgetView WidgetView => _widgetView;
        public CasinoGuardWidgetModel WidgetModel => _widgetModel;
        
        /// <summary>
        /// An event handler, hence async void. It unsubscribes before awaiting, so notifications
        /// are set up once per Enable. It logs the cancellation that the notification presenter's
        /// Disable causes.
        /// </summary>
        private async void OnWidgetReady()
        {
            try
            {
                _widgetView.WidgetReady -= OnWidgetReady;
                await _notificationPresenter.InitializeNotifications(_currentRepository);
            }
            catch (OperationCanceledException)
            {
                Log.Info("Widget initialization canceled");
            }
        }

        private void OnWidgetClicked()
        {
            WidgetClicked();
        }

        /// <summary>
        /// Only the booster presenter needs forwarding here; the widget and progress presenters
        /// subscribe to the repository themselves in their Enable.
        /// </summary>
        private void UpdateModel(CasinoGuardChallengeModel model)
        {
            _boosterPresenter.UpdateRunningModel(model);
        }

        /// <summary>
        /// Unhooks UpdateModel from the old repository so a replaced repository no longer drives
        /// the booster presenter.
        /// </summary>
        private void RemoveRepository()
        {
            if (_currentRepository != null)
            {
                _currentRepository.ModelUpdated -= UpdateModel;
                _currentRepository = null;
            }
        }

        public void Enable(CasinoGuardChallengeRepository repository)
        {
            RemoveRepository();
            _currentRepository = repository;
            _currentRepository.ModelUpdated += UpdateModel;

            // Removing before adding keeps exactly one handler when Enable runs again without
            // Disable in between.
            _widgetView.WidgetReady -= OnWidgetReady;
            _widgetView.WidgetReady += OnWidgetReady;
            _widgetPresenter.Enable(repository);
            _progressPresenter.Enable(repository);
            _raidAlertTimerPresenter.Enable();
            // Seeds the booster counter from the current model; later changes reach it through
            // UpdateModel.
            _boosterPresenter.Update(repository);
        }
        
        public void Disable()
        {
            _widgetView.WidgetReady -= OnWidgetReady;
            RemoveRepository();
            _widgetPresenter.Disable();
            _progressPresenter.Disable();
            // Cancels a notification setup that may still be awaiting and drops its bet and event
            // bus subscriptions.
            _notificationPresenter.Disable();
            _raidAlertTimerPresenter.Disable();
        }

        public void Dispose()
        {
            Disable();
            _widgetPresenter.WidgetClicked -= OnWidgetClicked;
            _widgetView.WidgetReady -= OnWidgetReady;
            _widgetView.Dispose();
        }
    }
}
