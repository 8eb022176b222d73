/*
 * Chooses how the purchase panel looks from the purchased flag, and re-raises the view's purchase
 * click as its own PurchaseClicked event, unsubscribing when the view is disposed. It keeps the
 * previous model so it can tell a fresh purchase from one made earlier.
 */
using System;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.Presenters.Presenter;


namespace BRITEVEX.Dashes.Bar.View.PurchasePanel
{
    public class DashesBarPurchasePanelPresenter : PresenterBase<IDashesBarPurchasePanelView>
    {
        private DashPointsStateModel _model = DashPointsStateModel.Empty;
        public DashesBarPurchasePanelPresenter(PresenterParameters parameters)
            : base(parameters)
        {
            View.PurchaseClicked += OnPurchaseClicked;
        }

        protected override void OnViewDispose()
        {
            View.PurchaseClicked -= OnPurchaseClicked;
            base.OnViewDispose();
        }

        public event Action PurchaseClicked = delegate { };

        void OnPurchaseClicked()
        {
            PurchaseClicked();
        }

        public void SetData(DashPointsStateModel dashesBarModel)
        {
            ViewContainer.Hidden = dashesBarModel.IsNotValid;

            // Computed before _model is replaced. It is true only on a change from not purchased
            // to purchased, so the first SetData after construction, with _model still Empty,
            // never animates.
            bool justPurchased = _model != DashPointsStateModel.Empty && !_model.IsPurchased && dashesBarModel.IsPurchased;

            _model = dashesBarModel;

            if (!dashesBarModel.IsPurchased)
            {
                View.SetPurchaseAvailable();
                return;
            }

            if (justPurchased)
            {
                View.PlayPurchasedAnimation();
                return;
            }

            View.SetAlreadyPurchased();
        }
    }
}
