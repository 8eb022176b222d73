// Stand-in written from the program's callers: namespace Monosyne.Configs.Common.Model is used here but not held by this program.

namespace Monosyne.Configs.Common.Model
{
}
