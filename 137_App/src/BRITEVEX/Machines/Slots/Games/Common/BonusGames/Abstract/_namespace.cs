// The program's own namespace BRITEVEX.Machines.Slots.Games.Common.BonusGames.Abstract, which 126's SmokinRapidPaytableComponent imports;
// none of its classes is used in the build (its ConfigureScale is the framework's showing behaviour helper's).
namespace BRITEVEX.Machines.Slots.Games.Common.BonusGames.Abstract
{
}
