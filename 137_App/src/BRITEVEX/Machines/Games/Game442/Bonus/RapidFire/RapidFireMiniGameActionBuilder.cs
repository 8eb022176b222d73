// Stand-in: machine 442's own rapid-fire bonus is not in the tree; the plain animations (nothing played).
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.Machines.Games.Game442.Bonus.RapidFire
{
    /// <summary>
    /// Satisfies the mini-game action builder contract for the rapid-fire start and click models
    /// without animating anything: each of the four builders ignores every argument it is given.
    /// </summary>
    public class RapidFireMiniGameActionBuilder : IMinigameActionBuilder<RapidFireMiniGameStartModel, RapidFireMiniGameClickModel>
    {
        /// <summary>
        /// Returns a new EmptyIntervalAction(0) on every call, for start and restore alike, so no
        /// two callers ever share an action instance.
        /// </summary>
        public AbstractIntervalAction BuildStartAnimation(RapidFireMiniGameStartModel dto, IActionFactoryContainer actionFactoryContainer) => new EmptyIntervalAction(0);

        public AbstractIntervalAction BuildRestoreAnimation(RapidFireMiniGameStartModel dto, IActionFactoryContainer actionFactoryContainer) => new EmptyIntervalAction(0);

        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer) => new EmptyIntervalAction(0);

        public AbstractIntervalAction BuildClickResponseAnimation(RapidFireMiniGameClickModel dto, IActionFactoryContainer actionFactoryContainer) => new EmptyIntervalAction(0);
    }
}
