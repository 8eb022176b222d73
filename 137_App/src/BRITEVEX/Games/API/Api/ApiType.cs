// Stand-in written from the program's callers: BRITEVEX.Games.API.Api.ApiType is used here but not held by this program.

namespace BRITEVEX.Games.API.Api
{
    public partial class ApiType
    {
        public virtual global::BRITEVEX.Games.API.Api.ApiType Default { get; set; }
        public static dynamic Nre { get; set; }
    }
}
