/*
 * Feeds the icon watermark detector with positions taken from SkuMania spin messages. Each
 * SkuManiaSpin message received in the Regular slot state is turned into a positions DTO and
 * published at once, and a flag is set. Entering BeginMakeRequest clears the flag. On leaving
 * MakeRequest, if no such message arrived in between, an empty positions list is published so that
 * the previous positions are cleared. All hooks are made only when SkuMania is enabled, and
 * disabling it removes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using EventBus.Serializable;
using Monosyne.Ext;
using Monosyne.Fsm;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Files.Code.MachinesSkuMania;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using XLog;

namespace BRITEVEX.Machines.Slots.Components.SkuMania.IconWatermarks
{
	public class SkuManiaStorageQueueComponent : SlotComponentBase
	{
		private readonly IEventBusService _eventBusService;

		private readonly ISkuManiaActivation _skuManiaActivation;

		/// <summary>
		/// True once a Regular-state spin message has arrived since the current request began.
		/// </summary>
		private bool _watermarksUpdated;

		private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

		private static readonly Logger Log = LogManager.Default.GetLogger("SkuManiaStorageQueueComponent");

		public SkuManiaStorageQueueComponent(IEventBusService eventBusService, ISkuManiaActivation skuManiaActivation)
		{
			_eventBusService = eventBusService;
			_skuManiaActivation = skuManiaActivation;
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			if (_skuManiaActivation.IsEnabled)
			{
				_subscriptions.Add(_eventBusService.SubscribeDeserializableData<SkuManiaWatermarkSpinDto>("BRITEVEX.SkuMania", "SkuManiaSpin", OnSpinMessageReceived));
				_skuManiaActivation.Disabled += DisableSkuMania;
			}
		}

		private void DisableSkuMania()
		{
			Unsubscribe();
			_subscriptions.DisposeAll();
			_subscriptions.Clear();
		}

		protected override void OnDispose()
		{
			// Unhooks Disabled in every case; removing a handler that was never added has no
			// effect on a C# event.
			_skuManiaActivation.Disabled -= DisableSkuMania;
			_subscriptions.DisposeAll();
			_subscriptions.Clear();
			base.OnDispose();
		}

		protected override void OnStart()
		{
			base.OnStart();
			if (_skuManiaActivation.IsEnabled)
			{
				StateMachine.BeginMakeRequest.Entering += OnMakeRequestEntering;
				StateMachine.MakeRequest.Exited += OnMakeRequestExited;
			}
		}

		protected override void OnStop()
		{
			if (_skuManiaActivation.IsEnabled)
			{
				Unsubscribe();
			}
			base.OnStop();
		}

		private void Unsubscribe()
		{
			StateMachine.BeginMakeRequest.Entering -= OnMakeRequestEntering;
			StateMachine.MakeRequest.Exited -= OnMakeRequestExited;
		}

		private void OnSpinMessageReceived(SkuManiaWatermarkSpinDto spinInfoDto)
		{
			// Messages in any other slot state are ignored and leave the flag false, so
			// OnMakeRequestExited then publishes an empty list.
			if (GameEnvironment.SlotState.State == SlotState.Regular)
			{
				_watermarksUpdated = true;
				UpdateWatermarkPositions(GetIconWatermarksPositions(spinInfoDto));
				Log.Info("SkuMania spin info updated");
			}
		}

		private void OnMakeRequestEntering()
		{
			_watermarksUpdated = false;
		}

		private void OnMakeRequestExited()
		{
			// Without a message during this request, an empty array replaces the previous spin's
			// positions.
			if (!_watermarksUpdated)
			{
				UpdateWatermarkPositions(new IconWatermarksPositionsDto
				{
					IconWatermarksPositions = new IconWatermarksPositionsInfo[0]
				});
			}
		}

		private void UpdateWatermarkPositions(IconWatermarksPositionsDto positionsDto)
		{
			_eventBusService.SerializeAndPublish("BRITEVEX.IconWatermarks", "UpdateIconWatermarksDetectorIconPositions", positionsDto);
		}

		private IconWatermarksPositionsDto GetIconWatermarksPositions(SkuManiaWatermarkSpinDto spinInfoDto)
		{
			return new IconWatermarksPositionsDto
			{
				IconWatermarksPositions = (from p in spinInfoDto.Positions ?? Core.Utils.Array<int>.Empty
					select new IconWatermarksPositionsInfo
					{
						Position = p
					}).ToArray()
			};
		}
	}
}
