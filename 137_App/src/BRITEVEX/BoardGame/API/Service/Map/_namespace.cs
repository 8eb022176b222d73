// The BRITEVEX.BoardGame.API.Service.Map namespace, which 128's snakes map imports; no type of it is used there.
namespace BRITEVEX.BoardGame.API.Service.Map
{
}
