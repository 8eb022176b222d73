using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.TrophyMachine.Game.Interactor;
using BRITEVEX.TrophyMachine.Game.View;
using BRITEVEX.Viper;

namespace BRITEVEX.TrophyMachine.Game.Presenter
{
    /// <summary>
	/// Pay the lines presenter
	/// </summary>
	public class TrophyMachinePayLinePresenter : PresenterBase, ITrophyMachinePayLinePresenter
	{
		readonly IPayLineInteractor _interactor;
		ITrophyMachinePayLinesAnimationView _gameView;
		/// <summary>
		/// Stays null until OnInitialize runs, so ShowPayLinesAnimations must not be called before
		/// that.
		/// </summary>
		List<int> _models;

		/// <summary>
		/// Initializes a new instance of the <see cref="TrophyMachinePayLinePresenter"/> class.
		/// </summary>
		/// <param name="gameView">Game view.</param>
		/// <param name="interactor">Interactor.</param>
		public TrophyMachinePayLinePresenter(ITrophyMachinePayLinesAnimationView gameView, IPayLineInteractor interactor)
		{		
			_gameView = gameView;		
			_interactor = interactor;
		}

		/// <summary>
		/// Initializes the presenter
		/// </summary>
		/// <returns>The initialization task</returns>
		protected override Task OnInitialize()
		{
			_models = _interactor.GetWinLines();

			// When there are win lines the presenter stays open until StopAnimations; with none it
			// completes at once.
			if (!_models.IsNullOrEmpty())
			{	
				return CompletedTask;
			}

			Complete();

			return CompletedTask;
		}

		/// <summary>
		/// Shows the pay lines animations.
		/// </summary>
		/// <returns>The pay lines animations.</returns>
		/// <param name="token">Token.</param>
		public Task ShowPayLinesAnimations(CancellationToken token)
		{
			// The token comes from the caller, so this presenter never cancels the playback
			// itself.
			return _gameView.PlayGeneralWinLines(_models, token);
		}

		/// <summary>
		/// Stops the animations.
		/// </summary>
		public void StopAnimations()
		{
			Complete();
		}

		/// <summary>
		/// Called when disposed
		/// </summary>
		protected override void OnDispose()
		{
		}
	}
}
