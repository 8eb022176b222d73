/*
 * Shows a rules popup, which the resource provider creates, inside the given holder node, and
 * completes with Unit when the popup raises ClosePopup. OnStart creates the popup, subscribes to
 * it, attaches it and shows it. DoClose and OnStop both unsubscribe, detach with DisposeChildren,
 * dispose and null the field. OnStop skips that work when the field is already null, such as after
 * DoClose.
 */
namespace BRITEVEX.ProgressMap.Controller
{
	using Core;
	using Core.Http;
	using Core.Model.Common;

	using EventBus;

	using Monosyne.Components;
	using Monosyne.Scene.V3;

	using SF.Common.Controllers.Infra;
	using SF.Common.UI;
	using SF.Common.View;

	using BRITEVEX.Chips.Api.Service;

	using Monosyne;

	using XLog;

	using Monosyne.Core.MemoryManagement;

	using BRITEVEX.AutofacExtensions.Controllers;
	using BRITEVEX.AutofacExtensions.Factories;
	using BRITEVEX.Chips.Api.Model;
	using BRITEVEX.ProgressMap.Model;
	using BRITEVEX.ProgressMap.Registration;
	using BRITEVEX.ProgressMap.Service;
	using BRITEVEX.ProgressMap.UI;

	public class MapRulesController : UIControllerWithResultBase<Unit>
	{
		private readonly IMapSelectionResourceProvider _resourceProvider;
		private readonly ContainerNode _holder;

		/// <summary>
		/// Non-null only from OnStart until the popup is torn down.
		/// </summary>
		private MapRulesBase _infoPopup;

		public MapRulesController(Parameters parameters, UIFactory uiFactory, IOverlayFactory overlayFactory)
			: base(uiFactory, overlayFactory)
		{
			this._holder = parameters.Holder;
			this._resourceProvider = parameters.ResourceProvider;
		}

		protected override void OnInitialize()
		{
		}

		protected override void OnStart()
		{
			this._infoPopup = this._resourceProvider.CreateRules();
			this._infoPopup.ClosePopup += this.DoClose;

			// The popup is attached to the holder before ShowPopup is called on it.
			this._holder.AddChild(this._infoPopup);
			this._infoPopup.ShowPopup();
		}

		protected override void OnStop()
		{
			if (this._infoPopup != null)
			{
				this._infoPopup.ClosePopup -= this.DoClose;
				this._holder.RemoveChild(this._infoPopup, ComponentRemoveMode.DisposeChildren);
				this._infoPopup.Dispose();
				this._infoPopup = null;
			}
		}

		protected override void OnDispose()
		{
		}

		/// <summary>
		/// The popup is released before Complete(Unit.Nothing) reports the result, and nulling the
		/// field keeps OnStop from releasing it a second time.
		/// </summary>
		protected void DoClose()
		{
			this._infoPopup.ClosePopup -= this.DoClose;
			this._holder.RemoveChild(this._infoPopup, ComponentRemoveMode.DisposeChildren);
			this._infoPopup.Dispose();
			this._infoPopup = null;
			this.Complete(Unit.Nothing);
		}

		/// <summary>
		/// Holder is the node the popup is added to and removed from, and ResourceProvider supplies
		/// the popup through CreateRules.
		/// </summary>
		public class Parameters
		{
			public readonly ContainerNode Holder;

			public readonly IMapSelectionResourceProvider ResourceProvider;

			public Parameters(IMapSelectionResourceProvider resourceProvider, ContainerNode holder)
			{
				this.ResourceProvider = resourceProvider;
				this.Holder = holder;
			}
		}
	}
}
