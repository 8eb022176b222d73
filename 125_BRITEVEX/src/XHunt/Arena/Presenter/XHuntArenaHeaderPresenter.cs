/*
 * Fills the arena header once: appear behaviour, a steps progress label, then the title and hunt
 * icons, and finally it attaches a child TimerPresenter. TimerConfiguration builds the child's
 * container from the chase duration, an end-time formatter over the view's text resolver, and the
 * header view itself acting as the timer view. OnInitialize starts this setup without awaiting it.
 * If the setup fails, OnException hides the header and completes the presenter rather than showing
 * an error.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Core.Utils;
using Monosyne;
using Monosyne.Ext.Utils;
using SF.Common;
using BRITEVEX.XHunt.Arena.Common;
using BRITEVEX.XHunt.Arena.Interactor;
using BRITEVEX.XHunt.Arena.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.Timer.Presenter;
using BRITEVEX.Viper.Extensions.Timer.View;
using BRITEVEX.XHunt.Common.Presenter;

namespace BRITEVEX.XHunt.Arena.Presenter
{
    internal class XHuntArenaHeaderPresenter : PresenterBase
    {
        private readonly IXHuntArenaHeaderView _view;
        private readonly IXHuntArenaHeaderInteractor _interactor;
        private readonly XHuntArenaHeaderParameters _parameters;

        public XHuntArenaHeaderPresenter(IXHuntArenaHeaderView view, XHuntArenaHeaderParameters parameters, IXHuntArenaHeaderInteractor interactor)
        {
            _view = view;
            _interactor = interactor;
            _parameters = parameters;
        }

        protected override Task OnInitialize()
        {
            // The chain isn't awaited, so OnInitialize returns before the view is filled.
            // OnException is passed as the Catch handler for anything InitializeView throws.
            Observable.FromAsync(InitializeView).Catch(OnException, DisposeToken);
            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
        }

        private Task<Unit> InitializeView()
        {
            _view.SetAppearBehaviour(_parameters.WithAnimation);
            // For example, ChaseSteps 3 and ChaseMaxSteps 10 show "3/10".
            _view.SetProgress($"{_interactor.ChaseSteps}/{_interactor.ChaseMaxSteps}");

            var titleIcon = _interactor.GetHuntTitleIcon();
            _view.SetTitle(titleIcon);

            var huntIcon = _interactor.GetHuntIcon();
            _view.SetHuntIcon(huntIcon);

            AddChild<TimerPresenter>(TimerConfiguration);

            return Task.FromResult(Unit.Nothing);
        }

        private Task<Unit> OnException(Exception ex)
        {
            _view.SetActive(false);
            Complete();

            return Task.FromResult(Unit.Nothing);
        }

        private void TimerConfiguration(ContainerBuilder b)
        {
            var timerData = new TimerData(_interactor.ChaseDurationMs);
            var endTimeFormatter = new XHuntEndTimeFormatter(_view.TimerTextResolver);

            b.RegisterInstance(timerData);
            b.RegisterInstance(endTimeFormatter).As<ITimeFormatter>();
            // ExternallyOwned keeps the child container from disposing the view, which this
            // presenter received and still holds.
            b.RegisterInstance(_view as ITimerView).As<ITimerView>().ExternallyOwned();
        }
    }
}
