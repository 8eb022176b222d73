// Stand-in for the BRITEVEX.Wall.Widget.Container namespace, which 128's snakes feature imports; no type of it is used there.
namespace BRITEVEX.Wall.Widget.Container
{
}
