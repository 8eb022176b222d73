/*
 * Sends slot-state events to the component's children, and resumes the game state machine only
 * after the init animation channel has finished. OnInitialize subscribes to the InitGame state's
 * entry and captures the stopped icons' reel positions into a PositionOnReelsDto. OnStart and
 * OnStop attach and detach a listener on the MakeRequest state's exit, which forwards both spin
 * responses as a MakeRequestExitedEvent. On InitGame entry the handler unsubscribes itself, sends
 * the init event with the captured positions, and asks children to add init animations. It then
 * resumes the machine either at once or when InitChannel finishes.
 */
using System.Collections.Generic;
using Core.Controllers.Infra.Events;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationPlayer.Types;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Common.SlotState
{
	public class DefaultSlotStateComponent : SlotComponentBase
	{
		/// <summary>
		/// Channel-based player taken from the AnimationPlayerComponent at construction;
		/// InitGameOnParamedEntered queries, plays and listens on its InitChannel.
		/// </summary>
		protected readonly IChannelControllable AnimationPlayer;
		/// <summary>
		/// Captured once in OnInitialize and sent unchanged inside the SlotStateInitEvent.
		/// </summary>
		PositionOnReelsDto _positionOnReelsDto;

		public DefaultSlotStateComponent(
			AnimationPlayerComponent animationPlayerComponent
		)
		{
			AnimationPlayer = animationPlayerComponent.AnimationPlayer;
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			// Subscribed only here; the handler removes itself on its first call, so it reacts to
			// one InitGame entry and OnStop has nothing to remove.
			GameEnvironment.GameStateMachine.InitGame.ParamedEntered += InitGameOnParamedEntered;
			_positionOnReelsDto = CollectPositionsOnReels();
		}


		protected override void OnStart()
		{
			// MakeRequest is cast to ResponseState<SpinResponseEx> to reach its two-response
			// ParamedExited event; if the state is some other type the cast throws
			// InvalidCastException.
			base.OnStart();
			((ResponseState<SpinResponseEx>) GameEnvironment.GameStateMachine.MakeRequest).ParamedExited +=
					MakeRequestOnParamedExited;
		}

		protected override void OnStop()
		{
			((ResponseState<SpinResponseEx>) GameEnvironment.GameStateMachine.MakeRequest).ParamedExited -=
					MakeRequestOnParamedExited;
			// Detaches before the base stop, the reverse of OnStart's order.
			base.OnStop();
		}

		void MakeRequestOnParamedExited(SpinResponseEx current, SpinResponseEx previous)
		{
			Parent.DispatchDivingEvent(new SlotStateBaseEvent("MakeRequestExitedEvent", current, previous));
		}

		void InitGameOnParamedEntered(SpinResponseEx current, SpinResponseEx previous)
		{
			// One update of the reel scene with zero elapsed time, run before any event is
			// dispatched.
			Scenes.ReelScene.Update(Monosyne.GameTime.Zero);

			// Removing the handler first makes this a one-shot reaction to InitGame.
			GameEnvironment.GameStateMachine.InitGame.ParamedEntered -= InitGameOnParamedEntered;
			Parent.DispatchDivingEvent(new SlotStateInitEvent(_positionOnReelsDto, current, previous));
			Parent.DispatchDivingEvent(new SimpleEventWithId("AddInitAnimationsEvent"));
			// If InitChannel already reports Finished, the machine resumes at once; otherwise the
			// resume callback is registered before the channel is played.
			if (AnimationPlayer.GetChannelState("InitChannel").Status == ChannelStatus.Finished)
			{
				GameEnvironment.GameStateMachine.Resume();
			}
			else
			{
				AnimationPlayer.RegisterOnChannelFinished("InitChannel", _ => GameEnvironment.GameStateMachine.Resume());
				AnimationPlayer.PlayChannel("InitChannel");
			}

		}

		/// <summary>
		/// Single-engine case, one engine DTO built from GameEnvironment.ReelEngine and the
		/// root-scene node with id icons_holder; multi-engine subclasses override this.
		/// </summary>
		protected virtual PositionOnReelsDto CollectPositionsOnReels()
		{
			return new PositionOnReelsDto(CollectPositionsOnReels(GameEnvironment.RootScene,
				GameEnvironment.ReelEngine, "icons_holder"));
		}

		protected virtual PositionOnReelsEngineDto CollectPositionsOnReels(Monosyne.Scene.V3.ContainerNode node, global::ReelsEngine.ReelEngine reelEngine,
			string iconsHolderId)
		{
			var iconsHolder = node.FindById<Monosyne.Scene.V3.ContainerNode>(iconsHolderId);
			var positionOnReelsInfos = GetPositionOnReelsInfos(reelEngine);
			return new PositionOnReelsEngineDto(positionOnReelsInfos, iconsHolder);
		}

		static List<PositionOnReelsInfo> GetPositionOnReelsInfos(global::ReelsEngine.ReelEngine reelEngine)
		{
			var positionIndex = reelEngine.EntitiesEngine.GetComponentIndex(global::ReelsEngine.Components.ComponentNames.Position);
			var positionOnReelsInfos = new List<PositionOnReelsInfo>();
			for (int reelNumber = 0; reelNumber < reelEngine.ReelConfig.ReelCount; reelNumber++)
			{
				for (int lineNumber = 0; lineNumber < reelEngine.ReelConfig.LineCount; lineNumber++)
				{
					var stopedEntity = reelEngine.GetStopedEntity(reelNumber, lineNumber);
					if (stopedEntity != null)
					{
						// The Position component value is copied into a new Vector2D for the info.
						var iconPosition = stopedEntity.Get<Monosyne.Vector2D>(positionIndex);
						positionOnReelsInfos.Add(new PositionOnReelsInfo(reelNumber, lineNumber, new Monosyne.Vector2D(iconPosition.X, iconPosition.Y)));
					}
				}
			}
			return positionOnReelsInfos;
		}
	}
}
