// Stand-in for the framework's namespace Monosyne.Core.MemoryManagement: 125/ProgressMap names it; no type of it is used in the build.
namespace Monosyne.Core.MemoryManagement
{
}
