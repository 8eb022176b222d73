/*
 * Contract for a view whose content is set from a URL string.
 */
namespace BRITEVEX.FeatureInfo.API
{
    public interface IFeatureInfoContentView
    {
        void SetContent(string url);
    }
}
