/*
 * Base for left-side progress panels. A subclass creates the panel; this class places it at the
 * landscape top-left, hooks its click and width events, adds it to the canvas and keeps its
 * visibility in step with the collapsed flag. OnStart runs its body once per instance, guarded by
 * _isPanelOnCanvas. It starts the subclass's user-state task without awaiting it; when that task
 * finishes with the controller still alive, the panel is closed and the controller is removed from
 * its parent. Width changes and clicks become event bus messages to the machines activity.
 */
using System.Threading.Tasks;
using Autofac;
using EventBus;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.Messenger;
using SF.Common.Screen;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BoardGame.API.Settings;
using BRITEVEX.BoardGame.View;
using BRITEVEX.LeftSideBar;
using EventBus.Extensions;
using XLog;

namespace BRITEVEX.BoardGame.Controller
{
	public abstract class BoardProgressPanelController<TPanel> : LeftPanelFeatureController
		where TPanel : ProgressPanelBase
	{
		private readonly ScreenSettings _screenSettings;
		protected readonly CommandFactory CommandFactory;
		protected readonly ControllerFactory ControllerFactory;
		protected readonly IEventBusService BusService;

		/// <summary>
		/// Created in OnInitialize, and most members use it without a null check; Load and Unload
		/// do check for null.
		/// </summary>
		protected TPanel ProgressPanel;
		/// <summary>
		/// Set when the panel is added to the canvas; visibility follows it only while the panel
		/// isn't collapsed.
		/// </summary>
		protected bool IsPanelShouldShow;
		private bool _isPanelOnCanvas;
		/// <summary>
		/// Only RestorePanel assigns it in this class, clearing it; while it is true, RefreshView
		/// leaves visibility untouched.
		/// </summary>
		private bool _isPanelCollapsed;

		protected static readonly Logger Log = LogManager.Default.GetLogger("BoardProgressPanelController");

		protected BoardProgressPanelController(
		[NotNull] UIFactory uiFactory,
		[NotNull] IOverlayFactory overlayFactory,
		[NotNull] ScreenSettings screenSettings,
		[NotNull] CommandFactory commandFactory,
		[NotNull] ControllerFactory controllerFactory,
		[NotNull] IEventBusService busService)
		: base(uiFactory, overlayFactory)
		{
			_screenSettings = screenSettings;
			CommandFactory = commandFactory;
			ControllerFactory = controllerFactory;
			BusService = busService;
		}
		public override ILeftSidePanel Panel => ProgressPanel;

		protected override void OnInitialize()
		{
			ProgressPanel = CreateProgressPanel();
			ProgressPanel.SetPosition(_screenSettings.LandscapeCoordinateSystem.GetLeftTop());
			// The id is the concrete panel type name of the subclass.
			ProgressPanel.Id = typeof(TPanel).Name;
		}

		protected override void OnStart()
		{
			// Guards against a repeated start subscribing the handlers twice or adding the panel
			// again.
			if (_isPanelOnCanvas)
			{
				return;
			}
			_isPanelOnCanvas = true;
			CreateUserStateController();
			SubscribePanel();
			AddPanelToCanvas();
			ShowAdditionalIndication();
			RefreshView();
			ProgressPanel.RefreshPanelState();
		}

		protected abstract TPanel CreateProgressPanel();

		/// <summary>
		/// Runs as async void, so GetUserStateController continues in the background while OnStart
		/// goes on; CloseAll runs only if the controller is still alive when the task completes.
		/// </summary>
		private async void CreateUserStateController()
		{
			await GetUserStateController();
			if (IsControllerAlive)
			{
				CloseAll();
			}
		}

		protected abstract Task GetUserStateController();

		protected virtual void AddPanelToCanvas()
		{
			// The flag is set before Ready, so the RefreshView call that follows in OnStart makes
			// the panel visible.
			IsPanelShouldShow = true;
			Ready(ProgressPanel);
		}

		protected abstract void ShowAdditionalIndication();

		protected override void OnStop()
		{

		}

		private void SubscribePanel()
		{
			ProgressPanel.TournamaniaClicked += ProcessTournamaniaClick;
			ProgressPanel.WidthChanged += OnProgressPanelWidthChanged;
		}

		private void OnProgressPanelWidthChanged(float width)
		{
			BusService.Publish("BRITEVEX.Machines:MachinesActivity", "LeftPanelStateChanged", width);
		}

		protected virtual void ProcessTournamaniaClick()
		{
			// The panel is hidden before the message is published; only a later RefreshView, for
			// example through RestorePanel, makes it visible again.
			HideSnakePanel();
			BusService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "OnShowTournamania");
		}

		private void HideSnakePanel()
		{
			ProgressPanel.Visible = false;
		}

		/// <summary>
		/// Publishes the same message as a click, then deactivates the panel and detaches this
		/// controller from its parent.
		/// </summary>
		private void CloseAll()
		{
			BusService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "OnShowTournamania");
			ProgressPanel.Deactivate();
			Parent.RemoveController(this);
		}

		protected override void OnDispose()
		{
			// Handlers are removed before the panel is taken off the canvas and disposed.
			Unsubscribe();
			Canvas.RemoveChild(ProgressPanel);
			ProgressPanel.DisposeIfNotNull();
		}

		private void Unsubscribe()
		{
			ProgressPanel.WidthChanged -= OnProgressPanelWidthChanged;
			ProgressPanel.TournamaniaClicked -= ProcessTournamaniaClick;
		}

		public override void Load()
		{
			ProgressPanel?.Initialize();
		}

		public override void Unload()
		{
			// Deinitializes the panel and unloads its content hierarchy but keeps the panel
			// object, so Load can initialize it again.
			if (ProgressPanel != null)
			{
				ProgressPanel.Deinitialize();
				ProgressPanel.ContentManager.UnloadHierarchy();
			}
		}

		private void RefreshView()
		{
			if (!_isPanelCollapsed)
			{
				ProgressPanel.Visible = IsPanelShouldShow;
			}
		}

		/// <summary>
		/// Does nothing once the controller is no longer alive; otherwise it clears the collapsed
		/// flag and reapplies visibility and panel state.
		/// </summary>
		public void RestorePanel()
		{
			if (IsControllerAlive)
			{
				_isPanelCollapsed = false;
				RefreshView();
				ProgressPanel.RefreshPanelState();
			}
		}
	}
}
