// Stand-in for the namespace SM.Family.Networking.Slot, which two machine feature files import; none of its types is used.

namespace SM.Family.Networking.Slot
{
}
