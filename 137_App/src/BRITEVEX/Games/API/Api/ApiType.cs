// Written from the program's callers: BRITEVEX.Games.API.Api.ApiType, the kind of game server API a machine speaks; the game API
// and bet manager of each kind are registered under it as their key (the machines' own is Nre), a machine's data names its kind.

namespace BRITEVEX.Games.API.Api
{
    public enum ApiType
    {
        Default,
        Nre
    }
}
