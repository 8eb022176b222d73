// Stand-in written from the program's callers: namespace SP.Machines.Core.Characteristics is used here but not held by this program.

namespace SP.Machines.Core.Characteristics
{
}
