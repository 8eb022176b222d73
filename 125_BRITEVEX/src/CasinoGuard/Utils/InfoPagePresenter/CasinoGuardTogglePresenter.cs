/*
 * Tracks an on/off toggle view. Initialize records the starting state and shows it, each click
 * flips both the view and the stored flag, and WasChanged compares the current flag with the
 * starting one.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.Utils.InfoPagePresenter
{
    public class CasinoGuardTogglePresenter : PresenterBase<ICasinoGuardToggleView>
    {
        private bool _initialState;
        private bool _isEnabled;
        
        public CasinoGuardTogglePresenter(PresenterParameters parameters)
            : base(parameters)
        {
            View.ToggleClicked += HandleToggleClicked;
        }
        
        public void Initialize(bool isEnabled)
        {
            _initialState = isEnabled;
            _isEnabled = _initialState;
            View.Show(_isEnabled);
        }

        /// <summary>
        /// An even number of clicks leaves WasChanged false; without Initialize, both flags start
        /// false.
        /// </summary>
        public bool WasChanged => _initialState != _isEnabled;
        public bool IsEnabled => _isEnabled;

        private void HandleToggleClicked()
        {
            if (_isEnabled)
            {
                View.SwitchToDisabled();
            }
            else
            {
                View.SwitchToEnabled();
            }

            _isEnabled = !_isEnabled;
        }

        protected override void OnViewDispose()
        {
            View.ToggleClicked -= HandleToggleClicked;
            base.OnViewDispose();
        }
    }
}
