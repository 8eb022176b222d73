// Stand-in written from the program's callers: BRITEVEX.Games.API.GameIcon.IGameIconProvider is used here but not held by this program.

namespace BRITEVEX.Games.API.GameIcon
{
    public partial interface IGameIconProvider
    {
        dynamic Get(global::BRITEVEX.Games.API.Model.GameModel gameModel);
    }
}
