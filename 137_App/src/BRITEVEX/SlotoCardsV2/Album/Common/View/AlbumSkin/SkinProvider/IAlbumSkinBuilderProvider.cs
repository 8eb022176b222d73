using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.SkinProvider
{
    /// <summary>
    /// The skin builder of an album, by its id.
    /// </summary>
    public interface IAlbumSkinBuilderProvider
    {
        ISkinBuilder GetSkinBuilder(string skinId);
    }
}
