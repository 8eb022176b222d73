// Stand-in written from the program's callers: namespace SM.RG.Builders is used here but not held by this program.

namespace SM.RG.Builders
{
}
