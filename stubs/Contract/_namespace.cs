// Stand-in written from the program's callers: namespace Contract is used here but not held by this program.

namespace Contract
{
}
