/*
 * Drives the wheel screen from asset loading to spin completion. It first loads images through a
 * child loading presenter. It then shows the modal view, sets up the inner (special) and outer
 * (regular) wheels, and enables buttons only after any intro animation finishes. One spin click
 * runs either a special spin followed by an outer wheel update and a regular spin, or a regular
 * spin alone. The presenter always ends through Complete with a CompletionResult: closing the
 * modal gives SpinResult false, a finished flow gives true, and any failure carries the exception.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.WheelOfStarsV2.BackgroundSound.Presenter;
using BRITEVEX.WheelOfStarsV2.Common.Analytics;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.View;
using BRITEVEX.WheelOfStarsV2.Wheels.Common.Component;
using BRITEVEX.WheelOfStarsV2.Wheels.Common.Interactor;
using BRITEVEX.WheelOfStarsV2.Wheels.Common.View;
using BRITEVEX.WheelOfStarsV2.Wheels.Inner.Component;
using BRITEVEX.WheelOfStarsV2.Wheels.Outer.Component;

namespace BRITEVEX.WheelOfStarsV2.Wheels.Common.Presenter
{
    internal class WOSWheelPresenter : PresenterBase<WOSWheelPresenter.CompletionResult>
    {
        /// <summary>
        /// Exception is set only by OnError. SpinResult becomes true only after a spin flow runs to
        /// the end.
        /// </summary>
        internal class CompletionResult
        {
            public Exception Exception { get; set; }
            public bool SpinResult { get; set; }
        }

        /// <summary>
        /// Selection supplies the wheel ids, cards, card amounts and choose-for-me flag that are
        /// sent with every spin. IsRecovery switches setup to the recovery path and forces
        /// regular-only spins.
        /// </summary>
        internal class Parameters
        {
            public CardsSelectionModel Selection { get; set; }
            public bool IsRecovery { get; set; }
        }

        private readonly IWosOuterWheelComponent _outerWheelComponent;
        private readonly IWOSInnerWheelComponent _innerWheelComponent;
        private readonly IWOSWheelInteractor _wosWheelInteractor;
        private readonly IWOSWheelView _wosWheelView;
        private readonly IViewContext _viewContext;
        private readonly IWOSStatisticsCollector _statisticsCollector;
        private readonly IWOSCollectedAnalytics _analytics;
        private readonly Parameters _parameters;

        public WOSWheelPresenter(IWosOuterWheelComponent outerWheelComponent,
            IWOSInnerWheelComponent innerWheelComponent, IWOSWheelView wosWheelView, IWOSWheelInteractor wosWheelInteractor,
            IViewContext viewContext, IWOSStatisticsCollector statisticsCollector, IWOSCollectedAnalytics analytics, Parameters parameters)
        {
            _outerWheelComponent = outerWheelComponent;
            _innerWheelComponent = innerWheelComponent;
            _wosWheelInteractor = wosWheelInteractor;
            _wosWheelView = wosWheelView;
            _parameters = parameters;
            _viewContext = viewContext;
            _analytics = analytics;
            _statisticsCollector = statisticsCollector;
        }

        protected override Task OnInitialize()
        {
            Observable.FromAsync(LoadAssets)
                .Then(Initialize, DisposeToken)
                .Catch(OnError, Unit.Nothing, DisposeToken);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Loading is not silent, so the child presenter shows its own overlay and error popup. A
        /// failed load reaches Initialize as false.
        /// </summary>
        private async Task<bool> LoadAssets()
        {
            return await AddChild<WOSWheelLoadingPresenter, WOSWheelLoadingPresenter.Parameters>(
                    new WOSWheelLoadingPresenter.Parameters { IsSilent = false }).ObserveWithResult();
        }

        private async Task<Unit> Initialize(bool wasAssetsLoaded)
        {
            if (!wasAssetsLoaded)
            {
                // Failed loading ends the presenter through the error path, before any view is
                // shown.
                OnError(new Exception("Images for wheels hasn't been loaded"));
                return Unit.Nothing;
            }
            
            // Buttons stay disabled until the wheels are set up and any animation ends, so a spin
            // cannot start on a half-built wheel.
            _wosWheelView.SetButtonsDisabled(true);
            _wosWheelView.SpinClick += OnSpinHandler;
            // Closing the modal completes the presenter with SpinResult false, even if no spin
            // happened.
            _viewContext.ShowModal(_wosWheelView, DisposeToken).Then(() =>
            {
                Complete(new CompletionResult { SpinResult = false });
            }, DisposeToken);
            
            if (_parameters.IsRecovery)
            {
                // The background sound child is added here, in the recovery branch.
                AddChild<WOSBackgroundSoundPresenter, IWOSBackgroundSoundOwnerView>(_wosWheelView);
                await InitializeRecovery();
            }
            else
            {
                // The special wheel is set up before the regular one. Only when a selected special
                // wheel exists does the inner intro animation play, followed by an outer wheel
                // update.
                var isSpecialExists = InitializeSpecial();
                InitializeRegular();

                if (isSpecialExists)
                {
                    await _innerWheelComponent.ShowStartInnerWheelAnim(DisposeToken);
                    await UpdateOuterWheel();
                }
            }

            _wosWheelView.SetButtonsDisabled(false);
            return Unit.Nothing;
        }

        private void InitializeRegular()
        {
            var wheel = _wosWheelInteractor.GetWheel(WheelTypeEnum.REGULAR, _parameters.Selection.WheelIds);
            _outerWheelComponent.InitializeWheel(wheel, true);
            // The skin follows the stored wheel's difficulty index; see GetSkin.
            var skin = _wosWheelInteractor.GetSkin(WheelTypeEnum.REGULAR, wheel.Id);
            _wosWheelView.SetSkin(skin);
        }

        /// <summary>
        /// Returns true when a selected special wheel exists and is enabled. Otherwise it shows the
        /// first stored special wheel as a disabled preview and returns false.
        /// </summary>
        private bool InitializeSpecial()
        {
            var wheel = _wosWheelInteractor.GetWheel(WheelTypeEnum.SPECIAL, _parameters.Selection.WheelIds);
            if (wheel != null)
            {
                _innerWheelComponent.InitializeWheel(wheel);
                _innerWheelComponent.SetInnerWheelEnabled(true);
                return true;
            }

            var preview = _wosWheelInteractor.GetInnerWheelPreview();
            _innerWheelComponent.InitializeWheel(preview);
            _innerWheelComponent.SetInnerWheelEnabled(false);
            return false;
        }
        
        private async Task InitializeRecovery()
        {
            // Hides the close button for the recovery flow.
            _wosWheelView.SetCloseButtonVisible(false);
            InitializeSpecial();
            // Null ids make GetWheel log an error and take the first stored special wheel. The
            // inner wheel then shows that wheel's winning wedge without spinning.
            var winningWedgeIndex = _wosWheelInteractor.GetWheel(WheelTypeEnum.SPECIAL, null).WinningWedgeIndex;
            _innerWheelComponent.SetWinningWedgeImmediate(winningWedgeIndex);
            InitializeRegular();
            await UpdateOuterWheel();
        }

        protected override void OnDispose()
        {
            _wosWheelView.SpinClick -= OnSpinHandler;
        }

        /// <summary>
        /// Unsubscribing before starting means repeated clicks launch only one spin flow.
        /// </summary>
        private void OnSpinHandler()
        {
            _wosWheelView.SpinClick -= OnSpinHandler;
            SpinFlow();
        }

        private void SpinFlow()
        {
            _wosWheelView.SetButtonsDisabled(true);
            // The special route runs only when a selected special wheel exists and this is not a
            // recovery. The outer wheel is updated between the two spins, so the regular spin runs
            // on the wheel as changed by the special result.
            if (_wosWheelInteractor.IsSpinAvailable(WheelTypeEnum.SPECIAL, _parameters.Selection.WheelIds) && !_parameters.IsRecovery)
            {
                Observable.FromAsync(() => SpinWheel(WheelTypeEnum.SPECIAL, _innerWheelComponent))
                    .Then(x => UpdateOuterWheel(), DisposeToken)
                    .Then(x => SpinWheel(WheelTypeEnum.REGULAR, _outerWheelComponent), DisposeToken)
                    .Then(SuccessfulCompletion, DisposeToken)
                    .Catch(OnError, Unit.Nothing, DisposeToken);
            }
            else
            {
                Observable.FromAsync(() => SpinWheel(WheelTypeEnum.REGULAR, _outerWheelComponent))
                    .Then(SuccessfulCompletion, DisposeToken)
                    .Catch(OnError, Unit.Nothing, DisposeToken);
            }
        }

        private Task<Unit> SuccessfulCompletion()
        {
            Complete(new CompletionResult {SpinResult = true});
            return Task.FromResult(Unit.Nothing);
        }

        /// <summary>
        /// The spin animation starts at once and its task is returned. The server request runs
        /// alongside it and, when it resolves, schedules the stop on the previous wheel's winning
        /// wedge index. A failed request ends the presenter through OnError.
        /// </summary>
        private Task<Unit> SpinWheel(WheelTypeEnum wheelType, IWOSWheelComponent wheelComponent)
        {
            // Statistics record the choose-for-me flag on every spin, including both spins of a
            // special flow.
            _statisticsCollector.SetPlayedWithChooseForMe(_parameters.Selection.ChooseForMe);
            var chooseForMeOption = _analytics.GetChooseForMeOption();
            var wheelId = _wosWheelInteractor.GetWheelId(wheelType, _parameters.Selection.WheelIds);
            Observable.FromAsync(() => _wosWheelInteractor.Spin(wheelType, wheelId, _parameters.Selection.WheelIds, _parameters.Selection.Cards, _parameters.Selection.CardsAmount, _parameters.Selection.ChooseForMe,  chooseForMeOption, DisposeToken))
               .Then( x =>
               {
                   wheelComponent.ScheduleStop(x.PreviousWheel.WinningWedgeIndex);
               },  DisposeToken)
                .Catch(OnError, Unit.Nothing, DisposeToken);

            return wheelComponent.Spin(DisposeToken);
        }
        
        /// <summary>
        /// Compares the previous and current regular wheels. With no diff it does a plain update.
        /// Otherwise it dresses the changed wedges with the win asset, hides the inner wheel's
        /// superstar, and animates the update using the diff.
        /// </summary>
        private async Task<Unit> UpdateOuterWheel()
        {
            var outerWheel = _wosWheelInteractor.GetWheel(WheelTypeEnum.REGULAR, _parameters.Selection.WheelIds);
            var  prevWheel = _wosWheelInteractor.GePrevWheel(WheelTypeEnum.REGULAR, _parameters.Selection.WheelIds);
            var diffWheel = _wosWheelInteractor.GetDiff(prevWheel, outerWheel);

            if (diffWheel == null)
            {
                await _outerWheelComponent.UpdateWheel(outerWheel, DisposeToken);
            }
            else
            {
                var key = _wosWheelInteractor.GetWinningWadgeAsset();
                await _outerWheelComponent.SetupWinningWadgeAsset(diffWheel, key);
                // Stops the sequence once the presenter is disposed, so no later step runs on a
                // torn-down view.
                if (DisposeToken.IsCancellationRequested)
                {
                    return Unit.Nothing;
                }
                await _innerWheelComponent.HideSuperstar();
                if (DisposeToken.IsCancellationRequested)
                {
                    return Unit.Nothing;
                }
                await _outerWheelComponent.UpdateWheel(outerWheel, diffWheel, DisposeToken);
            }

            return Unit.Nothing;
        }
        
        /// <summary>
        /// Any failure ends the presenter with the exception; SpinResult keeps its default of
        /// false.
        /// </summary>
        private void OnError(Exception ex)
        {
            Complete(new CompletionResult {Exception = ex});
        }

        /// <summary>
        /// Maps the backend winning index to the view index. For example, WinningWedgeIndex 4 with
        /// the wedge whose BackendIndex is 4 at ViewIndex 1 gives 1. It gives -1 when no wedge
        /// matches.
        /// </summary>
        private int GetWinningWedgeIndex(WheelModel wheel)
        {
            var winningWedge = wheel.WinningWedgeIndex;
            var wedge = wheel.Wedges.FirstOrDefault(c => winningWedge == c.BackendIndex);
            var result = wedge?.ViewIndex ?? -1;
            return result;
        }
    }
}
