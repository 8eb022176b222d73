// Stand-in written from the program's callers: namespace BRITEVEX.Shared.Preview.Popup is used here but not held by this program.

namespace BRITEVEX.Shared.Preview.Popup
{
}
