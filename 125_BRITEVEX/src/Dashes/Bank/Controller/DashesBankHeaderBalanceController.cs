/*
 * Shows the bank balance in the header and keeps it in step with IDashesBankService. The model is
 * read once in the constructor and pushed to the presenter in SetViewData. Between OnStart and
 * OnStop, each BankModelUpdated event replaces it. SetViewData also puts the presenter's view
 * container into the milestone progress holder, and OnStop takes it out and disposes it. A
 * PlayCompleteAnimation message on the Dashes bar channel plays the bank open animation until
 * OnDispose releases the subscription.
 */
using System;
using Monosyne.Ext;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Dashes.Bank.Model;
using BRITEVEX.Dashes.Bank.Service;
using BRITEVEX.Dashes.Bank.View.HeaderBalance;
using BRITEVEX.Dashes.Common.Controller;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using EventBus;
using EventBus.Extensions;

namespace BRITEVEX.Dashes.Bank.Controller
{
    public class DashesBankHeaderBalanceController : DashesViewControllerBase<DashBankHeaderBalancePresenter,
        DashBankHeaderBalanceView, IDashBankHeaderBalanceView>
    {
        public struct Parameters
        {
            public IDashesMilestoneProgressArenaHolder Holder;

            public Parameters(IDashesMilestoneProgressArenaHolder holder)
            {
                Holder = holder;
            }
        }

        private readonly IDashesBankService _dashesBankService;
        private readonly IDashesMilestoneProgressArenaHolder _holder;
        private readonly IDisposable _subscription;
        private DashesBankModel _dashesBankModel;

        public DashesBankHeaderBalanceController(Parameters parameters, IPresenterFactory presenterFactory,
            IRemoteAssetsHandler assetsHandler, IDashesBankService dashesBankService, IEventBusSubscriber
            eventBusSubscriber) : base(presenterFactory, assetsHandler)
        {
            _dashesBankService = dashesBankService;
            _dashesBankModel = _dashesBankService.DashesBankModel;
            _holder = parameters.Holder;
            // Subscribed in the constructor, so the animation request is heard even before
            // OnStart; the handle is released in OnDispose.
            _subscription = eventBusSubscriber.SubscribeSimple("BRITEVEX.Dashes.Bar",
                "PlayCompleteAnimation", OnShowCompleteAnimation);
        }

        private void OnShowCompleteAnimation()
        {
            Presenter.ShowBankOpenAnimation();
        }

        protected override void OnStart()
        {
            base.OnStart();
            _dashesBankService.BankModelUpdated += OnModelUpdated;
        }

        private void OnModelUpdated()
        {
            _dashesBankModel = _dashesBankService.DashesBankModel;
            // Null-conditional, so an update arriving while no presenter exists is not shown, but
            // the stored model is still refreshed for SetViewData.
            Presenter?.SetData(_dashesBankModel);
        }

        protected override void SetViewData()
        {
            Presenter.SetData(_dashesBankModel);
            _holder.AddMilestoneProgressView(Presenter.ViewContainer);
            base.SetViewData();
        }

        protected override void OnStop()
        {
            _dashesBankService.BankModelUpdated -= OnModelUpdated;

            if (Presenter != null)
            {
                _holder.RemoveMilestoneProgressView(Presenter.ViewContainer);
                Presenter.ViewContainer.DisposeIfNotNull();
            }
        }

        protected override void OnDispose()
        {
            _subscription?.Dispose();
            base.OnDispose();
        }
    }
}
