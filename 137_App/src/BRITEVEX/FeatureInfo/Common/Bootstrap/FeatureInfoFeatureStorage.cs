using BRITEVEX.Viper;

namespace BRITEVEX.FeatureInfo.Common.Bootstrap
{
    /// <summary>The feature info presentation that is open, if any.</summary>
    public class FeatureInfoFeatureStorage : IFeatureInfoFeatureStorage
    {
        public PresentationRoot Feature { get; set; }
    }
}
