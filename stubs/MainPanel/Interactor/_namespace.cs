// Stand-in written from the program's callers: namespace MainPanel.Interactor is used here but not held by this program.

namespace MainPanel.Interactor
{
}
