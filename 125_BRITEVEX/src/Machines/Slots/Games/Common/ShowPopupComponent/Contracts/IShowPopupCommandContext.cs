/*
 * Bundle of what a popup command draws on: the overlay and machine UI factories, the owning
 * controller, the view context and root scene, the sharing action and settings, a default showing
 * behavior and an event bus publisher.
 */
using SF.Common.Controllers.Infra;
using EventBus;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Settings;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts
{
	public interface IShowPopupCommandContext
	{
		IOverlayFactory LoadingOverlayFactory {get;}

		MachinesUIFactory MachineUiFactory {get;}

		ControllerBase Controller {get;}

		/// <summary>
		/// This is a function rather than a token, so each call obtains a token instead of fixing
		/// one when the context is built.
		/// </summary>
		Func<CancellationToken> StopTokenSource {get;}

		Func<ISharing, Task<ShareResult>> ShareAction { get; }

		MachinePopupSharingSettings MachinePopupSharingSettings { get; }

		IViewContext GameViewContext { get; }

		bool IsUseGlobalViewContext {get;}

		IShowingBehavior<AbstractNode> DefaultShowingBehavior { get; }

		ContainerNode RootScene {get;}

		IEventBusPublisher EventBusPublisher {get;}
	}
}
