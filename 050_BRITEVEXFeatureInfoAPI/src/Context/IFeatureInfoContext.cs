/*
 * Read-only contract for a feature info context: view context, identifier, both asset tags and
 * showing behavior.
 */
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.FeatureInfo.API.Context {
    public interface IFeatureInfoContext {
        IViewContext ViewContext { get; }
        string FeatureInfoId { get; }
        string StaticAssetsTag { get; }
        string DynamicAssetTag { get; }
        IShowingBehavior<AbstractNode> ShowingBehavior { get; }
    }
}
