/*
 * Announces the end of a spin session. After initialization it listens for the make-request state
 * being entered, and when the current response marks the last respin it publishes
 * "MfeSpinSessionComplete" on the "BRITEVEX.MfeSlot" channel.
 */
using EventBus;
using EventBus.Extensions;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.MfeSlotGames.Game13487.Components
{
	public class HappyLionCrackItMfeEndSessionComponent : SlotComponentBase
	{
		private readonly IEventBusPublisher _eventBusPublisher;

		public HappyLionCrackItMfeEndSessionComponent(IEventBusPublisher eventBusPublisher)
		{
			_eventBusPublisher = eventBusPublisher;
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			StateMachine.MakeRequest.ParamedEntered += MakeRequestEntered;
		}

		private void MakeRequestEntered(SpinResponseEx current, SpinResponseEx previous)
		{
			if (current.Respin.WasLastRespin)
			{
				_eventBusPublisher.PublishSimple("BRITEVEX.MfeSlot",
					"MfeSpinSessionComplete");
			}
		}

		protected override void OnDispose()
		{
			// The handler is detached before base disposal, so later state entries no longer reach
			// it.
			StateMachine.MakeRequest.ParamedEntered -= MakeRequestEntered;
			base.OnDispose();
		}
	}
}
