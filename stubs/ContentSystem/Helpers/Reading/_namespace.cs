// Stand-in for the namespace ContentSystem.Helpers.Reading, which 125/AceMachine imports; no type of it is used there.
namespace ContentSystem.Helpers.Reading
{
}
