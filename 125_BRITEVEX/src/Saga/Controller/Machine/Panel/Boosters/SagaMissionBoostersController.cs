/*
 * Loads the mission boosters from the saga boosters service and fetches a payment option for the
 * progress booster pack only when a progress booster is available. It then pushes the boosters to
 * the progress booster presenter and to every boostable mission view. PrepareBoosters runs this
 * once and then subscribes to BoostersUpdated, whose handler repeats the same gate and data push
 * from the service's current Boosters. The buy handler is detached while a purchase command runs
 * and reattached after it, so clicks during a purchase are ignored.
 */
using System.Threading.Tasks;
using Monosyne;
using PaymentPageTemplate.API.Model;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.MissionsBoosters.API;
using BRITEVEX.MissionsBoosters.API.Model;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Command;
using BRITEVEX.Saga.Service;
using BRITEVEX.Saga.View.Panel;
using BRITEVEX.Saga.View.Presenter;

namespace BRITEVEX.Saga.Controller.Machine.Panel.Boosters
{
    public class SagaMissionBoostersController : ControllerBase
    {
        private readonly SagaMissionProgressBoosterPresenter _progressBoosterPresenter;
        private readonly IBoostableMissionView[] _boostableMissionViews;
        private readonly ISagaMissionsBoostersService _sagaMissionsBoostersService;
        private readonly ICommandFactory _commandFactory;
        /// <summary>
        /// Overwritten by HasProgressBooster on every load or update, and empty until the first
        /// one.
        /// </summary>
        private MissionsBoosterModel[] _boosters = new MissionsBoosterModel[0];
        /// <summary>
        /// Passed unchanged to the buy command, and stays Empty when the last load found no
        /// available progress booster.
        /// </summary>
        private PaymentPageTemplateOptionModel _boosterPaymentOption = PaymentPageTemplateOptionModel.Empty;

        public SagaMissionBoostersController(
            SagaMissionBoostersControllerParameters parameters,
            IPresenterFactory presenterFactory,
            ISagaMissionsBoostersService sagaMissionsBoostersService,
            ICommandFactory commandFactory)
        {
            _boostableMissionViews = parameters.BoostableMissionViews;
            _sagaMissionsBoostersService = sagaMissionsBoostersService;
            _commandFactory = commandFactory;
            
            _progressBoosterPresenter = presenterFactory.Create<SagaMissionProgressBoosterPresenter, IMissionProgressBoosterView>(parameters.BoosterView);
            SubscribeOnPurchase();
        }

        /// <summary>
        /// Unsubscribing first keeps the handler attached at most once, because this runs from the
        /// constructor and again after each purchase.
        /// </summary>
        private void SubscribeOnPurchase()
        {
            UnsubscribeFromPurchase();
            _progressBoosterPresenter.BuyClicked += OnProgressBoosterBuyClicked;
        }

        private void UnsubscribeFromPurchase()
        {
            _progressBoosterPresenter.BuyClicked -= OnProgressBoosterBuyClicked;
        }
        
        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
        }

        /// <summary>
        /// PaymentPageTemplateOptionModel.Empty is the fallback supplied for when no progress
        /// booster is available, and the update subscription is added only after the first data
        /// push.
        /// </summary>
        public Task<Unit> PrepareBoosters()
        {
            return Observable.FromAsync(LoadMissionBoosters)
                .ThenIf(
                    HasProgressBooster,
                    GetPaymentPage,
                    PaymentPageTemplateOptionModel.Empty,
                    DisposeToken)
                .Then(SetDataToPresenters, DisposeToken)
                .Then(SubscribeForUpdates, DisposeToken);
        }

        private Task<MissionsBoosterModel[]> LoadMissionBoosters()
        {
            return _sagaMissionsBoostersService.GetBoosters();
        }

        /// <summary>
        /// As a side effect, this caches the loaded array in _boosters, which SetDataToPresenters
        /// reads next; the gate is whether any booster of type Progress has status Available.
        /// </summary>
        private bool HasProgressBooster(MissionsBoosterModel[] boosters)
        {
            _boosters = boosters;
            return _boosters.HasBoosterWithStatus(MissionBoostersType.Progress,
                MissionsBoostersBoosterStatus.Available);
        }

        private Task<PaymentPageTemplateOptionModel> GetPaymentPage()
        {
            return _commandFactory.Get<SagaGetBoosterPaymentOptionCommand>()
                .Execute(PaymentPageType.IslandMissionProgressBoosterPack);
        }

        private void SetDataToPresenters(PaymentPageTemplateOptionModel paymentOption)
        {
            _boosterPaymentOption = paymentOption;
            _progressBoosterPresenter.WithData(_boosters.GetBoosterByType(MissionBoostersType.Progress), _boosterPaymentOption);
            _boostableMissionViews.Each(view => view.SetData(_boosters));
        }
        
        private void SubscribeForUpdates()
        {
            _sagaMissionsBoostersService.BoostersUpdated += OnBoostersUpdated;
        }

        /// <summary>
        /// Reuses the service's current Boosters instead of reloading, then repeats
        /// PrepareBoosters' gate and data push without subscribing again.
        /// </summary>
        private void OnBoostersUpdated()
        {
            Task.FromResult(_sagaMissionsBoostersService.Boosters)
                .ThenIf(
                    HasProgressBooster,
                    GetPaymentPage,
                    PaymentPageTemplateOptionModel.Empty,
                    DisposeToken)
                .Then(SetDataToPresenters, DisposeToken);
        }
        
        /// <summary>
        /// Detaching before the command means further clicks do nothing until the purchase chain
        /// reaches SubscribeOnPurchase, under DisposeToken.
        /// </summary>
        private void OnProgressBoosterBuyClicked()
        {
            UnsubscribeFromPurchase();
            _commandFactory.Get<SagaBuyMissionBoosterCommand>()
                .Execute(this, _boosterPaymentOption, TransactionSourceType.SagaTaskProgressBooster, DisposeToken)
                .Then(SubscribeOnPurchase, DisposeToken);
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Removes both subscriptions so neither the presenter nor the service calls into a
        /// disposed controller.
        /// </summary>
        protected override void OnDispose()
        {   
            UnsubscribeFromPurchase();
            _sagaMissionsBoostersService.BoostersUpdated -= OnBoostersUpdated;
        }
    }
}
