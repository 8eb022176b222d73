// Stand-in written from the program's callers: namespace PayingPearls.Model is used here but not held by this program.

namespace PayingPearls.Model
{
}
