/*
 * Runs the onboarding tutorial as a presenter. If the interactor allows it, it first opens the
 * loading child to set up the tutorial steps, then reruns the injected steps in priority order
 * each time the current popup state changes. Exceptions from setup or from a step run go to
 * OnException, which marks the presenter as failed, stops listening and logs the error. A false
 * loading result completes the presenter; listening starts only after setup ends without failure
 * or disposal, and stops in OnDispose.
 */
using System;
using Autofac;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Interactor;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Loading.Presenter;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common;
using BRITEVEX.Viper;
using BRITEVEX.Viper.View;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Advanced;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Presenter
{
    class OnboardingRootPresenter : PresenterBase<bool>, IExplicitPresenter
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(OnboardingRootPresenter));

        private readonly IOnboardingRootInteractor _interactor;
        private readonly List<IOnboardingStep> _onboardingSteps;
        private readonly ISlotoCardsCurrentPopupStateObserver _currentPopupStateObserver;
        private bool _hasFailed;

        public OnboardingRootPresenter(IOnboardingRootInteractor interactor, IEnumerable<IOnboardingStep> onboardingSteps, ISlotoCardsCurrentPopupStateObserver currentPopupStateObserver)
        {
            _interactor = interactor;
            _currentPopupStateObserver = currentPopupStateObserver;
            _onboardingSteps = onboardingSteps.ToList();
            // Sorts ascending by Priority, so lower values run first; List.Sort is unstable, so
            // equal priorities keep no fixed order.
            _onboardingSteps.Sort(((IOnboardingStep step1, IOnboardingStep step2) => { return step1.Priority.CompareTo(step2.Priority); }));
        }

        /// <summary>
        /// Public forwarder to the base AddChild; steps are handed this presenter in Execute and
        /// can use it to add child presenters.
        /// </summary>
        public new T AddChild<T, T1>(T1 data) where T : PresenterBase<bool> where T1 : class
        {
            return base.AddChild<T, T1>(data);
        }

        protected override async Task OnInitialize() 
        {
            if (!_interactor.IsOnboardingAvailable())
            {
                this.Complete();
                return;
            }

            await Observable.FromAsync(SetupSteps).Catch(OnException, DisposeToken);
            
            // Subscribing only here means popup changes that occur before setup completes never
            // trigger the steps.
            if(!DisposeToken.IsCancellationRequested && !_hasFailed)
                _currentPopupStateObserver.OnPopupStateChanged += OnCurrentPopupStateChanged;
        }

        private async void OnCurrentPopupStateChanged()
        {
            await Observable.FromAsync(ExecuteSteps).Catch(OnException, DisposeToken);
        }

        private async Task<Monosyne.Unit> SetupSteps()
        {
            await AddChild<Loading.Presenter.OnboardingLoadingPresenter>().ObserveWithResult().Then(VerifyLoading, DisposeToken);

            return Monosyne.Unit.Nothing;
        }

        private Task<Monosyne.Unit> VerifyLoading(bool result)
        {
            if (result == false)
                Complete();

            return Task.FromResult(Monosyne.Unit.Nothing);
        }

        private async Task<Monosyne.Unit> ExecuteSteps()
        {
            // Each executed step's return value is passed to the next available step; for example,
            // with priorities 1, 2 and 3, where step 1 is unavailable and step 2 returns true,
            // step 3 receives true.
            var isSequenced = false;

            foreach (var step in _onboardingSteps)
            {
                if (await step.IsAvailable() == false)
                    continue;

                // The cancel check guards only Execute, so IsAvailable is still queried after
                // disposal but no step runs.
                if(!DisposeToken.IsCancellationRequested)
                    isSequenced = await step.Execute(this, isSequenced);
            }

            return Monosyne.Unit.Nothing;
        }

        private Task<Monosyne.Unit> OnException(Exception exception)
        {
            _hasFailed = true;
            _currentPopupStateObserver.OnPopupStateChanged -= OnCurrentPopupStateChanged;
            Log.Error(exception.ToString());
            return Task.FromResult(Monosyne.Unit.Nothing);
        }

        protected override void OnDispose()
        {
            _currentPopupStateObserver.OnPopupStateChanged -= OnCurrentPopupStateChanged;
        }
    }
}
