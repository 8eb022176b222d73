/*
 * Reacts to icon-location events by showing or hiding reel icons. Each location becomes a
 * visibility-change action, and all the actions run in parallel in a temporary animation channel.
 * The base component always uses the environment's single reel engine, while the multi-engine
 * subclass picks the engine by each location's game field index.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.GameFieldIconsComponents {
	using Core.Controllers.Infra.Events;
	using BRITEVEX.AnimationPlayer.Contracts;
	using BRITEVEX.Machines.Slots.Components;
	using BRITEVEX.Machines.Slots.Games.Common.ActionExtensions;
	using BRITEVEX.Machines.Slots.Games.Common.Actions;
	using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
	using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
	using BRITEVEX.Machines.Slots.Games.Common.Extensions;
	using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

	/// <summary>
	/// Handles the icon infos related events for show/hide operations.
	/// </summary>
	public class IconVisibilityHandlerComponent : SlotComponentBase {
		private readonly IChannelControllable _animationPlayer;

		public IconVisibilityHandlerComponent(AnimationPlayerComponent animationPlayerComponent) {
			_animationPlayer = animationPlayerComponent.AnimationPlayer;
		}

		protected override bool HandleEvent(IEvent e) {
			var iconInfosEvent = e as IconInfosEvent;

			if (iconInfosEvent != null) {
				HandleIconVisibility(iconInfosEvent);
			}

			// The base handler's result is returned for every event, including icon events.
			return base.HandleEvent(e);
		}

		protected virtual global::ReelsEngine.ReelEngine GetReelEngine(int gameFieldIndex) => GameEnvironment.ReelEngine;

		private void HandleIconVisibility(IconInfosEvent iconInfosEvent) {
			var actionBuilder = ParallelActionBuilder.CreateActionBuilder();

			foreach (IIconLocation iconLocation in iconInfosEvent.Data) {
				// Any id other than ShowIconOnReelEventId hides the icons, so every IconInfosEvent
				// that reaches here changes visibility.
				bool show = iconInfosEvent.Id == "ShowIconOnReelEventId";
				var reelEngine = GetReelEngine(iconLocation.GameFieldIndex);

				actionBuilder.Add(new ChangeReelIconVisibilityAction(reelEngine, iconLocation.ReelIndex, iconLocation.LineIndex, show));
			}

			// An empty list still plays an empty parallel action. A null Data list throws when the
			// loop starts.
			_animationPlayer.PlayInTemporaryChannel(actionBuilder.Build());
		}
	}

	public class MultiEngineIconVisibilityHandlerComponent : IconVisibilityHandlerComponent {
		private readonly BRITEVEX.Machines.Slots.Components.DefaultReelsEngine.DefaultMultiEngineReelEngineComponent _multiEngineReelEngineComponent;

		public MultiEngineIconVisibilityHandlerComponent(BRITEVEX.Machines.Slots.Components.DefaultReelsEngine.DefaultMultiEngineReelEngineComponent multiEngineReelEngineComponent, AnimationPlayerComponent animationPlayerComponent) : base(animationPlayerComponent) {
			_multiEngineReelEngineComponent = multiEngineReelEngineComponent;
		}

		/// <summary>
		/// The index must be within ReelEngines; for example, field 1 selects the second engine.
		/// </summary>
		protected override global::ReelsEngine.ReelEngine GetReelEngine(int gameFieldIndex) => _multiEngineReelEngineComponent.ReelEngines[gameFieldIndex];
	}
}
