// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Logs.TextureReader is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Logs
{
    public partial class TextureReader
    {
        public static global::Monosyne.Graphics.Texture2D ReadTexture(dynamic stream, global::BRITEVEX.Clans.Arena.Logs.IImageProvider arg1, dynamic platform, string empty, global::BRITEVEX.Clans.Arena.Logs.ImageOption arg4) => default;
    }
}
