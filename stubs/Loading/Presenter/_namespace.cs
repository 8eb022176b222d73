// Stand-in written from the program's callers: namespace Loading.Presenter is used here but not held by this program.

namespace Loading.Presenter
{
}
