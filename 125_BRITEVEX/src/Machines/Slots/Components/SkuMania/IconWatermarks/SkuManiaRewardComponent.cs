/*
 * Turns the end of the SkuMania watermark animation into a reward request. When a
 * SkuManiaWatermarksAnimationFinished message arrives on BRITEVEX.Machines.SkuMania, it forwards
 * the same spin message as a SkuManiaRewardUser request on BRITEVEX.SkuMania. The subscription is
 * made at initialize and disposed at dispose.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Serializable;
using Monosyne.Components;
using Monosyne.Ext;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Files.Code.MachinesSkuMania;

namespace BRITEVEX.Machines.Slots.Components.SkuMania.IconWatermarks
{
	public class SkuManiaRewardComponent : SlotComponentBase
	{
		private readonly IEventBusService _eventBusService;

		private readonly List<IDisposable> _disposables = new List<IDisposable>();

		public SkuManiaRewardComponent(IEventBusService eventBusService)
		{
			_eventBusService = eventBusService;
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			_disposables.Add(_eventBusService.SubscribeDeserializableData<SkuManiaWatermarkSpinDto>("BRITEVEX.Machines.SkuMania", "SkuManiaWatermarksAnimationFinished", OnAnimationFinished));
		}

		private void OnAnimationFinished(SkuManiaWatermarkSpinDto dto)
		{
			// No cancellation token is passed, and the result of the request is discarded here.
			_eventBusService.PublishRequestSafe<SkuManiaRewardUserResponseDto>("BRITEVEX.SkuMania", "SkuManiaRewardUser", dto, default(CancellationToken));
		}

		protected override void OnDispose()
		{
			_disposables.DisposeAll();
			base.OnDispose();
		}
	}
}
