// Stand-in written from the program's callers: namespace Services.Bootstrapper is used here but not held by this program.

namespace Services.Bootstrapper
{
}
