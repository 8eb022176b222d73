// Shows a trade request post of the Snake feature.
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.WallTrade.Model;

namespace BRITEVEX.Wall.WallTrade.Presenter
{
    /// <summary>
    /// The type argument binds the base presenter's behaviour to the Snake request model; the class
    /// adds none of its own.
    /// </summary>
    public class WallTradeSnakeRequestMessagePresenter : WallTradeRequestMessagePresenterBase<WallTradeSnakeRequestModel>
    {
        /// <summary>
        /// Hands the presenter parameters, texts builder and icon component straight to the base.
        /// </summary>
        public WallTradeSnakeRequestMessagePresenter(PresenterParameters parameters, WallTradeRequestMessageTextsBuilder textsBuilder,
            IWallTradeFeatureIconComponent iconComponent) : base(parameters, textsBuilder, iconComponent)
        {
        }
    }
}
