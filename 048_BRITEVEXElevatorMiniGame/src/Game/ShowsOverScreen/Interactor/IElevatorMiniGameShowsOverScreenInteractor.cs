/*
 * Shows-over interactor: act description and coins reward values, plus asynchronous reward
 * handling and end-game confirmation.
 */
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.ElevatorMiniGame.Game.ShowsOverScreen.Interactor
{
	internal interface IElevatorMiniGameShowsOverScreenInteractor
	{
		string ActDescription { get; }
		Task<Unit> HandleRewards();
		double CoinsReward { get; }
		Task<Unit> EndGameConfirmation();
	}
}
