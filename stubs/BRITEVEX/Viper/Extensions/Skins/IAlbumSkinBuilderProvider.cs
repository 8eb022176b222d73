// Stand-in written from the program's callers: BRITEVEX.Viper.Extensions.Skins.IAlbumSkinBuilderProvider is used here but not held by this program.

namespace BRITEVEX.Viper.Extensions.Skins
{
    public partial interface IAlbumSkinBuilderProvider
    {
    }
}
