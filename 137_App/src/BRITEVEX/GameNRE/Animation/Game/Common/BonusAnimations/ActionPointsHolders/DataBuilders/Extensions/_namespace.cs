// Stand-in written from the program's callers: namespace BRITEVEX.GameNRE.Animation.Game.Common.BonusAnimations.ActionPointsHolders.DataBuilders.Extensions is used here but not held by this program.

namespace BRITEVEX.GameNRE.Animation.Game.Common.BonusAnimations.ActionPointsHolders.DataBuilders.Extensions
{
}
