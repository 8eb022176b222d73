/*
 * Sends slot-state events to the component's children. On the first InitGame entry it sends an
 * init event with the captured reel positions. After each MakeRequest state it sends a
 * request-exit event, and around the Scatter state it sends minigame start and end events.
 * Positions are captured in OnInitialize; the other listeners are attached in OnStart and detached
 * in OnStop. Unlike DefaultSlotStateComponent, it neither plays an init channel nor resumes the
 * state machine.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.SlotEventDispatcher.EventData;

namespace BRITEVEX.Machines.Slots.Games.Common.SlotState
{
	public class SlotStateComponent : SlotComponentBase
	{
		PositionOnReelsDto _positionOnReelsDto;
		/// <summary>
		/// Looked up once by FeatureKey.MinigameManagerId; its GetNextFeature id goes out with each
		/// MinigameStartedEvent.
		/// </summary>
		readonly IManageableFeature _manageableFeature;

		public SlotStateComponent(IManageableFeatureProvider manageableFeatureProvider)
		{
			_manageableFeature = manageableFeatureProvider.GetFeatureById(FeatureKey.MinigameManagerId);
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			GameEnvironment.GameStateMachine.InitGame.ParamedEntered += InitGameOnParamedEntered;
			_positionOnReelsDto = CollectPositionsOnReels();
		}


		protected override void OnStart()
		{
			base.OnStart();
			((ResponseState<SpinResponseEx>)GameEnvironment.GameStateMachine.MakeRequest).ParamedExited +=
				MakeRequestOnParamedExited;
			// Scatter's entry and exit bracket the minigame, giving one start and one end event
			// per Scatter visit.
			GameEnvironment.GameStateMachine.Scatter.ParamedEntered += ScatterOnParamedEntered;
			GameEnvironment.GameStateMachine.Scatter.ParamedExited += ScatterOnParamedExited;
		}

		protected override void OnStop()
		{
			((ResponseState<SpinResponseEx>)GameEnvironment.GameStateMachine.MakeRequest).ParamedExited -=
				MakeRequestOnParamedExited;
			GameEnvironment.GameStateMachine.Scatter.ParamedEntered -= ScatterOnParamedEntered;
			GameEnvironment.GameStateMachine.Scatter.ParamedExited -= ScatterOnParamedExited;
			base.OnStop();
		}

		protected virtual PositionOnReelsDto CollectPositionsOnReels()
		{
			return new PositionOnReelsDto(CollectPositionsOnReels(GameEnvironment.RootScene,
				GameEnvironment.ReelEngine,"icons_holder"));
		}

		/// <summary>
		/// Accepts any AbstractNode as the search root; the icons holder must be a ContainerNode
		/// with the given id.
		/// </summary>
		protected virtual PositionOnReelsEngineDto CollectPositionsOnReels(AbstractNode node, global::ReelsEngine.ReelEngine reelEngine, string iconsHolderId)
		{
			var iconsHolder = node.FindById<ContainerNode>(iconsHolderId);
			var positionOnReelsInfos = GetPositionOnReelsInfos(reelEngine);
			return new PositionOnReelsEngineDto(positionOnReelsInfos, iconsHolder);
		}

		void ScatterOnParamedEntered(SpinResponseEx current, SpinResponseEx previous)
		{
			// The minigame id is read at the moment Scatter is entered and wrapped in
			// IntEventData.
			Parent.DispatchDivingEvent(new SlotStateBaseEvent("MinigameStartedEvent", current, previous, 
				new IntEventData(_manageableFeature.GetNextFeature.Id)));
		}

		void ScatterOnParamedExited(SpinResponseEx current, SpinResponseEx previous)
		{
			Parent.DispatchDivingEvent(new SlotStateBaseEvent("MinigameEndedEvent", current, previous));
		}

		void MakeRequestOnParamedExited(SpinResponseEx current, SpinResponseEx previous)
		{
			Parent.DispatchDivingEvent(new SlotStateBaseEvent("MakeRequestExitedEvent", current, previous));
		}

		void InitGameOnParamedEntered(SpinResponseEx current, SpinResponseEx previous)
		{
			// One-shot: unsubscribes before dispatching, so later InitGame entries produce no init
			// event.
			GameEnvironment.GameStateMachine.InitGame.ParamedEntered -= InitGameOnParamedEntered;
			Parent.DispatchDivingEvent(new SlotStateInitEvent(_positionOnReelsDto, current, previous));
			Parent.DispatchDivingEvent(new SimpleEventWithId("AddInitAnimationsEvent"));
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
						var iconPosition = stopedEntity.Get<Monosyne.Vector2D>(positionIndex);
						positionOnReelsInfos.Add(new PositionOnReelsInfo(reelNumber, lineNumber, new Monosyne.Vector2D(iconPosition.X, iconPosition.Y)));
					}
				}
			}
			return positionOnReelsInfos;
		}
	}
}
