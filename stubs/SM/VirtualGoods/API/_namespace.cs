// Stand-in written from the program's callers: namespace SM.VirtualGoods.API is used here but not held by this program.

namespace SM.VirtualGoods.API
{
}
