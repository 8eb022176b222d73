// Stand-in written from the program's callers: namespace Melretix.Client.Common.Info.ExtendedStateMachine is used here but not held by this program.

namespace Melretix.Client.Common.Info.ExtendedStateMachine
{
}
