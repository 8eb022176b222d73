// Stand-in written from the program's callers: SF.Common.API.APIExtensions is used here but not held by this program.

namespace SF.Common.API
{
    public static partial class APIExtensions
    {
        public static dynamic GetContestsInfo(this global::BRITEVEX.Tournamania.API.Contracts.ITournamaniaService self, long contestId, int gameId, int arg2, int arg3, bool arg4) => default;
    }
}
