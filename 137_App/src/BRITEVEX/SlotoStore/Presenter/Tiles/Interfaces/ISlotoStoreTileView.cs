namespace BRITEVEX.SlotoStore.Presenter.Tiles.Interfaces
{
    /// <summary>
    /// A store tile view that shows either a payment page option or dynamic content: the tile presenters built for one
    /// tile (SlotoStoreTilePresenterFactory) are given it under both contracts.
    /// </summary>
    public interface ISlotoStoreTileView : ISlotoStorePaymentPageTileView, ISlotoStoreDynamicContentTileView
    {
    }
}
