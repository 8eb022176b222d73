// Stand-in written from the program's callers: namespace Messaging.Packers is used here but not held by this program.

namespace Messaging.Packers
{
}
