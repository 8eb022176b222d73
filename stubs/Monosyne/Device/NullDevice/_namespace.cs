// Stand-in written from the program's callers: namespace Monosyne.Device.NullDevice is used here but not held by this program.

namespace Monosyne.Device.NullDevice
{
}
