// The BRITEVEX.BoardGame.API.Exceptions namespace, which 122's moves-received controller imports; no type of it is used there.
namespace BRITEVEX.BoardGame.API.Exceptions
{
}
