// Stand-in written from the program's callers: namespace Messaging.Events is used here but not held by this program.

namespace Messaging.Events
{
}
