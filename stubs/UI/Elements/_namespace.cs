// Stand-in written from the program's callers: namespace UI.Elements is used here but not held by this program.

namespace UI.Elements
{
}
