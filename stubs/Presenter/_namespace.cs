// Stand-in written from the program's callers: namespace Presenter is used here but not held by this program.

namespace Presenter
{
}
