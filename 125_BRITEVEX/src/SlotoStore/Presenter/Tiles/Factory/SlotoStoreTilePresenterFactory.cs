/*
 * Creates the tile presenters for one tile view and forwards each piece of tile content to all of
 * them. The payment page presenter ignores content of other tile types.
 */
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SlotoStore.Presenter.Tiles.Interfaces;
using BRITEVEX.SlotoStore.ViewModel.Tiles;

namespace BRITEVEX.SlotoStore.Presenter.Tiles.Factory
{
    public class SlotoStoreTilePresenterFactory : ISlotoStoreTilePresenterFactory
    {
        /// <summary>
        /// Delegate signature for creating a factory bound to a single tile view.
        /// </summary>
        public delegate ISlotoStoreTilePresenterFactory Factory(ISlotoStoreTileView view);

        private readonly IPresenterFactory _presenterFactory;
        private ISlotoStoreTilePresenter[] _presenters;

        public SlotoStoreTilePresenterFactory(IPresenterFactory presenterFactory, ISlotoStoreTileView view)
        {
            _presenterFactory = presenterFactory;
            InitPresenters(view);
        }

        public void SetData(SlotoStoreTileContent tileContent)
        {
            foreach (var presenter in _presenters)
            {
                presenter.SetData(tileContent);
            }
        }

        private void InitPresenters(ISlotoStoreTileView view)
        {
            // Both presenters share the same view through two interfaces; SetData calls them in
            // this order.
            _presenters = new ISlotoStoreTilePresenter[]
            {
                _presenterFactory.Create<SlotoStorePaymentPageTilePresenter, ISlotoStorePaymentPageTileView>(view),
                _presenterFactory.Create<SlotoStoreDynamicContentTilePresenter, ISlotoStoreDynamicContentTileView>(view)
            };
        }
    }
}
