/*
 * Carries the auto-spin flag, the multiplier count (default 1) and an optional skin (default null)
 * to the animation, multiplier flow and win line presenters.
 */
using BRITEVEX.TrophyMachine.Game.Skins;

namespace BRITEVEX.TrophyMachine.Game.Presenter
{
    internal class TrophyMachineAnimationPresenterParams
    {
	    readonly ITrophySkin _trophySkin;

        public TrophyMachineAnimationPresenterParams(bool autoSpin, ITrophySkin trophySkin = null, int multiplierCountValue = 1)
        {
	        AutoSpin = autoSpin;
	        MultiplierCountValue = multiplierCountValue;
            _trophySkin = trophySkin;
        }

	    public bool AutoSpin { get; }

	    public int MultiplierCountValue { get; }

	    public ITrophySkin TrophySkin => _trophySkin;
    }
}
