// Stand-in written from the program's callers: namespace Monosyne.Configs.Spin.EasingValueConfig is used here but not held by this program.

namespace Monosyne.Configs.Spin.EasingValueConfig
{
}
