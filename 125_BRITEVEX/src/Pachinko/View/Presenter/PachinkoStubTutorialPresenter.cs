/*
 * Implements the tutorial and game presenter interfaces with no behavior: ShowTutorialStep returns
 * an already-completed task and both game-data methods ignore their model.
 */
using System.Threading.Tasks;
using Core.Utils;
using BRITEVEX.Pachinko.Service.Model;

namespace BRITEVEX.Pachinko.View.Presenter
{
	public class PachinkoStubTutorialPresenter : IPachinkoGameTutorialPresenter, IPachinkoGamePresenter
	{
		public Task ShowTutorialStep()
		{
			return TaskUtils.CompletedTask;
		}

		public void SetGameData(PachinkoGameModel model)
		{
		}

		public void UpdateGameData(PachinkoGameModel gameModel)
		{
		}
	}
}
