/*
 * Shows a free spins counter popup when a bonus game asks for one over the event bus, and lets the
 * bonus game go on once the popup finishes. Initialization subscribes to
 * "ShowPopupExternalRequest" on "BRITEVEX.BonusGame". Each request queues the popup on the
 * configured channel, registers a finish callback that marks the request's wait action as skipped,
 * and plays the channel. SetConfig has to be called before the first request, since the handler
 * reads the channel and event ids from that configuration.
 */
using System;
using System.Collections.Generic;
using EventBus;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Content;
using Monosyne.Ext;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Games.Game516;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.BonusGame;
using BRITEVEX.Machines.Slots.Games.Common.FeatureEvents.Requests;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.CounterPopup;
using BRITEVEX.Machines.Utils;
using BRITEVEX.SlotEventDispatcher.EventData;
using Monosyne.Events;
using Monosyne.Utils;
using Monosyne.Components;

namespace BRITEVEX.Machines.Slots.Games.Common.JackpotPickBonusGamePopups
{
	public class HighLifeMysteryBonusGamePopupHandler : SlotComponentBase
	{
		private readonly IEventBusSubscriber _eventBusSubscriber;
		private readonly IChannelControllable _animationPlayer;
		/// <summary>
		/// Holds the bus subscriptions, so OnDispose can dispose and clear them.
		/// </summary>
		private readonly List<IDisposable> _subscriptions;
		private ISlotComponents516Configuration _configuration;

		public HighLifeMysteryBonusGamePopupHandler(IEventBusSubscriber eventBusSubscriber, AnimationPlayerComponent animationPlayerComponent)
		{
			_eventBusSubscriber = eventBusSubscriber;
			_animationPlayer = animationPlayerComponent.AnimationPlayer;
			_subscriptions = new List<IDisposable>();
		}

		protected override void OnInitialize()
		{
			_subscriptions.Add(_eventBusSubscriber.Subscribe<WaitActionAndData>("BRITEVEX.BonusGame",
				"ShowPopupExternalRequest", ShowCounterPopupFromBonusGame));
			base.OnInitialize();
		}
		
		public void SetConfig(ISlotComponents516Configuration configuration)
		{
			_configuration = configuration;
		}

		private void ShowCounterPopupFromBonusGame(WaitActionAndData bonusGameWaitActionWithData)
		{
			// The request data becomes the free spins count shown; for example, a string "5" gives
			// 5. A value that does not convert throws here, before anything is queued.
			var freeSpinsToAdd = System.Convert.ToInt32(bonusGameWaitActionWithData.Data);
			_animationPlayer.AddInChannel(_configuration.BonusGameFSChoosePopupAnimationChannelId,
				new ShowPopupAction(_configuration.ShowFsCounterEventId, GameEnvironment.SlotEventDispatcher,
				new CounterFloatingPopupEventInfo(freeSpinsToAdd)));
			// The callback is registered before the channel plays, so the bonus game's wait action
			// is released when the popup channel finishes.
			_animationPlayer.RegisterOnChannelFinished(_configuration.BonusGameFSChoosePopupAnimationChannelId,
				finishBonusAction => bonusGameWaitActionWithData.WaitAction.Skip = true);
			_animationPlayer.PlayChannel(_configuration.BonusGameFSChoosePopupAnimationChannelId);
		}

		protected override void OnDispose()
		{
			base.OnDispose();
			_subscriptions.DisposeAll();
			_subscriptions.Clear();
		}
	}
}
