/*
 * Takes the momentum progress as a string.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Momentum.View.Arena
{
	public interface IDashesMomentumArenaView : IPresenterView
	{
		void SetProgress(string progress);
	}
}
