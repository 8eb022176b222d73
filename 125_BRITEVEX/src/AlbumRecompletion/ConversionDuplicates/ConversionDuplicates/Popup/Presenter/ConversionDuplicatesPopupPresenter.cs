/*
 * Drives the duplicates-conversion popup and completes with true only once a conversion has gone
 * through. Initialization shows the overlay, subscribes to the view events and checks
 * availability. When conversion is available it loads the preview, shows the modal and then
 * applies the content URL; otherwise it completes with false and never shows the popup. Convert
 * opens a confirmation child. On confirmation the presenter captures the balance, converts, plays
 * a coin-fly animation from the view's reward node and then completes. Any failure hides the
 * overlay, shows an error presenter and completes with ConversionSucceeded.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using Linq.Extras;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Analytics;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Confirmation.Presenter;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Info.Presenter;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.Interactor;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.Model;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.View;
using BRITEVEX.CoinsFlyAnimation.Api.Command;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

#nullable enable
namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.Presenter
{
    internal class ConversionDuplicatesPopupPresenter : PresenterBase<bool>
    {
        /// <summary>
        /// This is set before the coin animation starts, so an error thrown by the animation still
        /// completes the popup with true.
        /// </summary>
        private bool ConversionSucceeded
        {
            get;
            set;
        }

        private const int BrandedRewardFractionDigits = 1;

        private readonly IConversionDuplicatesPopupInteractor _interactor;
        private readonly IConversionDuplicatesPopup _view;
        private readonly IOverlay _overlay;
        private readonly IConversionDuplicatesContext _featureContext;
        private readonly IViewContext _viewContext;
        private readonly IShowCoinsFlyFixedAnimationCommand _coinsAnimationCommand;
        private readonly IConversionDuplicatesAnalytics _analytics;

        private readonly IValueFormatter _numberFormatter = new NumberShortFormatter(BrandedRewardFractionDigits);

        public ConversionDuplicatesPopupPresenter(IConversionDuplicatesPopupInteractor interactor, IConversionDuplicatesPopup view, IOverlay overlay,
            IConversionDuplicatesContext context, IShowCoinsFlyFixedAnimationCommand coinsAnimationCommand, IConversionDuplicatesAnalytics analytics)
        {
            _interactor = interactor;
            _view = view;
            _overlay = overlay;
            _featureContext = context;
            // This child context is owned by this presenter and disposed in OnDispose; the modal,
            // the confirmation popup and the info popup are all opened through it.
            _viewContext = context.ViewContext.CreateChild();
            _coinsAnimationCommand = coinsAnimationCommand;
            _analytics = analytics;
        }

        protected override Task OnInitialize()
        {
            _overlay.ShowOverlay();
            // Handlers are attached before any request runs and detached in OnDispose.
            Subscribe();

            // A failure in the availability request also reaches OnException, so the user sees the
            // error popup instead of the intro.
            return Observable.FromAsync(() => _interactor.GetAvailability(_featureContext.AlbumId))
                .Then(GetPreview, DisposeToken)
                .Catch(OnException, DisposeToken);
        }

        protected override void OnDispose()
        {
            _viewContext.Dispose();
            Unsubscribe();
        }

        private Task<Unit> GetPreview(bool available)
        {
            // When conversion is unavailable, this branch hides the overlay shown in OnInitialize
            // and completes with false without ever showing the modal.
            if (available == false)
            {
                _overlay.HideOverlay();
                Complete(false);
                return Task.FromResult(Unit.Nothing);
            }

            // The content URL is requested only after OnStateUpdated has shown the modal, so the
            // content is set on a view that is already displayed.
            return Observable.FromAsync(() => _interactor.GetConversionPreviewInfo(_featureContext.AlbumId)).Then(info => OnStateUpdated(info), DisposeToken)
                .Then(() => ApplyContentUrl(), DisposeToken)
                .Catch(OnException, DisposeToken);
        }

        private Task<Unit> OnStateUpdated(ConversionDuplicatesInfo info)
        {
            _overlay.HideOverlay();
            // The coin reward is formatted with one fractional digit and prefixed with a plus sign
            // followed by two spaces.
            _view.SetTotalPrizeTxt("+  " + _numberFormatter.Format(info.CoinsReward));
            _view.SetClaimEnabled(true);

            _viewContext.ShowModal((IContentViewWithResult<Unit, AbstractNode>)_view, DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        private void Subscribe()
        {
            _view.LaterClicked += OnLaterClicked;
            _view.ConvertClicked += OnConvertClicked;
            _view.InfoClicked += OnInfoClicked;
        }

        private void Unsubscribe()
        {
            _view.LaterClicked -= OnLaterClicked;
            _view.ConvertClicked -= OnConvertClicked;
            _view.InfoClicked -= OnInfoClicked;
        }

        private Task<Unit> ApplyContentUrl()
        {
            return _interactor.GetContentUrl(_featureContext.AlbumId)
                .Then(SetContentUrl, DisposeToken);
        }

        private void SetContentUrl(string url)
        {
            // A null or empty URL falls back to the default content.
            if (!url.IsNullOrEmpty())
                _view.SetContentUrl(url);
            else
                _view.SetDefaultContent();
        }

        private void OnConvertClicked()
        {
            // Disabling claim blocks a second confirmation while one is open. It is enabled again
            // only if the user declines the confirmation.
            _view.SetClaimEnabled(false);

            _analytics.LogEvent("ConvertNow");

            // The child's bool result tells whether the user confirmed.
            AddChild<ConversionConfirmationPopupPresenter, IViewContext>(_viewContext).ObserveWithResult()
                    .Then(OnConfirmedConversion, DisposeToken);
        }

        private void OnLaterClicked()
        {
            _analytics.LogEvent("LaterOnIntro");

            // The server is told about the rejection first, and the popup completes with false
            // only after that request finishes. A failure goes to OnException instead.
            Observable.FromAsync(() => _interactor.DeclineConversion(_featureContext.AlbumId)).Then(() => Complete(false), DisposeToken)
                .Catch(OnException, DisposeToken);
        }

        private void OnInfoClicked()
        {
            _analytics.LogEvent("HowItWorksOnIntro");

            // The info popup's result is not observed, and this popup stays open behind it.
            AddChild<ConversionInfoPresenter, IViewContext>(_viewContext);
        }

        private void OnConfirmedConversion(bool confirmed)
        {
            if (!confirmed)
            {
                _analytics.LogEvent("ConvertDeclined");
                _view.SetClaimEnabled(true);
                return;
            }

            _analytics.LogEvent("ConvertConfirmed");

            _overlay.ShowOverlay();

            // The balance is captured before converting because RealBalance is live. For example,
            // with a balance of 1000 and a reward of 250, the animation target is 1250.
            var realBalance = _interactor.RealBalance;

            Observable.FromAsync(() => _interactor.ConvertDuplicates(_featureContext.AlbumId)).Then(reward => OnConverted(reward, realBalance), DisposeToken)
                .Catch(OnException, DisposeToken);
        }

        private void OnConverted(double reward, double realBalance)
        {
            _overlay.HideOverlay();

            var startNode = _view.RewardStartNode;
            ConversionSucceeded = true;

            _coinsAnimationCommand.Execute(new CoinsFlyFixedAnimationParameters(startNode, reward, realBalance + reward)).Then(() => Complete(ConversionSucceeded), DisposeToken)
                .Catch(OnException, DisposeToken);
        }

        private Task<Unit> OnException(Exception e)
        {
            _overlay.HideOverlay();

            // Completion waits for the error presenter to finish and then uses false, unless a
            // conversion has already succeeded.
            return AddChild<ErrorPresenter>().Observe().Select(() => (Unit)Unit.Nothing).Then(() => Complete(ConversionSucceeded), DisposeToken);
        }
    }
}
