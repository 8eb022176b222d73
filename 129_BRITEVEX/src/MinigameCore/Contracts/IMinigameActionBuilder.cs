using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.MinigameCore.Contracts
{
    /// <summary>
    /// Builds the minigame animations from the models, using the given factories.
    /// </summary>
    public interface IMinigameActionBuilder<TStartModel, TClickModel>
        where TStartModel : IMiniGameStartModel
        where TClickModel : IMiniGameClickModel
    {
	    /// <summary>
	    /// Animation for start new minigame with default values.
	    /// </summary>
		AbstractIntervalAction BuildStartAnimation(TStartModel dto, IActionFactoryContainer actionFactoryContainer);

		/// <summary>
		/// Animation for continue minigame with previous values.
		/// </summary>
		AbstractIntervalAction BuildRestoreAnimation(TStartModel dto, IActionFactoryContainer actionFactoryContainer);

		/// <summary>
		/// Animation for thought/action of minigame.
		/// </summary>
		AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer);

		/// <summary>
		/// Animation for state update after thought/action of minigame.
		/// </summary>
		AbstractIntervalAction BuildClickResponseAnimation(TClickModel dto, IActionFactoryContainer actionFactoryContainer);
    }
}
