/*
 * Abstract UI controller that reports fast initialization and, when started, runs a connect flow
 * defined by subclasses; its initialize, stop and dispose hooks do nothing.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.Mobile.Login.Platforms.Controller
{
	public abstract class ConnectToSocialNetworkController : UIControllerBase
	{
		public string LoginSource = "connect-controller";

		public ConnectToSocialNetworkController(
			UIFactory uiFactory,
			IControllerFactory controllerContext,
			IOverlayFactory overlayFactory) : base(uiFactory, overlayFactory)
		{
			ControllerContext = controllerContext;
		}

		protected readonly IControllerFactory ControllerContext;

		public bool WithoutOneConnect { get; set; }

		public override bool HasFastInitialization => true;

		protected override void OnInitialize() { }

		/// <summary>
		/// Because this method is async void, OnStart returns to its caller at the first await, and
		/// exceptions from RunConnectFlow never reach the caller through a Task.
		/// </summary>
		protected override async void OnStart()
		{
			await RunConnectFlow();
		}

		protected override void OnStop() { }

		protected override void OnDispose() { }

		protected abstract Task RunConnectFlow();
	}
}
