/*
 * Loads the wheel images through the interactor and completes with whether loading succeeded. A
 * blocking overlay is shown during the load unless the parameters mark the load as silent. On
 * failure the overlay is hidden. A non-silent load then shows an error child and completes with
 * false once that child finishes; a silent load completes with false at once.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.WheelOfStarsV2.Wheels.Loading.Interactor;

namespace BRITEVEX.WheelOfStarsV2.Wheels.Common.Presenter
{
    internal class WOSWheelLoadingPresenter : PresenterBase<bool>
    {
        private readonly IWOSWheelLoadingInteractor _interactor;
        private readonly IOverlay _overlay;
        private readonly Parameters _parameters;

        public WOSWheelLoadingPresenter(IWOSWheelLoadingInteractor wosWheelLoadingInteractor, IOverlay overlay, Parameters parameters)
        {
            _interactor = wosWheelLoadingInteractor;
            _overlay = overlay;
            _parameters = parameters;
        }

        protected override Task OnInitialize()
        {
            // Initialization returns at once. The load keeps running in the background, bound to
            // DisposeToken, and Complete receives the loaded flag.
            Observable.FromAsync(Load)
                .Then(Complete, DisposeToken)
                .Catch(OnError, Unit.Nothing, DisposeToken);

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }

        private async Task<bool> Load()
        {
            if (!_parameters.IsSilent)
            {
                _overlay.ShowOverlay();
            }

            var result = await _interactor.LoadImages();
            // Hiding happens here only when the load returns; a thrown load is handled in OnError
            // instead.
            _overlay.HideOverlay();
            return result;
        }

        private void OnError(Exception ex)
        {
            _overlay.HideOverlay();
            if (!_parameters.IsSilent)
            {
                AddChild<ErrorPresenter, Exception>(ex)
                    .Observe()
                    .Then(() => Complete(false), DisposeToken);
            }
            else
            {
                Complete(false);
            }
        }
        
        /// <summary>
        /// When IsSilent is true, both the overlay and the error popup are skipped.
        /// </summary>
        public class Parameters
        {
            public bool IsSilent { get; set; }
        }
    }
}
