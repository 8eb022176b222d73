// Stand-in written from the program's callers: namespace Presenters.Presenter is used here but not held by this program.

namespace Presenters.Presenter
{
}
