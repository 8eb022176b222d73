// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Model.Content is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Model
{
    public partial class Content
    {
    }
}
