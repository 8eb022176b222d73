// Stand-in written from the program's callers: MiniGames.Common.Popups.ItemSwitcher is used here but not held by this program.

namespace MiniGames.Common.Popups
{
    public partial class ItemSwitcher<T>
    {
        public ItemSwitcher() { }
        public ItemSwitcher(dynamic arg0) { }
    }
}
