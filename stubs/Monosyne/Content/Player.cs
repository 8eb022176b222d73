// Stand-in written from the program's callers: Monosyne.Content.Player is used here but not held by this program.

namespace Monosyne.Content
{
    public partial class Player
    {
        public static dynamic CONTENT_PLAYER_STATE { get; set; }
    }
}
