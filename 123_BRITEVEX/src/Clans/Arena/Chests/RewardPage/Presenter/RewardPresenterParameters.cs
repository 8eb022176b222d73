/*
 * Carries the inputs for ClanRewardPagePresenter: the chests model, the bundle image nodes, the
 * item presenters already constructed by the caller, and the page assets. All are stored as given.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Clans.API.Chests.Model;

namespace BRITEVEX.Clans.Arena.Chests.RewardPage.Presenter
{
    public class RewardPresenterParameters
    {
        public ClanChestsModel ChestsModel { get; }
        
        /// <summary>
        /// May be null or empty, in which case the page skips bundle layout. Each node is added as
        /// a child of a holder.
        /// </summary>
        public AbstractNode[] BundleImages { get; }
        
        /// <summary>
        /// Their views are added to the bottom container in array order, from left to right.
        /// </summary>
        public ClanRewardChestItemPresenter[] ItemPresenters { get; }

        public RewardPagePresenterAssetsModel AssetsModel { get; }

        public RewardPresenterParameters(
            ClanChestsModel chestsModel, 
            AbstractNode[] bundleImages, 
            ClanRewardChestItemPresenter[] itemPresenters, 
            RewardPagePresenterAssetsModel assetsModel
            )
        {
            ChestsModel = chestsModel;
            BundleImages = bundleImages;
            ItemPresenters = itemPresenters;
            AssetsModel = assetsModel;
        }
    }
}
