/*
 * Runs the dashes bar timer view. It feeds a starting model to the presenter and places the
 * presenter's container in the holder. It then keeps the presenter current through the service's
 * model-updated event. Stopping removes the view from the holder, disposes its container and
 * unsubscribes.
 */
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.DashPoints.API.Service;
using BRITEVEX.Dashes.Bar.View.Timer;
using BRITEVEX.Dashes.Common.Controller;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using Monosyne.Ext;

namespace BRITEVEX.Dashes.Bar.Controller
{
    public class DashesBarTimerController : DashesViewControllerBase<DashesBarTimerPresenter,
        DashesBarTimerView, IDashesBarTimerView>
    {
        public struct Parameters
        {
            public IDashesBarTimerArenaHolder Holder;
            public DashPointsStateModel DashesBarModel;

            public Parameters(IDashesBarTimerArenaHolder holder, DashPointsStateModel dashesBarModel)
            {
                Holder = holder;
                DashesBarModel = dashesBarModel;
            }
        }

        private readonly IDashPointsService _service;
        private readonly IDashesBarTimerArenaHolder _holder;
        /// <summary>
        /// Not readonly because each service update replaces it. A later SetViewData then uses the
        /// latest model instead of the one passed in.
        /// </summary>
        private DashPointsStateModel _dashesBarModel;

        public DashesBarTimerController(Parameters parameters, IPresenterFactory presenterFactory,
            IRemoteAssetsHandler assetsHandler,
            IDashPointsService service) : base(presenterFactory, assetsHandler)
        {
            _service = service;
            _holder = parameters.Holder;
            _dashesBarModel = parameters.DashesBarModel;
        }

        /// <summary>
        /// Data is set before the container is added to the holder, so the view appears already
        /// filled.
        /// </summary>
        protected override void SetViewData()
        {
            Presenter.SetData(_dashesBarModel);
            _holder.AddDashesBarTimerView(Presenter.ViewContainer);
            base.SetViewData();
        }

        protected override void OnStart()
        {
            _service.DashesBarModelUpdated += OnModelUpdated;
            base.OnStart();
        }

        protected override void OnStop()
        {
            // Guarded because no presenter exists if the view was never created. The unsubscribe
            // below runs in both cases.
            if (Presenter != null)
            {
                _holder.RemoveDashesBarTimerView();
                Presenter.ViewContainer.DisposeIfNotNull();
            }

            _service.DashesBarModelUpdated -= OnModelUpdated;
        }

        private void OnModelUpdated()
        {
            _dashesBarModel = _service.DashPointsStateModel;
            // The model is stored even when no presenter exists yet, and the null-conditional call
            // skips the update until one does.
            Presenter?.SetData(_dashesBarModel);
        }
    }
}
