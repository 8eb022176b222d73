// The program's namespace BRITEVEX.Arena.Login: 075's relogin bootstrapper names it; nothing it uses from it is in the tree.
namespace BRITEVEX.Arena.Login
{
}
