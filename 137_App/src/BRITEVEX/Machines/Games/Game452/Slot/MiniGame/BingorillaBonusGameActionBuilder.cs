// Stand-in: machine 452's own bonus mini-game is not in the tree; the plain animations (nothing played).
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.Machines.Games.Game452.Slot.MiniGame
{
    /// <summary>
    /// Implements every minigame animation hook with an empty action, so the start, restore, click
    /// and click-response phases of this bonus show nothing on screen.
    /// </summary>
    public class BingorillaBonusGameActionBuilder : IMinigameActionBuilder<BingorillaBonusStartModel, BingorillaBonusClickModel>
    {
        /// <summary>
        /// Each call builds a new EmptyIntervalAction, so no instance is shared between phases. The
        /// dto and the action factory container are never read, so these methods ignore null for
        /// either.
        /// </summary>
        public AbstractIntervalAction BuildStartAnimation(BingorillaBonusStartModel dto, IActionFactoryContainer actionFactoryContainer) => new EmptyIntervalAction(0);

        public AbstractIntervalAction BuildRestoreAnimation(BingorillaBonusStartModel dto, IActionFactoryContainer actionFactoryContainer) => new EmptyIntervalAction(0);

        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer) => new EmptyIntervalAction(0);

        public AbstractIntervalAction BuildClickResponseAnimation(BingorillaBonusClickModel dto, IActionFactoryContainer actionFactoryContainer) => new EmptyIntervalAction(0);
    }
}
