// Stand-in written from the program's callers: namespace Customizer is used here but not held by this program.

namespace Customizer
{
}
