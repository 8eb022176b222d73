// Stand-in written from the program's callers: BRITEVEX.Viper.Extensions.Skins.IAlbumSkinBuilder is used here but not held by this program.

namespace BRITEVEX.Viper.Extensions.Skins
{
    public partial interface IAlbumSkinBuilder
    {
    }
}
