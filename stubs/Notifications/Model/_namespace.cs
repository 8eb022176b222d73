// Stand-in written from the program's callers: namespace Notifications.Model is used here but not held by this program.

namespace Notifications.Model
{
}
