/*
 * Fills the item-info contract with values fixed at construction: a feature's info provider builds
 * one per item, and the wall reads the three get-only properties.
 */
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.API.WallTrade.Models;

namespace BRITEVEX.Wall.API.Models
{
    /// <summary>One item asked for on the wall, as a feature describes it.</summary>
    public class WallTradeItemInfoModel : IWallTradeItemInfoModel
    {
        public string Title { get; }
        public IWallTradeFeatureItemAmountModel ItemAmountModel { get; }
        public IWallTradeFeatureIconModel IconModel { get; }

        /// <summary>
        /// Stores the arguments as given, with no null checks.
        /// </summary>
        public WallTradeItemInfoModel(string title, IWallTradeFeatureItemAmountModel amountModel, IWallTradeFeatureIconModel iconModel)
        {
            Title = title;
            ItemAmountModel = amountModel;
            IconModel = iconModel;
        }
    }
}
