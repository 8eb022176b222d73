// Stand-in written from the program's callers: namespace Notifications.Presenter is used here but not held by this program.

namespace Notifications.Presenter
{
}
