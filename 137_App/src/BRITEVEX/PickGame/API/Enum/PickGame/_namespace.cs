// The BRITEVEX.PickGame.API.Enum.PickGame namespace, which 125/PickGame's models builder imports; no type of it is used.
namespace BRITEVEX.PickGame.API.Enum.PickGame
{
}
