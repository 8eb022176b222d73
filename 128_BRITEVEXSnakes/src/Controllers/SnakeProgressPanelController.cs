/*
 * Left-side progress panel controller for Snakes. It creates the SnakeProgressPanel view and runs
 * a SnakeBoardUserStateController that uses that panel as its user-state view. It also shows an
 * info tooltip a limited number of times, counting each show in persisted settings, and hides the
 * panel logo while the jackpot panel is visible. The bus subscription is made in OnInitialize and
 * disposed before base.OnDispose.
 */
using System;
using System.Collections.Generic;
using EventBus;
using SF.Common.Screen;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.AutofacExtensions.Factories.Controllers;
using BRITEVEX.BoardGame.Controller;
using BRITEVEX.BoardGame.End;
using BRITEVEX.BoardGame.View.Interface;
using BRITEVEX.LeftSideBar;
using BRITEVEX.Snakes.Settings;
using BRITEVEX.Snakes.View;
using Monosyne.Ext;
using BRITEVEX.Snakes.View.Dice;

namespace BRITEVEX.Snakes.Controllers
{
	public class SnakeProgressPanelController : BoardProgressPanelController<SnakeProgressPanel>
	{
		private readonly SnakeSettings _snakeSettings;
		private readonly SnakeEventsSettings _snakeEventSettings;
		/// <summary>
		/// Holds the jackpot visibility subscription; it is disposed in OnDispose.
		/// </summary>
		private readonly List<IDisposable> _busTokens = new List<IDisposable>();

		public SnakeProgressPanelController(
			UIFactory uiFactory,
			IOverlayFactory overlayFactory,
			ScreenSettings screenSettings,
			CommandFactory commandFactory,
			ControllerFactory controllerFactory,
			SnakeSettings snakeSettings,
			SnakeEventsSettings snakeEventSettings,
			IEventBusService busService) : base(
			uiFactory,
			overlayFactory,
			screenSettings,
			commandFactory,
			controllerFactory,
			busService)
		{
			
			_snakeSettings = snakeSettings;
			_snakeEventSettings = snakeEventSettings;
		}

		public override ILeftSidePanel Panel => ProgressPanel;
		
		protected override SnakeProgressPanel CreateProgressPanel()
		{
			return UIFactory.CreateAndInitialize<SnakeProgressPanel>();
		}
		
		/// <summary>
		/// The user-state controller is added as a child, and its Result task is returned so the
		/// base can await the board flow.
		/// </summary>
		protected override System.Threading.Tasks.Task GetUserStateController()
		{
			var stateController = ControllerFactory.CreateEx<SnakeBoardUserStateController, IUserStateView>(ProgressPanel)
				.WithContext(ViewContext)
				.Build();

			AddController(stateController);
			
			return stateController.Result;
		}

		/// <summary>
		/// True while the panel should show and fewer tooltips have been shown than the event limit
		/// allows. For example, with a limit of 3 the tooltip appears for counts 0, 1 and 2, then
		/// stops.
		/// </summary>
		private bool NeedShowPanelTooltip 
		{
			get { return IsPanelShouldShow && _snakeSettings.SnakeMachinePanelTooltipCurrentShownCount.Value < _snakeEventSettings.MachinePanelTooltipTotalShowCount; }
		}

		protected override void ShowAdditionalIndication()
		{
			if (NeedShowPanelTooltip)
			{
				ProgressPanel.ShowInfoTooltip();
				// Adding to the stored count after each show is what makes the limit above hold
				// across calls.
				_snakeSettings.SnakeMachinePanelTooltipCurrentShownCount.Value++;
			}
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			
			_busTokens.Add(BusService.Subscribe<bool>("BRITEVEX.Jackpots", "JackpotPanelVisibilityChanged", OnJackpotVisibilityChanged));
		}

		private void OnJackpotVisibilityChanged(bool isVisible)
		{
			// A visible jackpot panel hides the logo, and hiding that panel brings the logo back.
			if(isVisible)
				ProgressPanel.HideLogo();
			else
				ProgressPanel.ShowLogo();
		}
		
		protected override void OnDispose()
		{
			// Disposed before base cleanup so no jackpot event reaches a panel that is being torn
			// down.
			_busTokens.DisposeAll();
			
			base.OnDispose();
		}
	}
}
