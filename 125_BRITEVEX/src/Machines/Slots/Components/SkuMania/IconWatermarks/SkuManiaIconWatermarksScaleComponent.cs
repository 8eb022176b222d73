/*
 * Plays the SkuMania scale animation on icon watermarks. When the base class asks for an
 * animation, it picks the default or reward bounce settings from the latest SkuMania spin message,
 * may lock the bottom panel, and returns one series action. That series shows animated copies at
 * each watermark location and hides the static watermarks. It may fade in a dimming node, bounces
 * every copy up to the configured scale and back, resets the game field, shows the watermarks
 * again, removes the fade and publishes a finished message carrying the spin message. The panel is
 * unlocked when the base class reports that the animation channel stopped, and entering
 * BeginMakeRequest interrupts a running animation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using EventBus.Serializable;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Scene;
using Monosyne.Fsm;
using Monosyne.Utils;
using Monosyne.Utils.Tweeners;
using SF.Common.UI.Controls.V3.Factory;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.SkuMania.IconWatermarks.Dto;
using BRITEVEX.Machines.Slots.Files.Code.MachinesSkuMania;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Animations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors.Facade;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation.Facade;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;

namespace BRITEVEX.Machines.Slots.Components.SkuMania.IconWatermarks
{
	public class SkuManiaIconWatermarksScaleComponent : IconWatermarksAnimationComponentBase<SkuManiaAnimationConfiguration>
	{
		private const int FadeAnimationDuration = 200;

		private const float FadeValue = 0.6f;

		private const string SkuManiaBottomPanelLock = "SkuManiaBottomPanelLock";

		private readonly ISkuManiaActivation _skuManiaActivation;

		private readonly IEventBusService _eventBusService;

		private readonly IFadeNodeFactory _fadeFactory;

		/// <summary>
		/// Dimming node created at initialize with fade 0; it is attached to FeatureTopMost only
		/// while a highlight plays and is disposed on dispose.
		/// </summary>
		private FadeNode _fadeNode;

		/// <summary>
		/// Latest SkuManiaSpin message; GetAnimation reads its WithReward, so a spin message must
		/// have arrived before the first enabled animation is built.
		/// </summary>
		private SkuManiaWatermarkSpinDto _currentMessage;

		private readonly MachinesEventAggregator _machinesEventAggregator;

		/// <summary>
		/// Chooses how the panel is locked: lock-manager events on the event bus, or the
		/// aggregator's disable and enable events.
		/// </summary>
		private readonly bool _useLockControlManager;

		/// <summary>
		/// Copied from the chosen config in GetAnimation so that DoOnAnimationChannelStopped
		/// unlocks only when the panel was locked.
		/// </summary>
		private bool _lockBottomPanel;

		/// <summary>
		/// Key of the last animation built; SkipAnimation interrupts by this key.
		/// </summary>
		private string _watermarkKey;

		private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

		public override string Type => "Scale";

		public SkuManiaIconWatermarksScaleComponent(ISkuManiaActivation skuManiaActivation, AnimationPlayerComponent animationPlayerComponent, IEventBusService eventBusService, IIconWatermarksDetectorsFacade iconWatermarksDetectorsFacade, IIconWatermarksAnimationResourceProvidersFacade iconWatermarksResourceProviderFacade, IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage, IIconWatermarksReelEngineProxy iconWatermarksReelEngineProxy, IFadeNodeFactory fadeFactory, MachinesEventAggregator machinesEventAggregator, DefaultBottomPanelComponent bottomPanelComponent = null)
			: base(animationPlayerComponent, eventBusService, iconWatermarksDetectorsFacade, iconWatermarksResourceProviderFacade, iconWatermarksConfigurationStorage, iconWatermarksReelEngineProxy)
		{
			_skuManiaActivation = skuManiaActivation;
			_eventBusService = eventBusService;
			_fadeFactory = fadeFactory;
			_machinesEventAggregator = machinesEventAggregator;
			// True only for a FaceliftBottomPanelComponent with UseLockControlManager set; any
			// other panel type, or no panel, means the aggregator events are used.
			_useLockControlManager = bottomPanelComponent != null && bottomPanelComponent is FaceliftBottomPanelComponent && ((FaceliftBottomPanelComponent)bottomPanelComponent).UseLockControlManager;
		}

		protected override void OnStart()
		{
			base.OnStart();
			// Hooks are added only if SkuMania is enabled at start; OnStop repeats the same check
			// before removing them.
			if (_skuManiaActivation.IsEnabled)
			{
				StateMachine.BeginMakeRequest.Entering += SkipAnimation;
				_skuManiaActivation.Disabled += DisableSkuMania;
			}
		}

		private void DisableSkuMania()
		{
			// Removes the state-machine and activation hooks and disposes the spin-message
			// subscription, so _currentMessage stops updating; clearing the list keeps OnDispose
			// from disposing the subscriptions a second time.
			Unsubscribe();
			_subscriptions.DisposeAll();
			_subscriptions.Clear();
		}

		protected override void OnStop()
		{
			base.OnStop();
			if (_skuManiaActivation.IsEnabled)
			{
				Unsubscribe();
			}
		}

		private void Unsubscribe()
		{
			StateMachine.BeginMakeRequest.Entering -= SkipAnimation;
			_skuManiaActivation.Disabled -= DisableSkuMania;
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			// Subscribed whatever the activation state, unlike the state-machine hooks added in
			// OnStart.
			_subscriptions.Add(_eventBusService.SubscribeDeserializableData<SkuManiaWatermarkSpinDto>("BRITEVEX.SkuMania", "SkuManiaSpin", UpdateSpinMessage));
			_fadeNode = _fadeFactory.Create(0f);
		}

		protected override void OnDispose()
		{
			_subscriptions.DisposeAll();
			_fadeNode.Dispose();
			base.OnDispose();
		}

		protected override AbstractIntervalAction GetAnimation(string watermarkKey, SkuManiaAnimationConfiguration configuration, IReadOnlyList<ReelLinePositionIconInfo> viewReelsWatermarkIconLocation, GameFieldPresenter gameFieldPresenter)
		{
			// When SkuMania is off, this returns a no-op action and the panel is not locked.
			if (!_skuManiaActivation.IsEnabled)
			{
				return new EmptyIntervalAction();
			}
			_watermarkKey = watermarkKey;
			// WithReward true selects RewardScaleConfig, otherwise DefaultScaleConfig.
			SkuManiaWatermarksAnimationConfiguration sku = ((!_currentMessage.WithReward) ? configuration.DefaultScaleConfig : configuration.RewardScaleConfig);
			_lockBottomPanel = sku.LockBottomPanel;
			// The lock happens while the action is being built, before it plays; the matching
			// unlock comes from DoOnAnimationChannelStopped.
			LockBottomPanel();
			// Step order: animated copies are shown before the static watermarks are hidden,
			// FullReset runs after every bounce has finished and before the watermarks reappear,
			// the fade is removed only when Highlight added it, and the finished notification is
			// last.
			return new SeriesAction(AddAnimatedWatermarks(viewReelsWatermarkIconLocation, gameFieldPresenter), HideViewReelsWatermarks(watermarkKey), HighlightAnimation(sku, gameFieldPresenter), BuildScaleAnimationForReelEngine(viewReelsWatermarkIconLocation, gameFieldPresenter, sku), gameFieldPresenter.FullReset(), ShowViewReelsWatermarks(watermarkKey), sku.Highlight ? RemoveFadeAnimation() : new EmptyIntervalAction(), FinishAnimationNotification());
		}

		private void SkipAnimation()
		{
			// Runs on entering BeginMakeRequest, so a new request cuts short an animation still
			// playing from the previous spin.
			InterruptIfItsRunning(_watermarkKey);
		}

		private void LockBottomPanel()
		{
			if (_lockBottomPanel)
			{
				if (_useLockControlManager)
				{
					_eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelLockByManager", "SkuManiaBottomPanelLock");
				}
				else
				{
					_machinesEventAggregator.DisableBottomPanel.Raise();
				}
			}
		}

		protected override void DoOnAnimationChannelStopped(string channelId)
		{
			// Mirrors LockBottomPanel with the same lock id; any channel stop unlocks, because
			// channelId is not checked.
			if (_lockBottomPanel)
			{
				if (_useLockControlManager)
				{
					_eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelUnlockByManager", "SkuManiaBottomPanelLock");
				}
				else
				{
					_machinesEventAggregator.EnableBottomPanel.Raise();
				}
			}
		}

		private FuncIntervalAction ShowViewReelsWatermarks(string watermarkKey)
		{
			// The publish is deferred until the series reaches this step, not done when the action
			// is built.
			return new FuncIntervalAction(delegate
			{
				_eventBusService.Publish("BRITEVEX.IconWatermarks", "ShowIconWatermarks", watermarkKey);
			});
		}

		private FuncIntervalAction HideViewReelsWatermarks(string watermarkKey)
		{
			return new FuncIntervalAction(delegate
			{
				_eventBusService.Publish("BRITEVEX.IconWatermarks", "HideIconWatermarks", watermarkKey);
			});
		}

		private FuncIntervalAction FinishAnimationNotification()
		{
			return new FuncIntervalAction(delegate
			{
				// Reads _currentMessage when this step runs, not when the series was built.
				_eventBusService.SerializeAndPublish("BRITEVEX.Machines.SkuMania", "SkuManiaWatermarksAnimationFinished", _currentMessage);
			});
		}

		private void UpdateSpinMessage(SkuManiaWatermarkSpinDto infoDto)
		{
			_currentMessage = infoDto;
		}

		private AbstractIntervalAction RemoveFadeAnimation()
		{
			// Fades from 0.6 back to 0, then detaches the node from its holder.
			return new SeriesAction(FadeInterpolateAnimation(0.6f, 0f), new RemoveChildFromHolderAction(_fadeNode));
		}

		private AbstractIntervalAction HighlightAnimation(SkuManiaWatermarksAnimationConfiguration config, GameFieldPresenter gameFieldPresenter)
		{
			// Attaches the dimming node, sets the game field's draw order to one past the node's,
			// then fades from 0 to 0.6.
			if (config.Highlight)
			{
				return new SeriesAction(new AddChildToHolderAction(Scenes.FeatureTopMost, _fadeNode), gameFieldPresenter.SetDrawOrder(_fadeNode.DrawOrder + 1), FadeInterpolateAnimation(0f, 0.6f));
			}
			return new EmptyIntervalAction();
		}

		private AbstractIntervalAction FadeInterpolateAnimation(float start, float end)
		{
			if (_fadeNode != null)
			{
				// Interpolates linearly from start to end over 200 with quadratic ease-in-out
				// timing and writes each value to the node's Fade.
				return new InterpolateIntervalAction<float>().WithParameters(200f, start, end, MathHelper.LinearInterpolation).WithAction(delegate(float v)
				{
					_fadeNode.Fade = v;
				}).WithTimeFunction(Quad.EaseInOnUnitIntervalDelegate);
			}
			// Without a created node, the fade step becomes a no-op.
			return new EmptyIntervalAction();
		}

		private AbstractIntervalAction AddAnimatedWatermarks(IReadOnlyList<ReelLinePositionIconInfo> viewReelsWatermarkIconLocation, GameFieldPresenter gameFieldPresenter)
		{
			// One Show action per location, all run in parallel.
			return ParallelActionBuilder.CreateActionBuilder().AddActions(viewReelsWatermarkIconLocation.Select((ReelLinePositionIconInfo location) => gameFieldPresenter.Show(string.Empty, location)).ToArray()).Build();
		}

		private AbstractIntervalAction BuildScaleAnimationForReelEngine(IEnumerable<ReelLinePositionIconInfo> locations, GameFieldPresenter gameFieldPresenter, SkuManiaWatermarksAnimationConfiguration configuration)
		{
			// Every location bounces at the same time, because the per-location series are
			// combined in one parallel action.
			return ParallelActionBuilder.CreateActionBuilder().AddActions(locations.Select((ReelLinePositionIconInfo location) => GetWatermarkScaleAnimation(location, gameFieldPresenter, configuration)).ToArray()).Build();
		}

		private AbstractIntervalAction GetWatermarkScaleAnimation(ReelLinePositionIconInfo location, GameFieldPresenter gameFieldPresenter, SkuManiaWatermarksAnimationConfiguration configuration)
		{
			// The integer percentage is cast to float before dividing, so 150 gives 1.5 rather
			// than 1; with 120, each icon scales to 1.2 over BounceInDuration and then back to 1
			// over BounceOutDuration.
			float bounceScale = (float)configuration.BounceScalePercentage / 100f;
			return new SeriesAction(gameFieldPresenter.ScaleToTargetValue(string.Empty, location, new Monosyne.Vector2D(bounceScale, bounceScale), configuration.BounceInDuration), gameFieldPresenter.ScaleToTargetValue(string.Empty, location, new Monosyne.Vector2D(1f, 1f), configuration.BounceOutDuration));
		}
	}
}
