using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.FeatureInfo.FeatureInfoMain.SkinBuilder
{
    /// <summary>Picks the feature info popup's skin.</summary>
    public interface IFeatureInfoSkinBuilderProvider
    {
        ISkinBuilder GetSkinBuilder(string skinId);
    }
}
