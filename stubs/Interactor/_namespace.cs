// Stand-in written from the program's callers: namespace Interactor is used here but not held by this program.

namespace Interactor
{
}
