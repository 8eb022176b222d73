// Stand-in for the engine's JSON parser namespace (Monosyne.JSON.Parser), which 125's PlayerProfile imports; no type of it is used there.
namespace Monosyne.JSON.Parser
{
}
