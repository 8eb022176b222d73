// Stand-in: machine 429's own bonus mini-game is not in the tree; the plain animations (nothing played).
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.Machines.Games.Game429.Slot.MiniGame
{
    /// <summary>
    /// Serves the machine's minigame start and click models. Each of its four build methods returns
    /// an empty animation, so no part of the minigame plays anything.
    /// </summary>
    public class KingsValorMiniGameActionBuilder : IMinigameActionBuilder<KingsValorMiniGameStartModel, KingsValorMiniGameClickModel>
    {
        /// <summary>
        /// Ignores the DTO and the action factories and returns a new zero-length empty interval
        /// action, so the start animation ends at once. Since neither argument is read, a null one
        /// does no harm.
        /// </summary>
        public AbstractIntervalAction BuildStartAnimation(KingsValorMiniGameStartModel dto, IActionFactoryContainer actionFactoryContainer) => new EmptyIntervalAction(0);

        public AbstractIntervalAction BuildRestoreAnimation(KingsValorMiniGameStartModel dto, IActionFactoryContainer actionFactoryContainer) => new EmptyIntervalAction(0);

        /// <summary>
        /// The restore, click and click-response builders work the same way, whatever choice or
        /// model they are given.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer) => new EmptyIntervalAction(0);

        public AbstractIntervalAction BuildClickResponseAnimation(KingsValorMiniGameClickModel dto, IActionFactoryContainer actionFactoryContainer) => new EmptyIntervalAction(0);
    }
}
