// Shows a trade request post of the SlotoCards feature.
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.WallTrade.Model;

namespace BRITEVEX.Wall.WallTrade.Presenter
{
    /// <summary>
    /// All of this post's behaviour comes from the base presenter; the type argument only binds it
    /// to the SlotoCards request model.
    /// </summary>
    public class WallTradeSlotoCardsRequestMessagePresenter : WallTradeRequestMessagePresenterBase<WallTradeSlotoCardsRequestModel>
    {
        /// <summary>
        /// Passes the same three dependencies unchanged to the base and keeps no state of its own.
        /// </summary>
        public WallTradeSlotoCardsRequestMessagePresenter(PresenterParameters parameters, WallTradeRequestMessageTextsBuilder textsBuilder,
            IWallTradeFeatureIconComponent iconComponent) : base(parameters, textsBuilder, iconComponent)
        {
        }
    }
}
