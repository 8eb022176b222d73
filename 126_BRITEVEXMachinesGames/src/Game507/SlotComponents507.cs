/*
 * Builds game 507's component set on top of the multi-engine slot base with a feature manager.
 * Register keeps the base registrations, then appends new component types, swaps base types for
 * game-specific ones and adds alias types they can be resolved by. Configure likewise applies the
 * base settings first, then adjusts single components through callbacks. Most of those callbacks
 * target types that Register adds or swaps in. Some settings are tied together by value: one
 * progressive feature id string appears in three configurations, and the indices 0 to 2 recur in
 * the icon comparers and in the anticipation geometry.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Analytics.FamilyAnalytics;
using BRITEVEX.Machines.AnimationComponents.Common.Logic.DelayedSetValue;
using BRITEVEX.Machines.AnimationComponents.Common.Logic.ExtendedAnimation;
using BRITEVEX.Machines.AnimationComponents.Common.Logic.IdleAnimation;
using BRITEVEX.Machines.Constants;
using BRITEVEX.Machines.CurrencyFormatter;
using BRITEVEX.Machines.Games.Game444.CustomHandlers;
using BRITEVEX.Machines.Games.Game444.Slot;
using BRITEVEX.Machines.Games.Game444.Slot.AdditionalSpin;
using BRITEVEX.Machines.Games.Game444.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game444.Slot.FreeSpinsIndicator;
using BRITEVEX.Machines.Games.Game444.Slot.MultiEngine;
using BRITEVEX.Machines.Games.Game444.Slot.Respin;
using BRITEVEX.Machines.Games.Game444.Slot.Sounds;
using BRITEVEX.Machines.Games.Game444.Slot.StickyWilds;
using BRITEVEX.Machines.Games.Game444.Slot.Transition;
using BRITEVEX.Machines.Games.Game444.Slot.WinLine;
using BRITEVEX.Machines.Games.Game445.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game507.FlyIcon;
using BRITEVEX.Machines.Games.Game507.ProgressiveMeter;
using BRITEVEX.Machines.MachineSignals.ButtonsStateProvider;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Buttons.AutospinsPanel;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Buttons.GameMenu;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.FreeSpinsLabel;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.TotalBetBlock;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.WinningBlock;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Wrappers;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.BottomPanelTitleSetter;
using BRITEVEX.Machines.Slots.Components.ButtonsBlockComponents;
using BRITEVEX.Machines.Slots.Components.ClickProtectionComponent;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.ObsoleteModels.Controllers;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PayTableWrappers;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.ProgressMap;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
using BRITEVEX.Machines.Slots.Components.Sounds.EmptyWinSound;
using BRITEVEX.Machines.Slots.Components.Sounds.WelcomeWinSound;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.AnimationComponents.EmptyWin;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldIconsComponents;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager.Components;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.PayTableRenderer;
using BRITEVEX.Machines.Slots.Games.Common.PaytableUIWrapper.ComponentBridgeWrappers.PaytableComponentBridge;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.Progressives;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.RetriggerEventsSystem;
using BRITEVEX.Machines.Slots.Games.Common.RetriggerEventsSystem.Propagation;
using BRITEVEX.Machines.Slots.Games.Common.TotalBetController;
using BRITEVEX.Machines.Slots.Games.Common.TotalBetCreation;
using BRITEVEX.Machines.Slots.Games.Common.TotalBetModel;
using BRITEVEX.Machines.Slots.Games.Common.TotalBetModel.Providers;
using BRITEVEX.Machines.Slots.Games.Common.TotalBetModel.Subscriber;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.AnimationBuilder.Contracts;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FlyIcon;
using BRITEVEX.Machines.Slots.Games.Common.Features.MapProgressive;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Components.FakeReels.Settings;
using BRITEVEX.Machines.Utils;

using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BackgroundSoundComponent = BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.BackgroundSoundComponent; // the machine configures it with a resource path and sound configuration


namespace BRITEVEX.Machines.Games.Game507
{
	using Monosyne;
	using global::ReelsEngine.BaseGame.StateMachine;

	/// <summary>
	/// Adds no members beyond the constructor and two overrides, so everything it contributes comes
	/// from which component types are listed and how they are set up.
	/// </summary>
	class SlotComponents507 : MultiDefaultSlotWithFeatureManagerComponents
	{
		/// <summary>
		/// Both arguments go straight to the base; if slotContext is left out, null is passed on.
		/// </summary>
		public SlotComponents507(ComponentFactory controllerContext, SlotContext slotContext = null)
			: base(controllerContext, slotContext) { }
		/// <summary>
		/// Only changes settings and adds no components, so each Configure&lt;T&gt; call here
		/// assumes T comes from the base list or from the Register override below.
		/// </summary>
		protected override void Configure()
		{
			// Called before the game-specific calls, so the settings below are applied after the
			// base ones.
			base.Configure();
			this.Configure<MultiEngineFreespinsBackgroundComponentV3>(c => { c.SetStates(CommonConstants.FreespinsElementsStateNames); });
			this.Configure<ProgressMapComponent>(c => { c.WithOpenMapOnInit(false); });
			this.Configure<MultiEngineIconModelComponent>(c =>
			{
				// Wraps a DefaultIconModelFactory built with 33 in a mapped factory, passing null
				// as the second argument. The pair list maps keys 3 to 7 onto 4 and keys 8 to 13
				// onto 8, so eleven keys collapse onto two values.
				c.SetIconModelFactory(new MappedIconModelFactory(new DefaultIconModelFactory(33), null, new[]
				{
					new KeyValuePair<int, int>(3, 4),
					new KeyValuePair<int, int>(4, 4),
					new KeyValuePair<int, int>(5, 4),
					new KeyValuePair<int, int>(6, 4),
					new KeyValuePair<int, int>(7, 4),
					new KeyValuePair<int, int>(8, 8),
					new KeyValuePair<int, int>(9, 8),
					new KeyValuePair<int, int>(10, 8),
					new KeyValuePair<int, int>(11, 8),
					new KeyValuePair<int, int>(12, 8),
					new KeyValuePair<int, int>(13, 8)
				}));
			});
			this.Configure<MultiEngineIconRenderObjectComponent>(c =>
			{
				// The same comparer infos are applied to indices 0, 1 and 2, but each index gets
				// its own new factory instance rather than one shared object.
				c.SetIconComparerFactory(0, new GroupIconComparerFactory(MyDearPuppyConstants.IconComparerInfos));
				c.SetIconComparerFactory(1, new GroupIconComparerFactory(MyDearPuppyConstants.IconComparerInfos));
				c.SetIconComparerFactory(2, new GroupIconComparerFactory(MyDearPuppyConstants.IconComparerInfos));

			});
			this.Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
			{
				// Mirrors the static icon renderer above, so static and animated icons use the
				// same comparer infos for all three indices.
				c.SetIconComparerFactory(0, new GroupIconComparerFactory(MyDearPuppyConstants.IconComparerInfos));
				c.SetIconComparerFactory(1, new GroupIconComparerFactory(MyDearPuppyConstants.IconComparerInfos));
				c.SetIconComparerFactory(2, new GroupIconComparerFactory(MyDearPuppyConstants.IconComparerInfos));
			});
			this.Configure<DefaultMultiEngineReelEngineComponent>(c =>
			{
				c.SetActivityDetector(new MyDearPuppyActiveDetector());
			});
			this.Configure<MultiEngineReelsAnimationBuilderComponent>(c =>
			{
				c.SetStopOrderGameFieldsConfiguration(MyDearPuppyConstants.StopOrderGameFields);
			});

			this.Configure<LucyCasinoProgressiveBarFeatureComponent>(c =>
			{
				// The same id literal appears in the fly icon config and in the segmentation
				// feature list; change all three together so these components keep naming one
				// feature.
				c.SegmentationTotalBetEventId = "PROGRESSIVE_FEATURE_507";
			});

			this.Configure<LucyCasinoFlyIconFeatureComponent>(c =>
			{
				// Arguments in order: popup scene path, pin icon name, the collecting items map,
				// the shared progressive feature id, 15, an item name pattern with two
				// placeholders, and 600.
				c.SetConfigDto(new FlyIconFeatureConfigDto("slot/popups/FlyIcon/scene.object", "pin_icon", LucyCasinoConstants.CollectingItemsMap, "PROGRESSIVE_FEATURE_507", 15, "item_{0}_{1}", 600));
			});
			this.Configure<SegmentationTotalBetComponent>(c =>
			{
				// Only the progressive feature id is listed, the same literal used by the
				// progressive bar and fly icon configs.
				c.SetFeaturesIds(new[] { "PROGRESSIVE_FEATURE_507" });
				c.ShouldSendEventImmediately = false;
			});
			this.Configure<RetriggerEventComponent>(c =>
			{
				// The builder is keyed by the event name ProgressReseted and carries its own
				// feature name, which is a different string from the progressive feature id used
				// above.
				c.AddBuilder("ProgressReseted", new SegmentationTotalBetEventsBuilder("ProgressiveBarFeature"));
			});


			this.Configure<StartFreeSpinsPopupComponent>(c => { c.SetStartPopupBuilder(new StartFreeSpinPopupBuilder("slot/popups/freespins/start.object")); });
			this.Configure<EndFreespinsPopupComponent>(c =>
			{
				// Win and lose ends use the same popup scene path, so one asset serves both
				// outcomes.
				c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
				c.SetLoseEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
				// Assigned as a method group, so the calculation is not run here but whenever the
				// component invokes the delegate.
				c.WinAmountCalculator = FreeSpinWinAmountCalculator.CalculateWithInitialAmountAndFloor;
			});
			// Targets the facelift panel that Register puts in place of the default bottom panel.
			this.Configure<FaceliftBottomPanelComponent>(c => c.PresenterFactory = new MyDearPuppyBottomPanelPresenterFactory());
			// The per-reel amounts list has five entries, one for each of field 0's five reels.
			// Its values 1+1+1+0+0 add up to the 3 icons required by IconsNumForWin, so a full set
			// of scatters can only come from one icon on each of reels 0 to 2. The geometry lists
			// three fields with 5, 1 and 4 reels, indexed 0 to 2.
			var anticipatorFeature = new AnticipationFeatureSet(new[]
				{
					new AnticipationBaseTypeConfig
					{
						TargetIconIds = new List<int>(MyDearPuppyConstants.ScatterIconIds),
						PossibleIconsAmountPerReels = new List<int> { 1, 1, 1, 0, 0 },
						Priority = 0,
						GameFieldId = 0,
						AnticipatorId = 0,
						IconsNumForWin = 3,
						IconsMinNumForAnticipation = 1
					}
				},
				new List<GameFieldGeometryModel>
				{
					new GameFieldGeometryModel { GameFieldIndex = 0, ReelsAmount = 5 },
					new GameFieldGeometryModel { GameFieldIndex = 1, ReelsAmount = 1 },
					new GameFieldGeometryModel { GameFieldIndex = 2, ReelsAmount = 4 }
				});
			// Two presenters are attached. The twink name pattern uses only placeholders 2 and 3.
			// The stopped-order sound presenter gets an array holding a single zero element.
			anticipatorFeature.SetAnticipatorPresenters(new IAnticipatorPresenter[]
				{
					new TwinkOnBounceAnticipatorReelPresenter("twink_reel_{2}_iconid_{3}", null, false),
					new StoppedOrderReelSoundOnBounceAnticipatorPresenter(new int[1], true)
				});
			this.Configure<MultiEngineFeatureBuilderComponent>(c =>
			{
				// The anticipation set is the object built above, so its presenters go along with
				// it. The other sets are created inline: respin, win lines (shared mapping, 3, and
				// a final true, with the remaining slots null), sticky wild multiplier, sticky
				// wild, additional spin, and transition.
				c.WithFeatureSets(new FeatureSetBaseCore[] { anticipatorFeature, new MyDearPuppyRespinFeatureSet(), new MyDearPuppyReelWinLinesFeatureSet(MyDearPuppyConstants.WinLinesMapping, null, null, 3, null, null, true), new MyDearPuppyStickyWildMultiplierFeatureSet(), new MyDearPuppyStickyWildFeatureSet(), new MyDearPuppyAdditionalSpinFeatureSet(), new MyDearPuppyTransitionFeatureSet() });
				// Analysis is also tied to the RebuildAllFeatures event name.
				c.WithAnalyzeOnEvents("RebuildAllFeatures");
			});
			// The free spins indicator is given one additional spin.
			this.Configure<MyDearPuppyFreeSpinsIndicatorComponent>(c => { c.SetAdditionalSpins(1); });
			this.Configure<MultiEngineGameStateMachineWithFeatureManagerComponent>(c =>
			{
				c.IconReplacer = new FromIconReplacementFeatureReplacer();
				// Supplies a factory callback instead of a ready object. A new
				// ExtendedRespinGameStateMachine typed on SpinResponseEx is built from the game,
				// pulse, requester and availability provider the component passes in when it calls
				// the callback.
				c.SetStateMachineFunc((game, pulse, requester, availabilityProvider) => new ExtendedRespinGameStateMachine<SpinResponseEx>(game, pulse, requester, availabilityProvider));
			});
			this.Configure<BackgroundSoundComponent>(c =>
			{
				// Both the sound configuration and the scene path go to the background sound type
				// that Register appends.
				c.SetConfiguration(MyDearPuppyConstants.GetCustomSoundConfig());
				c.SetResourcePath("slot/sounds/background/scene.object");
			});
			this.Configure<MultiEngineXInRowPopupComponent>(c =>
			{
				// Turns off showing this popup during free spins; Register inserts this component
				// in place of the N-in-a-row popup.
				c.ShowDuringFreeSpins = false;
			});
			this.Configure<MultiEngineFakeReelsIconEnumeratorComponent>(c =>
			{
				// Gives the fake-reel configs to the enumerator that Register swaps in for the
				// default icon enumerator.
				c.Configs = MyDearPuppyConstants.FakeReelsConfig;
			});

		}
		/// <summary>
		/// Builds the component type list: base registrations, then additions, swaps and aliases.
		/// Only the reel config and bet range replacements pass true as the last Replace argument;
		/// every other Replace call passes false.
		/// </summary>
		protected override void Register()
		{
			// Runs first, so the base types named by the Replace and InsertInsteadOf calls below
			// are already listed when they are swapped.
			base.Register();
			this.Append(typeof(ReelEngineBridgeComponent));
			// One bridge component is registered under both the position-on-reels provider and
			// reel engine interfaces.
			this.SetAliases(typeof(ReelEngineBridgeComponent), typeof(IPositionOnReelsProvider), typeof(IReelEngine));
			this.Replace(typeof(MultiEngineIconEnumeratorComponent), typeof(MultiEngineFakeReelsIconEnumeratorComponent), false);
			// The fake-reel enumerator is also listed under the multi-engine icon enumerator
			// interface, so it is reachable through that interface as well as by its own type.
			this.SetAliases(typeof(MultiEngineFakeReelsIconEnumeratorComponent), typeof(IMultiEngineIconEnumerator));
			// The replacement reel config type is named by its full Game444 namespace path.
			this.Replace(typeof(MultiEngineReelConfigComponent), typeof(Games.Game444.Slot.MultiEngine.MyDearPuppyMultiEngineConfigComponent), true);
			this.Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponent), false);
			// The facelift panel is also exposed as the reel state provider.
			this.SetAliases(typeof(FaceliftBottomPanelComponent), typeof(IReelStateProvider));
			this.Append(typeof(MultiEngineBottomLineComponent));

			this.Append(typeof(WelcomeSoundComponent));
			this.Replace(typeof(PostponedEmotionSoundsComponent), typeof(MyDearPuppyEmotionSoundsComponent), false);
			this.Append(typeof(BackgroundSoundComponent));
			this.Replace(typeof(DefaultPayTableComponent), typeof(DynamicPayTableComponent), false);
			// Goes in through InsertInsteadOf rather than Replace, as does the X-in-a-row popup
			// further down; Configure sets the start popup path.
			this.InsertInsteadOf(typeof(DefaultStartFreespinPopupComponent), typeof(StartFreeSpinsPopupComponent));
			this.Replace(typeof(EndFreespinPopupComponent), typeof(EndFreespinsPopupComponent), false);
			this.Replace(typeof(FreeSpinsIndicatorComponent), typeof(MyDearPuppyFreeSpinsIndicatorComponent), false);
			this.Append(typeof(MyDearPuppyRespinAnimationComponent));
			// Four data-driven animation components are swapped for game-specific ones in turn;
			// the respin animation above is appended separately.
			this.Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(MyDearPuppyRegularSpinAnimationComponent), false);
			this.Replace(typeof(DataDrivenScatterAnimationComponent), typeof(MyDearPuppyScatterAnimationComponent), false);
			this.Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(MyDearPuppyFreeSpinsAnimationComponent), false);
			this.Replace(typeof(DataDrivenSpinAnimationComponent), typeof(MyDearPuppySpinAnimationComponent), false);
			// Registered under IFeatureBet rather than under its own type.
			this.AppendAs(typeof(ConstantsFeatureBetComponent), typeof(IFeatureBet));
			this.Append(typeof(AnticipationComponent));
			this.Append(typeof(ProgressMapComponent));
			this.Append(typeof(MultiEngineIconVisibilityHandlerComponent));
			this.InsertInsteadOf(typeof(MultiEngineNInRowPopupComponent), typeof(MultiEngineXInRowPopupComponent));
			this.SetAliases(typeof(MultiEngineXInRowPopupComponent), typeof(XInRowPopupComponent));
			// Three components are added as IFeature: the progressive bar, the fly icon and,
			// further down, the open-progress-map feature.
			this.AppendAs(typeof(LucyCasinoProgressiveBarFeatureComponent), typeof(IFeature));
			this.AppendAs(typeof(LucyCasinoFlyIconFeatureComponent), typeof(IFeature));
			// Registered under ITotalBetSegmentation; Configure gives it the progressive feature
			// id.
			this.AppendAs(typeof(SegmentationTotalBetComponent), typeof(ITotalBetSegmentation));
			this.Replace(typeof(StubBetRangeComponent), typeof(BetRangeComponent), true);
			// This component holds the ProgressReseted builder set in Configure.
			this.Append(typeof(RetriggerEventComponent));
			// Added alongside ProgressMapComponent, which Configure sets not to open the map on
			// init.
			this.AppendAs(typeof(OpenProgressMapFeature), typeof(IFeature));
			// The V3 background is the type that Configure gives the free-spins element state
			// names.
			this.Replace(typeof(MultiEngineFreeSpinsBackgroundComponent), typeof(MultiEngineFreespinsBackgroundComponentV3), false);
		}
	}
}
