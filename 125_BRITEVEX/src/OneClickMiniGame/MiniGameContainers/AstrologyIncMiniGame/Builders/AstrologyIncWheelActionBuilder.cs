/*
 * Overrides the EvroTec win-sector step for a seven-wedge wheel, switching only the winning sector
 * to its win state inside a parallel group.
 */
using Monosyne.Actions.Interval;
using OneClickMiniGame.MiniGameContainers.EvroTecWheelMiniGame.Builders;
using OneClickMiniGame.MiniGameContainers.EvroTecWheelMiniGame.Model;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;

namespace OneClickMiniGame.MiniGameContainers.AstrologyIncMiniGame.Builders
{
    public class AstrologyIncWheelActionBuilder : EvroTecWheelActionBuilder
    {
        protected override void AddWinStateToWinSector(IAnimationBuilder animationBuilder, EvroTecWheelClickModel dto)
        {
            animationBuilder.Group.Parallel(ParallelType.All);

            // Scans wedge ids 0 to 6 and stops at the match, so SectorInfo.Id 3 changes sector_3
            // to win. An id outside 0..6 leaves the group empty, but it is still opened and
            // closed.
            for (var wedgeId = 0; wedgeId < 7; wedgeId++)
            {
                if (wedgeId == dto.SectorInfo.Id)
                {
                    animationBuilder.State
                        .ChangeState(string.Format("sector_{0}", wedgeId), "win", false);
                    break;
                }
            }
            
            animationBuilder
                .Group.End();
        }
    }
}
