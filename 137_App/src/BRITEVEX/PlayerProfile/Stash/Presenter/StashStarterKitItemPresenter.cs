using Monosyne.Scene.V3;
using BRITEVEX.PlayerProfile.Stash.Common;
using BRITEVEX.PlayerProfile.Stash.Model;
using BRITEVEX.PlayerProfile.Stash.View;

namespace BRITEVEX.PlayerProfile.Stash.Presenter
{
    /// <summary>
    /// Shows a starter kit by its own artwork once it is preloaded (the small case on the profile's home page, the big
    /// one on the stash page); until then it is shown by its SKU's own look.
    /// </summary>
    public class StashStarterKitItemPresenter : IStashItemPresenter
    {
        private readonly StarterKitDynamicAssetsProvider _assetsProvider;
        private readonly StarterKitDynamicAssetsConfig _assetsConfig;

        public StashStarterKitItemPresenter(StarterKitDynamicAssetsProvider assetsProvider, StarterKitDynamicAssetsConfig assetsConfig)
        {
            _assetsProvider = assetsProvider;
            _assetsConfig = assetsConfig;
        }

        public void UpdateView(ControlNode node, IStashItemScrollView view, StashItemModel model, int id)
        {
            if (model.AssetId == null)
                return;

            var imageName = view is IStashHomeScreenItemView
                ? _assetsConfig.StarterKitSmallImageName
                : _assetsConfig.StarterKitBigImageName;
            var url = _assetsProvider.GetUrlByAssetName(imageName);
            if (string.IsNullOrEmpty(url))
                view.ShowRegularItem(node, model);
            else
                view.SetCustomItem(url, node);
        }
    }
}
