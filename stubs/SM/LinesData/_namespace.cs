// Stand-in written from the program's callers: namespace SM.LinesData is used here but not held by this program.

namespace SM.LinesData
{
}
