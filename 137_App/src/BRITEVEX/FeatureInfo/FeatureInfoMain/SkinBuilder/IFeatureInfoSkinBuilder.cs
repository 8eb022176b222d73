using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.FeatureInfo.FeatureInfoMain.SkinBuilder
{
    /// <summary>A skin of the feature info popup.</summary>
    public interface IFeatureInfoSkinBuilder : ISkinBuilder
    {
    }
}
