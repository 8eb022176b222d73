// Stand-in for the framework's namespace EventBus.Context: 125/ProgressMap names it; no type of it is used in the build.
namespace EventBus.Context
{
}
