// The BRITEVEX.BoardGame.API.Settings namespace, which 122's progress panel controller imports; no type of it is used there.
namespace BRITEVEX.BoardGame.API.Settings
{
}
