// Stand-in for the framework's namespace Core.Operations: 125/ProgressMap names it; no type of it is used in the build.
namespace Core.Operations
{
}
