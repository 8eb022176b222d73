// Stand-in written from the program's callers: namespace Components.Promotions.Progressive is used here but not held by this program.

namespace Components.Promotions.Progressive
{
}
