// Stand-in for the framework's namespace ContentSystem.API.Model: 125/ProgressMap names it; no type of it is used in the build.
namespace ContentSystem.API.Model
{
}
