// Stand-in written from the program's callers: Games.API.Model.GameModel is used here but not held by this program.

namespace Games.API.Model
{
    public partial class GameModel
    {
    }
}
