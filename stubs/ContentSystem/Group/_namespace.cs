// Stand-in for the ContentSystem.Group namespace, which 128's snakes feature imports; no type of it is used there.
namespace ContentSystem.Group
{
}
