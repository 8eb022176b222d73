// Stand-in written from the program's callers: namespace Slots.Games.Common.Features.Builders.MultiEngine is used here but not held by this program.

namespace Slots.Games.Common.Features.Builders.MultiEngine
{
}
