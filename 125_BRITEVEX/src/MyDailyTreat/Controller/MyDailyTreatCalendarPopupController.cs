/*
 * Shows the calendar popup for a given calendar model and completes with Unit.Nothing once showing
 * it has finished. The view is created asynchronously with StopToken. The motion and gifts
 * presenters are attached to it, and then it is shown through ViewContext. A failed creation, or a
 * controller that stopped while the view was being created, logs an impression-failed event and
 * calls Cancel instead of showing anything. A success event is logged just before the view is
 * shown. The created view is kept in _calendarView so OnDispose can release it.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.MyDailyTreat.Analytics;
using BRITEVEX.MyDailyTreat.Model;
using BRITEVEX.MyDailyTreat.Presenter.Calendar;
using BRITEVEX.MyDailyTreat.Presenter.Calendar.Contract;
using BRITEVEX.MyDailyTreat.View;
using BRITEVEX.Presenters.Presenter;
using XLog;


namespace BRITEVEX.MyDailyTreat.Controller
{
    public class MyDailyTreatCalendarPopupController : ControllerWithResultBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MyDailyTreatCalendarPopupController));
        private readonly IUIFactory _uiFactory;
        private readonly MyDailyTreatCalendarModel _calendarModel;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IMyDailyTreatAnalytics _analytics;
        private MyDailyTreatCalendarPopup _calendarView;

        public MyDailyTreatCalendarPopupController(MyDailyTreatCalendarModel calendarModel, IUIFactory uiFactory, IPresenterFactory presenterFactory, IMyDailyTreatAnalytics analytics)
        {
            _uiFactory = uiFactory;
            _calendarModel = calendarModel;
            _presenterFactory = presenterFactory;
            _analytics = analytics;
        }

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            _calendarView = await CreateCalendarView();
            // Null means CreateCalendarView already logged the failure and called Cancel, so there
            // is nothing more to do here.
            if (_calendarView == null)
            {
                return;
            }
            // The controller can stop during the await above. The view is then not shown, but it
            // stays in _calendarView so that OnDispose still disposes it.
            if (!IsControllerAlive)
            {
                Log.Warn("MyDailyTreatCalendarPopupController is dead!", null);
                _analytics.LogCalendarImpressionFailedEvent();
                Cancel();
                return;
            }
            // Presenters are attached before Show so the view is filled with model data when it
            // appears.
            CreateCalendarPresenters(_calendarView, _calendarModel);
            _analytics.LogCalendarImpressionSuccessEvent();
            await ViewContext.Show(_calendarView, StopToken,
                SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.InvisibleShowingBehavior());
            Complete(Unit.Nothing);
        }

        private async Task<MyDailyTreatCalendarPopup> CreateCalendarView()
        {
            MyDailyTreatCalendarPopup view = null;
            try
            {
                // Every exception is caught here, including one caused by StopToken, and reported
                // as a creation failure.
                view = await _uiFactory.CreateAndInitializeAsync<MyDailyTreatCalendarPopup>(StopToken);
            }
            catch
            {
                Log.Error(LogCategory.Feature, "MyDailyTreat calendar popup creation failed!", null);
                _analytics.LogCalendarImpressionFailedEvent();
                Cancel();
            }
            return view;
        }

        private void CreateCalendarPresenters(MyDailyTreatCalendarPopup view, MyDailyTreatCalendarModel model)
        {
            // Both presenters receive the same view, acting as two different view contracts, and
            // the same model.
            _presenterFactory.CreateWithParam<MyDailyTreatCalendarMotionPresenter, IMyDailyTreatCalendarMotionView, MyDailyTreatCalendarModel>(view, model);
            _presenterFactory.CreateWithParam<MyDailyTreatCalendarGiftsPresenter, IMyDailyTreatCalendarGiftsView, MyDailyTreatCalendarModel>(view, model);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // The view is null when creation failed, and this call allows for that.
            _calendarView.DisposeIfNotNull();
        }
    }
}
