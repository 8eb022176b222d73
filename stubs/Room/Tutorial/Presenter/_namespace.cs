// Stand-in written from the program's callers: namespace Room.Tutorial.Presenter is used here but not held by this program.

namespace Room.Tutorial.Presenter
{
}
