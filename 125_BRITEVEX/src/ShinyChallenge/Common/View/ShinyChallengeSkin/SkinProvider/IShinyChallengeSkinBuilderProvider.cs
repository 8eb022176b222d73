/*
 * Picks the skin builder to use for a given album id.
 */
using JetBrains.Annotations;
using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.ShinyChallenge.Common.View.ShinyChallengeSkin.SkinProvider
{
    [UsedImplicitly]
    internal interface IShinyChallengeSkinBuilderProvider
    {
        ISkinBuilder GetSkinBuilder(int albumId);
    }
}
