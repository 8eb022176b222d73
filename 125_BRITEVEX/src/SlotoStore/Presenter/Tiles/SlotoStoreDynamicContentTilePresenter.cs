/*
 * Sets only the buy-button color of a dynamic content tile, from the content's BtnColor string.
 */
using JetBrains.Annotations;
using Monosyne;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SlotoStore.Presenter.Tiles.Interfaces;
using BRITEVEX.SlotoStore.ViewModel.Tiles;

namespace BRITEVEX.SlotoStore.Presenter.Tiles
{
    [UsedImplicitly]
    public class SlotoStoreDynamicContentTilePresenter : PresenterBase<ISlotoStoreDynamicContentTileView>, ISlotoStoreTilePresenter
    {
        public SlotoStoreDynamicContentTilePresenter(PresenterParameters parameters) : base(parameters)
        {
        }

        public void SetData(SlotoStoreTileContent tileContent)
        {
            // A null or empty string falls back to green; any other value is converted with
            // ToColor.
            var buyButtonColor = string.IsNullOrEmpty(tileContent.BtnColor) 
                ? Color.Green 
                : tileContent.BtnColor.ToColor();
 
            View.SetBuyButtonColor(buyButtonColor);
        }
    }
}
