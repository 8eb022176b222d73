// Stand-in written from the program's callers: namespace MainPanel.Builder is used here but not held by this program.

namespace MainPanel.Builder
{
}
