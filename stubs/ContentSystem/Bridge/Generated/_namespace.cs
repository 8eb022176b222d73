// Stand-in for the namespace ContentSystem.Bridge.Generated, which 125/Wolf3Map's map popup imports; no type of it is used there.
namespace ContentSystem.Bridge.Generated
{
}
