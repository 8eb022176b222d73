// Stand-in written from the program's callers: namespace Components.BottomPanelComponents is used here but not held by this program.

namespace Components.BottomPanelComponents
{
}
