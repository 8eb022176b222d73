// Stand-in written from the program's callers: namespace SlotoCards.API.Widgets is used here but not held by this program.

namespace SlotoCards.API.Widgets
{
}
