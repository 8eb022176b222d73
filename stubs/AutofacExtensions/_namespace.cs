// Stand-in written from the program's callers: namespace AutofacExtensions is used here but not held by this program.

namespace AutofacExtensions
{
}
