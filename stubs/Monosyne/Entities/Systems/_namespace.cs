// Stand-in written from the program's callers: namespace Monosyne.Entities.Systems is used here but not held by this program.

namespace Monosyne.Entities.Systems
{
}
