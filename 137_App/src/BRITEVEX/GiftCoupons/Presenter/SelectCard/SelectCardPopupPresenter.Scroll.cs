using BRITEVEX.GiftCoupons.View.SelectCard;
using BRITEVEX.GiftCoupons.ViewModel;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.ModelView;

namespace BRITEVEX.GiftCoupons.Presenter.SelectCard
{
    /// <summary>
    /// The card selection popup's scroll: a table in the popup's scroll holder showing each card as a scroll item,
    /// CardsInRow cards a row; its data model is set by the presenter for the album shown.
    /// </summary>
    public partial class SelectCardPopupPresenter
    {
        private void CreateCardsScroll(CardSelectionViewModel[] cardModels)
        {
            var binding = new DataViewBindingEx();
            binding.Bind<CardSelectionViewModel, GiftCouponCardScrollItem>();
            binding.RegisterViewFactory(() => _uiFactory.CreateAndInitialize<GiftCouponCardScrollItem>());

            var size = View.GetScrollSize();
            _scroll = new TableNode(View.GetGame(), binding)
            {
                ViewportSize = size,
                DefaultColumnWidth = size.Width / CardsInRow
            };
            View.AddScroll(_scroll);
        }
    }
}
