/*
 * Passes every injected album skin builder to the base provider. The default is whichever builder
 * comes last in the base class's _buildersMap values, so it follows that map's enumeration order.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.SkinBuilder;
using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.SkinProvider
{
    public class AlbumSkinBuilderProvider : SkinBuilderProviderBase, IAlbumSkinBuilderProvider
    {
        public AlbumSkinBuilderProvider(IEnumerable<IAlbumSkinBuilder> featureInfoSkins) : base(featureInfoSkins) { }

        protected override ISkinBuilder DefaultSkinBuilder => _buildersMap.Values.Last();
    }
}
