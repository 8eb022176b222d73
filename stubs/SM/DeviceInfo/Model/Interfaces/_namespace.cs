// Stand-in written from the program's callers: namespace SM.DeviceInfo.Model.Interfaces is used here but not held by this program.

namespace SM.DeviceInfo.Model.Interfaces
{
}
