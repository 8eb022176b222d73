// The BRITEVEX.BoardGame.Layouts namespace, which 122's board reward controller imports; no type of it is used there.
namespace BRITEVEX.BoardGame.Layouts
{
}
