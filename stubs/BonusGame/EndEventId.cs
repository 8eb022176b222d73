// Stand-in written from the program's callers: BonusGame.EndEventId is used here but not held by this program.

namespace BonusGame
{
    public partial class EndEventId
    {
    }
}
