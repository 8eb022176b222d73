/*
 * Runs the daily treat sequence while holding a locked view context and an overlay. It requests
 * the calendar model and completes with Unit.Nothing when there is no active bonus. Otherwise it
 * prepares assets and runs the show-reward command. When the reward was collected, it shows the
 * calendar and, if the treat is completed, the finish-month screen. A failed asset load or reward
 * result is thrown as InvalidOperationException. OnException then runs the base handling and shows
 * a generic error popup. _showRewardResult is shared between the normal path and the error path,
 * where it decides whether to log an impression failure.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Threading;
using SF.Common.Controllers.Infra.Cancellable;
using static SF.Common.TaskExtensions;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.MyDailyTreat.Analytics;
using BRITEVEX.MyDailyTreat.Command;
using BRITEVEX.MyDailyTreat.Command.Result;
using BRITEVEX.MyDailyTreat.Model;
using BRITEVEX.MyDailyTreat.Util;

namespace BRITEVEX.MyDailyTreat.Controller
{
    public class MyDailyTreatDailyFlowController : ControllerCancellableWithResultBase
    {
        private readonly ICommandFactory _commandFactory;
        private readonly IUIFactory _uiFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IMyDailyTreatAnalytics _analytics;
        private readonly Game _game;
        /// <summary>
        /// Written only after the show-reward command returns. An exception raised earlier leaves
        /// it at its initial value when ShowErrorPopup reads it.
        /// </summary>
        private MyDailyTreatShowRewardResult _showRewardResult;

        public MyDailyTreatDailyFlowController(ICommandFactory commandFactory, IUIFactory uiFactory, IOverlayFactory overlayFactory, IMyDailyTreatAnalytics analytics, Game game)
        {
            _commandFactory = commandFactory;
            _uiFactory = uiFactory;
            _overlayFactory = overlayFactory;
            _analytics = analytics;
            _game = game;
        }
        
        protected override void OnInitialize()
        {
        }

        protected override async Task OnCancellableStart()
        {
            // Both usings dispose the lock and the overlay on every exit, including early
            // completion and exceptions, before control leaves this method.
            using (IViewContext lockedContext = await ViewContext.Lock(StopToken).ThrowIfCancelled(StopToken))
            {
                using (_overlayFactory.Show(lockedContext))
                {
                    var calendarModel = await RequestCalendar();
                    // Only the presence of an active bonus matters here; the bonus itself is
                    // discarded.
                    if (!calendarModel.TryGetActiveBonus(out _))
                    {
                        Complete(Unit.Nothing);
                        return;
                    }

                    await LoadAssets();
                    _showRewardResult = await _commandFactory.Get<MyDailyTreatShowRewardCommand>().Execute(this, calendarModel);
                    // Turning Failed into an exception routes it through OnException and the error
                    // popup.
                    if (_showRewardResult == MyDailyTreatShowRewardResult.Failed)
                        throw new InvalidOperationException("Reward collection failed.");

                    // Any result other than Failed or Collected ends the flow without showing the
                    // calendar.
                    if (_showRewardResult == MyDailyTreatShowRewardResult.Collected)
                    {
                        // The cycle-completed event is logged before the calendar is shown, based
                        // on the model state after collection.
                        if (calendarModel.IsPageCompleted())
                            _analytics.LogCycleCompletedEvent();

                        await _commandFactory.Get<MyDailyTreatShowCalendarCommand>().Execute(this, calendarModel);
                        // The finish-month command receives ViewContext and StopToken rather than
                        // this controller.
                        if (calendarModel.IsTreatCompleted())
                            await _commandFactory.Get<MyDailyTreatShowFinishMonthCommand>().Execute(ViewContext, StopToken);
                    }
                }
            }
        }

        private Task<MyDailyTreatCalendarModel> RequestCalendar()
        {
            return _commandFactory.Get<MyDailyTreatRequestModelCommand>().Execute(StopToken);
        }

        private async Task LoadAssets()
        {
            // A false result from the prepare command becomes an exception, so it also ends in the
            // error popup.
            if (!await _commandFactory.Get<MyDailyTreatPrepareAssetsCommand>().Execute(ViewContext, StopToken))
                throw new InvalidOperationException("Assets loading failed.");
        }

        /// <summary>
        /// Base handling runs first, and the returned task is the error popup flow.
        /// </summary>
        protected override Task OnException(Exception ex)
        {
            base.OnException(ex);
            return ShowErrorPopup();
        }

        private async Task ShowErrorPopup()
        {
            // An error after a successful collection, for example while showing the calendar, does
            // not count as a failed reward impression.
            if (_showRewardResult != MyDailyTreatShowRewardResult.Collected)
            {
                _analytics.LogCollectRewardImpressionFailedEvent();
            }

            // The flow continues on the game thread environment before creating the popup, since
            // the exception path can arrive from elsewhere.
            await _game.GameThreadEnvironment.To();
            // Creation here is not tied to StopToken, so the alive check afterwards disposes the
            // popup if the controller has stopped meanwhile.
            GenericErrorPopup popup = await _uiFactory.CreateAndInitializeAsync<GenericErrorPopup>();
            if (!IsControllerAlive)
            {
                popup.Dispose();
                return;
            }
            await this.ShowPopup(popup);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
