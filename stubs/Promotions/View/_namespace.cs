// Stand-in written from the program's callers: namespace Promotions.View is used here but not held by this program.

namespace Promotions.View
{
}
