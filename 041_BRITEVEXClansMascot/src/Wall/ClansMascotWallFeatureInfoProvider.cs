/*
 * Provides clan mascot item info to the wall feature. CanProvide accepts only the ClanMascot
 * feature string, and only while that feature is enabled. Provide loads the "clan_mascot_items"
 * asset bundle, asks the item view factory for a view of the given item id, and wraps the view's
 * name, node and id in a WallFeatureInfoModel. Provide returns null if the assets fail to load or
 * the factory returns no view, and logs an error in both cases.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.ClansMascot.Character.ItemList;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API;
using XLog;

namespace BRITEVEX.ClansMascot.Wall
{
    using RemoteResourcesExtensions.Assets;

    public class ClansMascotWallFeatureInfoProvider : IWallFeatureInfoProvider
    {
        private readonly IMascotItemViewFactory _mascotItemViewFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IFeatureProvider _featureProvider;
        private static readonly Logger Log = LogManager.Default.GetLogger("ClansMascotWallFeatureInfoProvider");

        public ClansMascotWallFeatureInfoProvider(IMascotItemViewFactory mascotItemViewFactory, IRemoteAssetsHandler assetsHandler, IFeatureProvider featureProvider)
        {
            _mascotItemViewFactory = mascotItemViewFactory;
            _assetsHandler = assetsHandler;
            _featureProvider = featureProvider;
        }

        public bool CanProvide(GameFeatureString featureString)
        {
            // Both checks must pass. A matching feature string is still rejected while the feature
            // is disabled.
            return Equals(featureString, GameFeatureString.ClanMascot) && _featureProvider.IsFeatureIdEnabled(GameFeatureString.ClanMascot);
        }

        public async Task<IWallFeatureInfoModel> Provide(string modelItemId)
        {
            // CancellationToken.None means this wait cannot be cancelled by the caller.
            var isAssetsLoaded = await _assetsHandler.RequestAndWait("clan_mascot_items", CancellationToken.None);
            if (!isAssetsLoaded)
            {
                Log.Error("Assets did not loaded.");
                return null;
            }

            var mascotItemView = _mascotItemViewFactory.Create(modelItemId);
            if (mascotItemView == null)
            {
                Log.Error("Cannot provide itemView because is null.");
                return null;
            }

            // Passes the factory view's node, so the model below takes over its disposal.
            return new WallFeatureInfoModel(mascotItemView.Name, mascotItemView.GetView, modelItemId);
        }
    }

    /// <summary>
    /// Holds a wall item's name, view node and id. Dispose disposes the view node and does nothing
    /// when the node is null.
    /// </summary>
    public class WallFeatureInfoModel : IWallFeatureInfoModel, IDisposable
    {
        public string ItemName { get; }
        public AbstractNode ItemView { get; }
        public string ItemId { get; }

        public WallFeatureInfoModel(string itemName, AbstractNode itemView, string itemId)
        {
            ItemName = itemName;
            ItemView = itemView;
            ItemId = itemId;
        }

        public void Dispose()
        {
            ItemView?.Dispose();
        }
    }
}
