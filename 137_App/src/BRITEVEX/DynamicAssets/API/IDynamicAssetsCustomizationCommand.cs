// The program's own contract of 125's DynamicAssetsCustomizationCommand: views customized with a pack's media or texts.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.DynamicAssets.API
{
    /// <summary>
    /// Each method returns a Task&lt;bool&gt;. Every overload takes a strategy, meaning one of
    /// DynamicAssetsCustomizationStrategy's functions, which is called with the count of assets
    /// requested and the count loaded.
    /// </summary>
    public interface IDynamicAssetsCustomizationCommand
    {
        Task<bool> CustomizeAsMedia(string assetId, string[] assets, ICustomizableViewItem view, Func<int, int, bool> strategy, CancellationToken stopToken);

        Task<bool> CustomizeAsTexts(string assetId, string[] assets, ICustomizableViewItem view, Func<int, int, bool> strategy, CancellationToken stopToken);

        /// <summary>
        /// The Many forms take several pack ids and several views for one list of asset names.
        /// </summary>
        Task<bool> CustomizeManyAsMedia(string[] assetIds, string[] assets, ICustomizableViewItem[] views, Func<int, int, bool> strategy, CancellationToken token);

        Task<bool> CustomizeManyAsTexts(string[] assetIds, string[] assets, ICustomizableViewItem[] views, Func<int, int, bool> strategy, CancellationToken token);

        /// <summary>
        /// The priority forms take two single pack ids, one of high and one of low priority, in
        /// place of an array.
        /// </summary>
        Task<bool> CustomizeManyAsMediaByPriority(string highPriorityAssetId, string lowPriorityAssetId, string[] assets, ICustomizableViewItem[] views, Func<int, int, bool> strategy, CancellationToken token);

        Task<bool> CustomizeAsMediaByPriority(string highPriorityAssetId, string lowPriorityAssetId, string[] assets, ICustomizableViewItem view, Func<int, int, bool> strategy, CancellationToken token);
    }
}
