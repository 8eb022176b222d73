// Stand-in written from the program's callers: namespace ViewUpdater is used here but not held by this program.

namespace ViewUpdater
{
}
