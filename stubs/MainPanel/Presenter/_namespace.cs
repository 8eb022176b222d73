// Stand-in written from the program's callers: namespace MainPanel.Presenter is used here but not held by this program.

namespace MainPanel.Presenter
{
}
