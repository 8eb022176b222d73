namespace BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource {
	using ContentSystem;
	using System;
	using System.Linq;
	using Monosyne;
	using Monosyne.Components;
	using Monosyne.Ext.Content;
	using Monosyne.Fsm;
	using Monosyne.Scene.V3;
	using Monosyne.Scene.V3.PerformanceCaching;
	using BRITEVEX.Machines.Slots.Games.Common.Extensions;
	using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
	using BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse;

	/// <summary>
	/// Provides resources from the given node hierarchy.
	/// </summary>
	public class ReferenceResourceProvider : IReferenceResourceProvider {
		/// <summary>
		/// Root of the hierarchy every lookup searches.
		/// </summary>
		private readonly AbstractNode _resourceSource;

		/// <summary>
		/// Creates Resource provider.
		/// If you use reference provider without control nodes or state machines pulseProvider could be null.
		/// In all the other cases pulseProvider cant be null!!!
		/// </summary>
		public ReferenceResourceProvider(AbstractNode resourceSource, IViewContextDrivenFramePulseProvider pulseProvider = null) {
			_resourceSource = resourceSource;

			if (_resourceSource == null) {
				throw new ArgumentException($" in ReferenceResourceProvider _resourceSource is null");
			}
			// Rewires the frame pulse of every control node that has a state machine, so their
			// animations are driven by the given pulse provider; each pulser reports done once its
			// node is disposed.
			if (pulseProvider != null) {
				var cs = resourceSource.FindByType<ControlNode>().Where(c => c.StateMachine != null).ToList();
				cs.ForEach(c => {
					c.StateMachine.FramePulse = pulseProvider.GetPulser(
						c.StateMachine.FramePulse, () => c.IsDisposed
					);
				});
			}
		}

		public AbstractNode GetResource(string name, IIconLocation iconLocation) {
			// A null or empty name returns the whole source node rather than a child.
			if(string.IsNullOrEmpty(name)) {
				return _resourceSource;
			}

			return _resourceSource.FindById(name);
		}

		public AbstractNode[] GetAllResources(string name, IIconLocation[] iconLocations = null) {
			// The location is ignored, so the result always holds exactly one element, which is
			// null when the id is not found.
			return new[] { GetResource(name, null) };
		}
	}
}
