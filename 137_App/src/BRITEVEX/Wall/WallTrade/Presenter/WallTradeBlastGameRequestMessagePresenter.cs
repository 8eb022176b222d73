// Shows a trade request post of the BlastGame feature.
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.WallTrade.Model;

namespace BRITEVEX.Wall.WallTrade.Presenter
{
    /// <summary>
    /// Binds the shared trade request presenter to the BlastGame request model. The texts, icon,
    /// timer, clan points prize and send button all come from the base class, and this type adds
    /// nothing to them.
    /// </summary>
    public class WallTradeBlastGameRequestMessagePresenter : WallTradeRequestMessagePresenterBase<WallTradeBlastGameRequestModel>
    {
        /// <summary>
        /// Passes every dependency to the base, which subscribes to the view's send button.
        /// </summary>
        public WallTradeBlastGameRequestMessagePresenter(PresenterParameters parameters, WallTradeRequestMessageTextsBuilder textsBuilder,
            IWallTradeFeatureIconComponent iconComponent) : base(parameters, textsBuilder, iconComponent)
        {
        }
    }
}
