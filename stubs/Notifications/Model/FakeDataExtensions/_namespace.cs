// Stand-in written from the program's callers: namespace Notifications.Model.FakeDataExtensions is used here but not held by this program.

namespace Notifications.Model.FakeDataExtensions
{
}
