// Stand-in written from the program's callers: namespace SM.SlotHelpers.Controllers is used here but not held by this program.

namespace SM.SlotHelpers.Controllers
{
}
