/*
 * Tracks the player's bet against the feature's bet requirement and manages the casino guard
 * widget's registration lifecycle. Bet changes raise TotalBetChanged with whether the current bet
 * qualifies for progress. A registrar supplied through UpdateWidgetRequest opens registration, and
 * a facade added with AddWidget is shown or hidden through that registrar. CloseWidgetRegistration
 * disposes the facade and drops both references. ShowWidget and DisableWidget need a registrar
 * whenever a facade is present.
 */
using System;
using SF.Common.Dto;
using SF.Common.Utils;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.CasinoGuard.Widget.Model;
using BRITEVEX.CasinoGuard.Widget.Presenter;
using BRITEVEX.CasinoGuard.Widget.View;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.CasinoGuard.Service
{
    public class CasinoGuardWidgetService : ICasinoGuardWidgetService, ICasinoGuardBetService
    {
        private double _lastKnownBet;
        private double _maxBet;
        private IWidgetRegistrator _widgetRegistrar;
        private double _featureBetMultiplier;
        private double _featureMinBet;
        private CasinoGuardWidgetFacade _widgetFacade;

        public event Action WidgetRegistrationOpened = delegate { };
        public event Action WidgetRegistrationClosed = delegate { };
        public event Action<bool> TotalBetChanged = delegate { };

        /// <summary>
        /// Registration counts as open whenever a registrar is held.
        /// </summary>
        public bool IsWidgetRegistrationOpened => _widgetRegistrar != null;
        public CasinoGuardWidgetFacade WidgetFacade => _widgetFacade;

        public bool WidgetCreated => _widgetFacade != null;

        public void SetFeatureBetData(double featureBetMultiplier, double featureMinBet)
        {
            _featureBetMultiplier = featureBetMultiplier;
            _featureMinBet = featureMinBet;
        }

        public void UpdateMaxBet(double maxBet)
        {
            // Changes of up to 0.0001 are ignored, so repeated identical max bets raise nothing.
            if (Math.Abs(maxBet - _maxBet) > 0.0001)
            {
                _maxBet = maxBet;
                if (_lastKnownBet > 0) //to prevent spam if no spins played and bet stay default
                {
                    TotalBetChanged(IsBetAccessibleForProgress());
                }
            }
        }

        public void UpdateBet(double bet)
        {
            _lastKnownBet = bet;
            TotalBetChanged(IsBetAccessibleForProgress());
        }

        /// <summary>
        /// The bet qualifies when it reaches the smaller of the fixed minimum and the multiplier's
        /// share of the max bet. For example, with multiplier 0.1, max bet 500 and minimum 20, the
        /// threshold is min(20, 50) = 20, so a bet of 25 qualifies and 15 does not. Before
        /// SetFeatureBetData and UpdateMaxBet the threshold is 0, so any non-negative bet
        /// qualifies.
        /// </summary>
        public bool IsBetAccessibleForProgress()
        {
            double minBetMultBuff = _featureBetMultiplier * _maxBet;
            return _lastKnownBet >= Math.Min(_featureMinBet, minBetMultBuff);
        }

        public void UpdateWidgetRequest(IWidgetRegistrator widgetRequest)
        {
            // WidgetRegistrationOpened is raised only on the change from no registrar to one.
            // Swapping registrars raises nothing, and passing null clears the registrar without
            // raising WidgetRegistrationClosed.
            IWidgetRegistrator oldRequest = _widgetRegistrar;
            _widgetRegistrar = widgetRequest;
            if (oldRequest == null && _widgetRegistrar != null)
            {
                WidgetRegistrationOpened();
            }
        }

        public void CloseWidgetRegistration()
        {
            _widgetRegistrar = null;
            // Closing disposes the facade, since this service holds it from AddWidget onward.
            _widgetFacade?.Dispose();
            _widgetFacade = null;
            WidgetRegistrationClosed();
        }

        public void AddWidget(CasinoGuardWidgetFacade facade)
        {
            _widgetFacade = facade;
        }

        public void ShowWidget(CasinoGuardChallengeRepository repository)
        {
            if (_widgetFacade != null)
            {
                _widgetFacade.Enable(repository);
                _widgetRegistrar.RegisterWidget<CasinoGuardWidgetModel, CasinoGuardWidgetView>(_widgetFacade.WidgetView, _widgetFacade.WidgetModel);
            }
        }

        public void DisableWidget()
        {
            if (_widgetFacade != null)
            {
                _widgetRegistrar.UnregisterWidget(_widgetFacade.WidgetModel);
                _widgetFacade.Disable();
            }
        }
    }
}
