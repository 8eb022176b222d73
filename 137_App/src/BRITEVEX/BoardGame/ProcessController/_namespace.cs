// The BRITEVEX.BoardGame.ProcessController namespace, which 122's moves-received controller imports; no type of it is used there.
namespace BRITEVEX.BoardGame.ProcessController
{
}
