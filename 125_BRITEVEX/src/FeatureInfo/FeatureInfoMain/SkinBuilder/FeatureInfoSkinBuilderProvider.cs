/*
 * Passes every injected IFeatureInfoSkinBuilder to SkinBuilderProviderBase and adds no members of
 * its own, so its behavior is the base class's.
 */
using System.Collections.Generic;

using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.FeatureInfo.FeatureInfoMain.SkinBuilder
{
    public class FeatureInfoSkinBuilderProvider : SkinBuilderProviderBase, IFeatureInfoSkinBuilderProvider
    {
        public FeatureInfoSkinBuilderProvider(IEnumerable<IFeatureInfoSkinBuilder> featureInfoSkins)
            : base(featureInfoSkins)
        {
        }
    }
}
