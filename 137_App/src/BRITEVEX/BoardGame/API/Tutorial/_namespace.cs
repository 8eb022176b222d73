// The BRITEVEX.BoardGame.API.Tutorial namespace, which 122's board reward controller imports; no type of it is used there.
namespace BRITEVEX.BoardGame.API.Tutorial
{
}
