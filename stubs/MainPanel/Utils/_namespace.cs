// Stand-in written from the program's callers: namespace MainPanel.Utils is used here but not held by this program.

namespace MainPanel.Utils
{
}
