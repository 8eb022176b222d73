/*
 * Carries the inputs for ClanRewardChestItemPresenter: the shared chests model, the chest config
 * this tile stands for, and its assets. The presenter copies all three in its constructor.
 */
using BRITEVEX.Clans.API.Chests.Model;
using BRITEVEX.Clans.API.Chests.Model.Config;

namespace BRITEVEX.Clans.Arena.Chests.RewardPage.Presenter
{
    public class RewardChestItemPresenterParameters
    {
        public ClanChestsModel ChestsModel { get; }
        /// <summary>
        /// This is compared with the model's current, next and final chests to decide which labels
        /// and bar state the tile shows.
        /// </summary>
        public ClanChestsRewardChestModel ItemChestModel { get; }
        public RewardChestItemAssetsModel AssetsModel { get; }

        public RewardChestItemPresenterParameters(
            ClanChestsModel chestsModel, 
            ClanChestsRewardChestModel itemChestModel,
            RewardChestItemAssetsModel assetsModel
        )
        {
            ChestsModel = chestsModel;
            ItemChestModel = itemChestModel;
            AssetsModel = assetsModel;
        }
    }
}
