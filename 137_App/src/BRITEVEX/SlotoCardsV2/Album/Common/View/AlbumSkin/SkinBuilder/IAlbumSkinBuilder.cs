using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.SkinBuilder
{
    /// <summary>
    /// The skin builder of a card album (its skin id is the album's id).
    /// </summary>
    public interface IAlbumSkinBuilder : ISkinBuilder
    {
    }
}
