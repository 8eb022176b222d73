// Stand-in written from the program's callers: namespace TextValueFormatter.Contracts is used here but not held by this program.

namespace TextValueFormatter.Contracts
{
}
