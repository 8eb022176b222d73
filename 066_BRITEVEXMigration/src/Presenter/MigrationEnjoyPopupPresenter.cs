/*
 * Presents the enjoy popup. It sends an analytics impression event when the view opens. When the
 * view's button is pressed, it sends a click event and closes the view with Unit.Nothing. Both
 * handlers are detached when the view is disposed.
 */
using JetBrains.Annotations;
using Monosyne;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Migration.View;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Migration.Presenter
{
    [UsedImplicitly]
    public class MigrationEnjoyPopupPresenter : PresenterBase<MigrationEnjoyPopup>
    {
        private readonly ISlotomaniaAnalytics _analytics;

        public MigrationEnjoyPopupPresenter(PresenterParameters parameters, ISlotomaniaAnalytics analytics) : base(parameters)
        {
            _analytics = analytics;
            View.Opened += LogPopupOpened;
            View.ButtonClicked += OnButtonClicked;
        }

        private void OnButtonClicked()
        {
            LogButtonClicked();
            View.DoClose(Unit.Nothing);
        }

        private void LogPopupOpened()
        {
            _analytics.LogEvent(ES.Event("MIGRATION_POPUP_IMPRESSION_SUCESS"));
        }

        private void LogButtonClicked()
        {
            _analytics.LogEvent(ES.Event("MIGRATION_POPUP_BUTTON_CLICKED"));
        }

        protected override void OnViewDispose()
        {
            // Removing the handlers before base disposal stops the view from calling back into
            // this presenter after disposal.
            View.Opened -= LogPopupOpened;
            View.ButtonClicked -= OnButtonClicked;
            
            base.OnViewDispose();
        }
    }
}
