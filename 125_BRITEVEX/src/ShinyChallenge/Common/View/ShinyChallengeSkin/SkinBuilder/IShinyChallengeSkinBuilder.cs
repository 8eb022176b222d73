/*
 * Extends the generic skin builder contract with a minimal album id property.
 */
using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.ShinyChallenge.Common.View.ShinyChallengeSkin.SkinBuilder
{
    internal interface IShinyChallengeSkinBuilder : ISkinBuilder
    {
        int MinimalAlbumId { get; }
    }
}
