/*
 * Runs the IDFA consent flow when a "ShowIdfa" request arrives, and reports whether tracking ended
 * up Confirmed. ProcessCommand covers the screen with an overlay, then shows a custom popup
 * followed by the system dialog, only the system dialog, or an instructions popup, depending on
 * whether the system dialog can still be shown and on the current status. After the system dialog
 * the command waits for the game to be running again before logging the outcome and optionally
 * triggering a relogin. That wait uses the shared _appResumeTaskCompletionSource field, which is
 * completed by OnResume and cancelled by a new wait or by Dispose.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core;
using DynamicConfig;
using EventBus;
using EventBus.Extensions.Commands;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using SF.Common.Env;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Contracts.Events;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Idfa.API.Events;
using BRITEVEX.Idfa.Model;
using BRITEVEX.Idfa.Service;
using BRITEVEX.Idfa.View;
using BRITEVEX.Relogin.API.Events;
using XLog;

namespace BRITEVEX.Idfa.Command
{
    public class IdfaPopupCommand : EventBusCommand<ShowIdfaCommandParams>, IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(IdfaPopupCommand));

        private readonly UIFactory _uiFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IIdfaService _idfaService;
        private readonly ISlotomaniaAnalytics _analytics;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IAppEvents _appEvents;
        private readonly IBrowser _browser;
        private readonly IDynamicConfig _dynamicConfig;
        
        /// <summary>
        /// Holds the pending wait created by WaitForAppResume; it stays null until the first wait
        /// starts while the game is not running.
        /// </summary>
        private TaskCompletionSource<Unit> _appResumeTaskCompletionSource;

        public IdfaPopupCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            UIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IIdfaService idfaService,
            ISlotomaniaAnalytics analytics,
            IEventBusPublisher eventBusPublisher,
            GenericCommandProxy commandProxy,
            IAppEvents appEvents,
            IBrowser browser,
            IDynamicConfig dynamicConfig
            )
            : base(responseWithTopic, busService)
        {
            _uiFactory = uiFactory;
            _overlayFactory = overlayFactory;
            _idfaService = idfaService;
            _analytics = analytics;
            _eventBusPublisher = eventBusPublisher;
            _commandProxy = commandProxy;
            _appEvents = appEvents;
            _browser = browser;
            _dynamicConfig = dynamicConfig;
        }

        /// <summary>
        /// Result is true when the IDFA request is disabled. Otherwise it is true only if the
        /// status is Confirmed once the flow below has finished. An exception thrown before the end
        /// leaves Result at its default of false.
        /// </summary>
        protected override async Task ProcessCommand(ShowIdfaCommandParams param)
        {
            //default value, if some exception will be thrown it will left false
            Result = false;

            if (_idfaService.IdfaRequestEnabled)
            {
                Log.Info("Going to show idfa popup");

                // The overlay stays up for the whole flow and is disposed on every exit, including
                // cancellation and exceptions.
                using (_overlayFactory.Show(param.ViewContext))
                {
                    if (_idfaService.IdfaDialogAvailabel)
                    {
                        // SkipCustomIdfaPopup goes straight to the system dialog. In that case no
                        // custom-popup analytics and no "IDFA_SYSTEM_POPUP_SHOWN" event are logged
                        // here.
                        if (param.SkipCustomIdfaPopup)
                        {
                            await ShowSystemIdfaDialog(param.ViewContext, param.WithRelogin);
                        }
                        else
                        {
                            await ShowIdfa(param.ViewContext, param.StopToken, param.WithRelogin);
                        }
                    }
                    else
                    {
                        // When the system dialog cannot be shown, a Declined or Restricted status
                        // leads to the instructions popup, Confirmed leads only to the optional
                        // relogin, and None shows nothing, so Result ends up false.
                        if (_idfaService.Status == IdfaStatus.Declined || _idfaService.Status == IdfaStatus.Restricted)
                        {
                            var analyticsEvent = ES.Event(_idfaService.Status == IdfaStatus.Declined ? "IDFA_SYSTEM_POPUP_DECLINED" : "IDFA_SYSTEM_POPUP_RESTRICTED");
                            _analytics.LogEvent(_analytics.CreateEventBuilder(analyticsEvent).Build());
                            
                            await ShowIdfaInstructions(param.ViewContext, param.StopToken);
                        }
                        else if (_idfaService.Status == IdfaStatus.Confirmed)
                        {
                            if (param.WithRelogin)
                            {
                                await _commandProxy.Execute<ReloginCommandParams>("BRITEVEX.Relogin", "ReloginEvent", new ReloginCommandParams() {Source = "idfa"});
                            }
                        }
                    }
                }
                // The status is read again after the dialogs, so a choice made in the system
                // dialog during this run is reflected in Result.
                Result = _idfaService.Status == IdfaStatus.Confirmed;
            }
            else
            {
                Result = true;
            }
        }

        /// <summary>
        /// Shows the custom pre-permission popup in a child view context tied to the token. Closing
        /// it through its main button counts as acceptance and moves on to the system dialog. Any
        /// other ending is logged as a decline and shows no system dialog.
        /// </summary>
        private async Task ShowIdfa(IViewContext viewContext, CancellationToken token, bool withRelogin)
        {
            using (var childContext = viewContext.CreateChild(token))
            {
                Log.Info("Show custom idfa popup");
                using (var popup = await _uiFactory.CreateAndInitializeAsync<IdfaPopup>())
                {
                    // Creating the popup is asynchronous, so a cancellation that arrives meanwhile
                    // skips the popup and logs no analytics at all.
                    if (!token.IsCancellationRequested)
                    {
                        var analyticsEvent = ES.Event("IDFA_POPUP_SHOWN");
                        _analytics.LogEvent(_analytics.CreateEventBuilder(analyticsEvent).Build());
                        
                        popup.PrivacyClicked += OpenPrivacy;
                        var result = await childContext.ShowModal<Unit, AbstractNode>(popup, token);
                        // The popup completes its modal only through its main button, so an
                        // incomplete result or a cancelled token is treated as a decline.
                        if (!token.IsCancellationRequested && result.IsCompleted)
                        {
                            Log.Info("Custom idfa popup accepted");
                            
                            var acceptAnalyticsEvent = ES.Event("IDFA_POPUP_ACCEPTED");
                            var systemPopupEvent = ES.Event("IDFA_SYSTEM_POPUP_SHOWN");
                            _analytics.LogEvent(_analytics.CreateEventBuilder(acceptAnalyticsEvent).Build());
                            _analytics.LogEvent(_analytics.CreateEventBuilder(systemPopupEvent).Build());
                            
                            await ShowSystemIdfaDialog(viewContext, withRelogin);
                        }
                        else
                        {
                            Log.Info("Custom idfa popup declined");
                            
                            var declineAnalyticsEvent = ES.Event("IDFA_POPUP_DECLINED");
                            _analytics.LogEvent(_analytics.CreateEventBuilder(declineAnalyticsEvent).Build());
                        }
                        // The handler is detached after the modal ends, before the popup is
                        // disposed. The popup is then disposed by the using block, which matters
                        // because the module registers it as externally owned.
                        popup.PrivacyClicked -= OpenPrivacy;
                    }
                }
            }
        }

        /// <summary>
        /// Asks the IDFA service to show the system dialog, waits for the game to be running again,
        /// and only then logs the outcome and triggers the relogin when withRelogin is set and the
        /// status is Confirmed.
        /// </summary>
        private async Task ShowSystemIdfaDialog(IViewContext viewContext, bool withRelogin)
        {
            Log.Info("Show system idfa dialog");
            await _idfaService.ShowIdfaRequestDialog();
            // The status is captured before the resume wait, so the outcome logged afterwards
            // reflects the status at the moment the dialog returned.
            var idfaStatus = _idfaService.Status == IdfaStatus.Confirmed;
            // If Dispose or a later wait cancels the pending wait, this await throws and the
            // outcome below is never logged.
            await WaitForAppResume(viewContext);

            if (idfaStatus)
            {
                Log.Info("System idfa dialog accepted");
                var analyticsEvent = ES.Event("IDFA_SYSTEM_POPUP_ACCEPTED");
                _analytics.LogEvent(_analytics.CreateEventBuilder(analyticsEvent).Build());

                if (withRelogin)
                {
                    await _commandProxy.Execute<ReloginCommandParams>("BRITEVEX.Relogin", "ReloginEvent", new ReloginCommandParams() {Source = "idfa"});
                }
            }
            else
            {
                Log.Info("System idfa dialog declined");
                
                var analyticsEvent = ES.Event("IDFA_SYSTEM_POPUP_DECLINED");
                _analytics.LogEvent(_analytics.CreateEventBuilder(analyticsEvent).Build());
            }
        }

        /// <summary>
        /// Shows the popup in its instructions layout, without a system dialog, for users who have
        /// already declined or are restricted. Its modal result is ignored, so Result depends only
        /// on the status afterwards.
        /// </summary>
        private async Task ShowIdfaInstructions(IViewContext viewContext, CancellationToken token)
        {
            Log.Info("Show custom idfa instructions popup");

            var analyticsStartEvent = ES.Event("IDFA_INSTRUCTIONS_POPUP_SHOWN");
            _analytics.LogEvent(_analytics.CreateEventBuilder(analyticsStartEvent).Build());
            
            using (var childContext = viewContext.CreateChild(token))
            {
                using (var popup = await _uiFactory.CreateAndInitializeAsync<IdfaPopup>())
                {
                    if (!token.IsCancellationRequested)
                    {
                        // The layout has to be switched before ShowModal, so the popup opens
                        // already showing the instructions variant.
                        popup.WithInstructions();
                        popup.PrivacyClicked += OpenPrivacy;
                        await childContext.ShowModal<Unit, AbstractNode>(popup, token);
                        popup.PrivacyClicked -= OpenPrivacy;
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns a task that is already complete when the game state is Running. Otherwise it
        /// returns a task that finishes only when OnResume fires. Any earlier pending wait is
        /// cancelled first, so only the newest wait can be completed by OnResume.
        /// </summary>
        private Task WaitForAppResume(IViewContext viewContext)
        {
            if (_appResumeTaskCompletionSource != null)
            {
                _appResumeTaskCompletionSource.TrySetCanceled();
            }
            if (viewContext.View.Game.GameState != GameState.Running)
            {
                Log.Trace("App is not running, wait when OnResume will be called");
                _appResumeTaskCompletionSource = new TaskCompletionSource<Unit>();
                _appEvents.AppResumedEvent.Subscribe(OnResume);
                return _appResumeTaskCompletionSource.Task;
            }
            Log.Trace("App is running");
            return Task.CompletedTask;
        }

        private void OpenPrivacy()
        {
            _browser.BrowseUri(_dynamicConfig.Get<string>("links:privacy_policy"));
        }
        
        /// <summary>
        /// TrySetResult makes a second call, or a call after cancellation, harmless. Unsubscribing
        /// here makes each subscription fire only once.
        /// </summary>
        private void OnResume()
        {
            if (_appResumeTaskCompletionSource != null)
            {
                _appResumeTaskCompletionSource.TrySetResult(Unit.Nothing);
            }
            _appEvents.AppResumedEvent.Unsubscribe(OnResume);
        }
        
        /// <summary>
        /// Unsubscribes from the resume event and cancels any pending wait, so an awaiting
        /// ShowSystemIdfaDialog ends with a cancellation instead of hanging.
        /// </summary>
        public void Dispose()
        {
            _appEvents.AppResumedEvent.Unsubscribe(OnResume);
            if (_appResumeTaskCompletionSource != null)
            {
                _appResumeTaskCompletionSource.TrySetCanceled();
            }
        }
    }
}
