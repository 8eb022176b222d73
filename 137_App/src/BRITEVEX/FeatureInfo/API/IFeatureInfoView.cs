using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.FeatureInfo.API
{
    /// <summary>The feature info popup: shown until closed, with its pages and arrows (a video button, where it has one, is IFeatureInfoVideoContentView).</summary>
    public interface IFeatureInfoView : IContentViewWithResult<bool, AbstractNode>, IPaginatorView, IFeatureInfoContentView
    {
    }
}
