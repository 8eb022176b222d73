// Stand-in written from the program's callers: namespace Controllers.Popups is used here but not held by this program.

namespace Controllers.Popups
{
}
