// Stand-in for the namespace ContentSystem.Common, which 041 (the mascot storage and character presenter) imports; no type of it is used there.
namespace ContentSystem.Common
{
}
