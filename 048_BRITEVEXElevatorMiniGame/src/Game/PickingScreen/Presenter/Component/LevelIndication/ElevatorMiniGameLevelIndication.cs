/*
 * Shows the current level out of the maximum as "level/max" text on the level indication view.
 * Initialize and SetLevelIndication both read the level and the maximum from the bonus game state
 * and pass them to SetRegular, which switches the view to its regular style before setting the
 * text.
 */
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelIndication;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View;
using XLog;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelIndication
{
	internal class ElevatorMiniGameLevelIndication : IElevatorMiniGameLevelIndication
	{
		#region Public methods
		public ElevatorMiniGameLevelIndication(IElevatorMiniGameViewLevelIndication levelIndicationView)
		{
			_levelIndicationView = levelIndicationView;
		}

		/// <summary>
		/// Takes only a snapshot of the state and subscribes to nothing, so Deinitialize has
		/// nothing to release.
		/// </summary>
		public void Initialize(BonusGameState gameState)
		{
			SetLevelIndication(gameState);
		}

		public void Deinitialize()
		{
			
		}

		public void SetLevelIndication(BonusGameState gameState)
		{
			// Both values get one added before display, so Level 2 with LevelMax 4 is shown as
			// "3/5".
			int level = gameState.Level + 1;
			int levelMax = gameState.Info.LevelMax + 1;
			SetRegular(level, levelMax);
		} 
		#endregion

		#region Private methods

		private void SetRegular(int level, int levelMax)
		{
			// The style is switched before the text is written, so the text goes to the node of
			// the active style.
			_levelIndicationView.Regular();
			_levelIndicationView.SetRegularLevelIndication($"{level}/{levelMax}");
		}

		private void SetVip(int level, int levelMax)
		{
			_levelIndicationView.Vip();
			_levelIndicationView.SetVipLevelIndication($"{level}/{levelMax}");
		}

		#endregion

		#region Private fields

		private readonly IElevatorMiniGameViewLevelIndication _levelIndicationView; 

		private static readonly XLog.Logger Log = LogManager.Default.GetLogger("ElevatorMiniGameLevelIndication");
		#endregion
	}
}
