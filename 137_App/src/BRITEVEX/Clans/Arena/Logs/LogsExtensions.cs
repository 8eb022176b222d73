// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Logs.LogsExtensions is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Logs
{
    public static partial class LogsExtensions
    {
        public static global::BRITEVEX.Clans.Arena.Logs.IImageProvider GetMediaProvider(this global::Monosyne.Platform.IPlatform self, global::System.Type arg0) => default;
    }
}
