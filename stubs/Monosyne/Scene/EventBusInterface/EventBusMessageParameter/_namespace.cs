// Stand-in written from the program's callers: namespace Monosyne.Scene.EventBusInterface.EventBusMessageParameter is used here but not held by this program.

namespace Monosyne.Scene.EventBusInterface.EventBusMessageParameter
{
}
