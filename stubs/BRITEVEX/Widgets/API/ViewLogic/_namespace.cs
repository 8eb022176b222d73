// Stand-in for the BRITEVEX.Widgets.API.ViewLogic namespace, which 128's snakes feature imports; no type of it is used there.
namespace BRITEVEX.Widgets.API.ViewLogic
{
}
