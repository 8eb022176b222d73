/*
 * Extends the shared fly icon component for Game507 with a flash on the collected icons and a way
 * to stop it. It tracks whether a spin is under way through two game state hooks, which are
 * attached in OnStart and removed in OnStop. When StartAnimIconEvent arrives and no spin is under
 * way, it builds an action container and plays the flash in the FlyIconFeature channel. When the
 * next spin request begins, a channel that is still started or paused is stopped using that same
 * container.
 */
namespace BRITEVEX.Machines.Games.Game507.FlyIcon
{
	using AnimationPlayer = BRITEVEX.AnimationPlayer.Contracts.IChannelControllable;
	using BRITEVEX.AnimationBuilder.Contracts;
	using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
	using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
	using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
	using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
	using BRITEVEX.Machines.Networking.Model;
	using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
	using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
	using BRITEVEX.Machines.Slots.Games.Common.Features.FlyIcon;
	using BRITEVEX.SlotEventDispatcher;
	using System.Collections.Generic;
	using global::EventBus;
	using Monosyne.Threading;
	using Core.Controllers.Infra.Events;
	using BRITEVEX.AnimationPlayer.Types;

	internal class LucyCasinoFlyIconFeatureComponent : FlyIconFeatureComponent
	{
		private readonly IEventBusPublisher _eventBusPublisher;
		private readonly IReelEngine _reelEngine;
		private readonly IPositionOnReelsProvider _positionOnReelsProvider;
		private readonly AnimationPlayer _animationPlayer;
		/// <summary>
		/// Set only in HandleEvent and reused by StopIconAnim, so the stop action uses the
		/// container built for the last flash.
		/// </summary>
		private IActionFactoryContainer _container;
		/// <summary>
		/// True from the start of a spin request until the Stop state is entered. While it is true,
		/// StartAnimIconEvent does not start the flash.
		/// </summary>
		private bool _isReelSpinning = false;

		public LucyCasinoFlyIconFeatureComponent(AnimationPlayerComponent animationPlayerComponent, IEventBusPublisher eventBusPublisher, IReelEngine reelEngine,
			IPositionOnReelsProvider positionOnReelsProvider, IThreadEnvironment gameThreadEnvironment) : base(animationPlayerComponent, eventBusPublisher,
				reelEngine, positionOnReelsProvider, gameThreadEnvironment)
		{
			_eventBusPublisher = eventBusPublisher;
			_reelEngine = reelEngine;
			_positionOnReelsProvider = positionOnReelsProvider;
			_animationPlayer = animationPlayerComponent.AnimationPlayer;
		}

		protected override void OnStart()
		{
			base.OnStart();

			GameEnvironment.GameStateMachine.BeginMakeRequest.ParamedEntering += StopIconAnim;
			GameEnvironment.GameStateMachine.Stop.Entered += StopOnEntered;
		}

		protected override void OnStop()
		{
			// The handlers are detached before base.OnStop, in reverse of OnStart, so neither one
			// stays attached once the component stops.
			GameEnvironment.GameStateMachine.BeginMakeRequest.ParamedEntering -= StopIconAnim;
			GameEnvironment.GameStateMachine.Stop.Entered -= StopOnEntered;

			base.OnStop();
		}

		protected override void UpdateFlyIconDataBuilder()
		{
			// The data builder is given the single value 3.
			DataBuilder = new FlyIconFeatureDataBuilder(new[]
			{
				3
			});
		}

		protected override IFlyIconFeatureActionBuilder CreateActionBuilder()
		{
			// HandleEvent and StopIconAnim cast ActionBuilder to
			// LucyCasinoFlyIconFeatureActionBuilder, so this method must keep returning that type.
			return new LucyCasinoFlyIconFeatureActionBuilder(ConfigDto.FlyIconPinCenterId, ConfigDto.FlyIconDuration);
		}

		#region Overrides of FlyIconFeatureComponent
		protected override bool HandleEvent(IEvent e)
		{
			if (SimpleEventWithId.IsSimpleEvent(e, "StartAnimIconEvent") && Dto.IsAvailable && !_isReelSpinning)
			{
				var resourceProviders = new List<IResourceProvider>
				{
					new ResourceProviderWithCache(
						new ResourceProvider("RootScene", GameEnvironment.RootScene)
					)
				};

				// The resource mapping comes from the key of the first group.
				_container = new SlotActionFactoryContainerProvider(
						_eventBusPublisher,
						GameEnvironment.SlotEventDispatcher,
						_positionOnReelsProvider,
						_reelEngine)
					.GetActionFactoryContainer(resourceProviders, GetResourceMapping(Dto.FlyIconInfoGroups[0].Key));

				// The flash goes into a named channel so that StopIconAnim can later check the
				// channel's status by name.
				_animationPlayer.AddInChannel("FlyIconFeature", ((LucyCasinoFlyIconFeatureActionBuilder)ActionBuilder).BuildAnimIconAction(Dto, _container));
				_animationPlayer.PlayChannel("FlyIconFeature");
			}


			// The base handler runs for every event, including the one handled above.
			return base.HandleEvent(e);
		}
		#endregion

		private void StopOnEntered()
		{
			_isReelSpinning = false;
		}
		private void StopIconAnim(SpinResponseEx current, SpinResponseEx previous)
		{
			_isReelSpinning = true;
			// Only a started or paused channel needs stopping, and the stop action plays in a
			// temporary channel.
			if (_animationPlayer.GetChannelState("FlyIconFeature").Status == ChannelStatus.Started || _animationPlayer.GetChannelState("FlyIconFeature").Status == ChannelStatus.Paused)
			{
				_animationPlayer.PlayInTemporaryChannel(((LucyCasinoFlyIconFeatureActionBuilder)ActionBuilder).BuildStopAnimIconAction(Dto, _container));
			}
		}

	}
}
