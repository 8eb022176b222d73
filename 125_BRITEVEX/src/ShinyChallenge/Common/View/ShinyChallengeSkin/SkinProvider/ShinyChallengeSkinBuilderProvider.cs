/*
 * Picks a skin builder by album id. The injected builders are copied once and sorted by minimal
 * album id, and each lookup returns the builder with the highest threshold that is not above the
 * album id.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Viper.Extensions.Skins;
using BRITEVEX.ShinyChallenge.Common.View.ShinyChallengeSkin.SkinBuilder;

namespace BRITEVEX.ShinyChallenge.Common.View.ShinyChallengeSkin.SkinProvider
{
    internal class ShinyChallengeSkinBuilderProvider : IShinyChallengeSkinBuilderProvider
    {
        private readonly List<IShinyChallengeSkinBuilder> _buildersMap;

        public ShinyChallengeSkinBuilderProvider(IEnumerable<IShinyChallengeSkinBuilder> featureInfoSkins)
        {
            this._buildersMap = featureInfoSkins.ToList();
            this._buildersMap.Sort((b1, b2) => b1.MinimalAlbumId.CompareTo(b2.MinimalAlbumId));
        }

        public ISkinBuilder GetSkinBuilder(int albumId)
        {
            // Last throws InvalidOperationException when no threshold is at or below the album id,
            // for example album -1 with thresholds 0 and 24. With equal thresholds, List.Sort is
            // unstable, so which one wins is not fixed.
            return this._buildersMap.Last(builder => builder.MinimalAlbumId <= albumId);
        }
    }
}
