// Stand-in written from the program's callers: namespace SabreTooth.ObjectPooling is used here but not held by this program.

namespace SabreTooth.ObjectPooling
{
}
