// Stand-in written from the program's callers: namespace UIElements.Containers is used here but not held by this program.

namespace UIElements.Containers
{
}
