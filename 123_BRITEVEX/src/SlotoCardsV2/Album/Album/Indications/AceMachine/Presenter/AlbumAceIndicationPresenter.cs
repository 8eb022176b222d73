/*
 * Drives the Ace Machine indicator. The view stays hidden until a spin balance has loaded, and the
 * presenter completes at once if the feature is disabled. Otherwise it requests the balance, then
 * shows the view with the spin count and a state that depends on whether any spins remain. A click
 * opens the Ace Machine through a child router, with background sound turned off while it runs and
 * back on afterwards, and then reloads the balance. A failed balance load shows an error screen
 * and then completes the presenter.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.View;
using BRITEVEX.SlotoCardsV2.Album.BackgroundSound.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.Presenter
{
    public class AlbumAceIndicationPresenter : PresenterBase
    {
        private readonly IAlbumAceIndicationInteractor _interactor;
        private readonly IAlbumAceIndicationView _view;
        private readonly IAlbumBackgroundSoundEventAggregator _eventAggregator;

        public AlbumAceIndicationPresenter(
            IAlbumAceIndicationInteractor interactor,
            IAlbumAceIndicationView view,
            IAlbumBackgroundSoundEventAggregator eventAggregator)
        {
            _interactor = interactor;
            _view = view;
            _eventAggregator = eventAggregator;
        }

        protected override Task OnInitialize()
        {
            // The view is hidden before the feature check, so a disabled feature never shows the
            // indicator.
            _view.SetActive(false);
            
            if (!_interactor.AceMachineEnabled)
            {
                // Completing before Subscribe leaves no click handler attached; the Unsubscribe in
                // OnDispose then removes a handler that was never added, which C# events ignore.
                this.Complete();
                return Task.CompletedTask;
            }
            UpdateState();
            Subscribe();
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            this.Unsubscribe();
        }
        
        private void UpdateState() {
            // Hiding first keeps an out-of-date count off screen while the new balance is fetched;
            // InitializeView shows the view again once a balance arrives.
            _view.SetActive(false);
            Observable.FromAsync(_interactor.GetSpinBalance).Then(InitializeView, DisposeToken).Catch(OnException, DisposeToken);
        }

        private void InitializeView(int spinCount)
        {
                _view.SetActive(true);
                // For example, a balance of 3 gives Enabled, while 0 or any negative value gives
                // Disabled; the count itself is shown either way.
                var state = spinCount > 0
                    ? AceIndicationViewState.Enabled
                    : AceIndicationViewState.Disabled;
                _view.SetIndicationViewState(state);
                _view.SetSpins(spinCount);
        }

        private void OnIndicationClicked()
        {
            // A repeated click while the router is still open is ignored, so only one Ace Machine
            // is ever open from this indicator.
            if (this.HasChild<AlbumAceMachineRouter>())
            {
                return;
            }
            // Sound is turned off before the router opens. After the router completes, sound is
            // turned back on first, and then UpdateState fetches the balance again, which may have
            // changed.
            this._eventAggregator.ToggleSound.Raise(false);
            this.AddChild<AlbumAceMachineRouter>()
                .Observe()
                .Then(() => {
                    _eventAggregator.ToggleSound.Raise(true);

                }, DisposeToken)
                .Then(UpdateState, DisposeToken);
            
        }

        /// <summary>
        /// Unlike the challenge indicator, a failure here ends the presenter once the error screen
        /// closes.
        /// </summary>
        private Task<Unit> OnException(Exception e)
        {
            return this.AddChild<ErrorPresenter>()
                .Observe()
                .Then(Complete, DisposeToken);
        }

        private void Subscribe() => _view.IndicationClicked += OnIndicationClicked;

        private void Unsubscribe() => _view.IndicationClicked -= OnIndicationClicked;
    }
}
