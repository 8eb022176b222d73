// Stand-in written from the program's callers: namespace UI.Panels.BottomPanelItems is used here but not held by this program.

namespace UI.Panels.BottomPanelItems
{
}
