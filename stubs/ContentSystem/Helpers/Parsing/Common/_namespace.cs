// Stand-in for the namespace ContentSystem.Helpers.Parsing.Common, which 125/AceMachine imports; no type of it is used there.
namespace ContentSystem.Helpers.Parsing.Common
{
}
