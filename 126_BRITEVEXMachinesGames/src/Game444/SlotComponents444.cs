/*
 * Assembles and tunes the component set for slot game 444 on top of a multi-engine slot base that
 * has a feature manager. Register runs first and edits the inherited component list: it appends
 * new components, swaps base ones for game-specific versions, and exposes some of them under extra
 * interface aliases so other components can resolve them. Configure then adjusts those registered
 * components through typed delegates, such as icon models, comparers, anticipation, feature sets,
 * popups, sounds and the respin state machine. Several string ids and resource paths recur across
 * these delegates and must stay the same everywhere they appear.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.AnimationBuilder.Contracts;
using BRITEVEX.Machines.Games.Game444.Slot;
using BRITEVEX.Machines.Games.Game444.Slot.AdditionalSpin;
using BRITEVEX.Machines.Games.Game444.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game444.Slot.FlyIcon;
using BRITEVEX.Machines.Games.Game444.Slot.FreeSpinsIndicator;
using BRITEVEX.Machines.Games.Game444.Slot.MultiEngine;
using BRITEVEX.Machines.Games.Game444.Slot.ProgressiveMeter;
using BRITEVEX.Machines.Games.Game444.Slot.Respin;
using BRITEVEX.Machines.Games.Game444.Slot.Sounds;
using BRITEVEX.Machines.Games.Game444.Slot.StickyWilds;
using BRITEVEX.Machines.Games.Game444.Slot.Transition;
using BRITEVEX.Machines.Games.Game444.Slot.WinLine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Merits;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.ProgressMap;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Provider;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FlyIcon;
using BRITEVEX.Machines.Slots.Games.Common.Features.MapProgressive;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldIconsComponents;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.RetriggerEventsSystem;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Utils;
using BackgroundSoundComponent = BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.BackgroundSoundComponent; // the machine configures it with a resource path and sound configuration
namespace BRITEVEX.Machines.Games.Game444
{
	
    /// <summary>
    /// Holds no state of its own; all of its behaviour lives in the two overrides, which fill and
    /// tune the component registry kept by the base class.
    /// </summary>
    internal class SlotComponents444 : MultiDefaultSlotWithFeatureManagerComponents
	{
		
		/// <summary>
		/// Passes both arguments unchanged to the base; a null slot context is accepted here and
		/// handed on as is.
		/// </summary>
		public SlotComponents444(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
		{
		}
		
		protected override void Register()
		{
			// Runs first so the base set is already registered when the Replace and
			// InsertInsteadOf calls below target the base components by type.
			base.Register();
			base.Append<ReelEngineBridgeComponent>();
			// Makes the bridge resolvable both as a reel-position provider and as the reel engine,
			// so consumers of either interface get this one instance.
			base.SetAliases<ReelEngineBridgeComponent>(new Type[]
			{
				typeof(IPositionOnReelsProvider),
				typeof(IReelEngine)
			});
			// The fake-reels enumerator takes over from the default icon enumerator and is then
			// aliased to the enumerator interface; its Configs are set at the end of Configure.
			base.Replace<MultiEngineIconEnumeratorComponent, MultiEngineFakeReelsIconEnumeratorComponent>(false);
			base.SetAliases<MultiEngineFakeReelsIconEnumeratorComponent>(new Type[]
			{
				typeof(IMultiEngineIconEnumerator)
			});
			base.Replace<MultiEngineReelConfigComponent, MyDearPuppyMultiEngineConfigComponent>(true);
			base.Replace<DefaultBottomPanelComponent, FaceliftBottomPanelComponent>(false);
			// The facelift bottom panel also serves as the reel state provider; its presenter
			// factory is set in Configure.
			base.SetAliases<FaceliftBottomPanelComponent>(new Type[]
			{
				typeof(IReelStateProvider)
			});
			base.Append<MultiEngineBottomLineComponent>();
			base.Append<WelcomeSoundComponent>();
			base.Replace<PostponedEmotionSoundsComponent, MyDearPuppyEmotionSoundsComponent>(false);
			base.Append<BackgroundSoundComponent>();
			base.Replace<DefaultPayTableComponent, DynamicPayTableComponent>(false);
			// Unlike Replace, this call takes no flag; the start popup component gets its popup
			// builder in Configure.
			base.InsertInsteadOf<DefaultStartFreespinPopupComponent, StartFreeSpinsPopupComponent>();
			base.Replace<EndFreespinPopupComponent, EndFreespinsPopupComponent>(false);
			base.Replace<FreeSpinsIndicatorComponent, MyDearPuppyFreeSpinsIndicatorComponent>(false);
			base.Append<MyDearPuppyRespinAnimationComponent>();
			base.Replace<DataDrivenRegularSpinAnimationComponent, MyDearPuppyRegularSpinAnimationComponent>(false);
			base.Replace<DataDrivenScatterAnimationComponent, MyDearPuppyScatterAnimationComponent>(false);
			base.Replace<DataDrivenFreeSpinsAnimationComponent, MyDearPuppyFreeSpinsAnimationComponent>(false);
			base.Replace<DataDrivenSpinAnimationComponent, MyDearPuppySpinAnimationComponent>(false);
			base.Replace<StubCompositeTotalBetComponent, CompositeTotalBetComponent>(true);
			// Registered under the feature-bet interface instead of its own type, as are the
			// IFeature and segmentation registrations further down.
			base.AppendAs<ConstantsFeatureBetComponent, IFeatureBet>();
			base.Append<AnticipationComponent>();
			base.Append<ProgressMapComponent>();
			base.Append<MultiEngineIconVisibilityHandlerComponent>();
			base.InsertInsteadOf<MultiEngineNInRowPopupComponent, MultiEngineXInRowPopupComponent>();
			// Keeps the new popup reachable by the base XInRowPopupComponent type, so lookups by
			// the old type still find it.
			base.SetAliases<MultiEngineXInRowPopupComponent>(new Type[]
			{
				typeof(XInRowPopupComponent)
			});
			// This progressive bar, the fly icon and the open-map feature are all added as
			// IFeature entries.
			base.AppendAs<MyDearPuppyProgressiveBarFeatureComponent, IFeature>();
			base.AppendAs<MyDearPuppyFlyIconFeatureComponent, IFeature>();
			base.AppendAs<SegmentationTotalBetComponent, ITotalBetSegmentation>();
			base.Replace<StubBetRangeComponent, BetRangeComponent>(true);
			base.Append<ExtendedRespinMeritsComponent>();
			base.Append<RetriggerEventComponent>();
			base.AppendAs<OpenProgressMapFeature, IFeature>();
			// Version 3 of the free spins background gets its state names in Configure.
			base.Replace<MultiEngineFreeSpinsBackgroundComponent, MultiEngineFreespinsBackgroundComponentV3>(false);
		}

		
		protected override void Configure()
		{
			// Runs the base configuration first, so the delegates below apply on top of it.
			base.Configure();
			base.Configure<MultiEngineFreespinsBackgroundComponentV3>(delegate(MultiEngineFreespinsBackgroundComponentV3 c)
			{
				c.SetStates(CommonConstants.FreespinsElementsStateNames);
			});
			// Turns off opening the progress map at init; OpenProgressMapFeature, registered
			// above, is the other map piece added here.
			base.Configure<ProgressMapComponent>(delegate(ProgressMapComponent c)
			{
				c.WithOpenMapOnInit(false);
			});
			base.Configure<MultiEngineIconModelComponent>(delegate(MultiEngineIconModelComponent c)
			{
				// Wraps a DefaultIconModelFactory built with 33 in a mapped factory with eleven
				// pairs: keys 3 to 7 each pair with 4, keys 8 to 13 each pair with 8.
				c.SetIconModelFactory(new MappedIconModelFactory(new DefaultIconModelFactory(33), null, new KeyValuePair<int, int>[]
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
			base.Configure<MultiEngineIconRenderObjectComponent>(delegate(MultiEngineIconRenderObjectComponent c)
			{
				// The same group comparer data is set for indices 0, 1 and 2, which are also the
				// three game field indices in the anticipation geometry below.
				c.SetIconComparerFactory(0, new GroupIconComparerFactory(MyDearPuppyConstants.IconComparerInfos));
				c.SetIconComparerFactory(1, new GroupIconComparerFactory(MyDearPuppyConstants.IconComparerInfos));
				c.SetIconComparerFactory(2, new GroupIconComparerFactory(MyDearPuppyConstants.IconComparerInfos));
			});
			base.Configure<MultiEngineAnimIconRenderObjectComponent>(delegate(MultiEngineAnimIconRenderObjectComponent c)
			{
				// Repeats the comparer setup for the animated icon render objects, so both
				// renderers use the same icon grouping for each index.
				c.SetIconComparerFactory(0, new GroupIconComparerFactory(MyDearPuppyConstants.IconComparerInfos));
				c.SetIconComparerFactory(1, new GroupIconComparerFactory(MyDearPuppyConstants.IconComparerInfos));
				c.SetIconComparerFactory(2, new GroupIconComparerFactory(MyDearPuppyConstants.IconComparerInfos));
			});
			base.Configure<DefaultMultiEngineReelEngineComponent>(delegate(DefaultMultiEngineReelEngineComponent c)
			{
				// Replaces the reel engine's activity detector with the game-specific one.
				c.SetActivityDetector(new MyDearPuppyActiveDetector());
			});
			base.Configure<MultiEngineReelsAnimationBuilderComponent>(delegate(MultiEngineReelsAnimationBuilderComponent c)
			{
				c.SetStopOrderGameFieldsConfiguration(MyDearPuppyConstants.StopOrderGameFields);
			});
			base.Configure<MyDearPuppyProgressiveBarFeatureComponent>(delegate(MyDearPuppyProgressiveBarFeatureComponent c)
			{
				// This event id also appears in the fly icon config and the segmentation feature
				// ids below, so all three must change together.
				c.SegmentationTotalBetEventId = "PROGRESSIVE_FEATURE_444";
			});
			base.Configure<MyDearPuppyFlyIconFeatureComponent>(delegate(MyDearPuppyFlyIconFeatureComponent c)
			{
				// Apart from the shared event id, the fly icon config carries a scene path, an
				// icon name, the collecting-items map, 15, an "item_{0}_{1}" format and 600.
				c.SetConfigDto(new FlyIconFeatureConfigDto("slot/popups/FlyIcon/scene.object", "pin_icon", MyDearPuppyConstants.CollectingItemsMap, "PROGRESSIVE_FEATURE_444", 15, "item_{0}_{1}", 600));
			});
			base.Configure<SegmentationTotalBetComponent>(delegate(SegmentationTotalBetComponent c)
			{
				c.SetFeaturesIds(new string[]
				{
					"PROGRESSIVE_FEATURE_444"
				});
				// With this set to false, the segmentation component is told not to send its event
				// at once.
				c.ShouldSendEventImmediately = false;
			});
			base.Configure<RetriggerEventComponent>(delegate(RetriggerEventComponent c)
			{
				// Under the key "ProgressReseted", one segmentation event builder for
				// "ProgressiveBarFeature" is registered.
				c.AddBuilder("ProgressReseted", new IRetriggerEventsBuilder[]
				{
					new SegmentationTotalBetEventsBuilder("ProgressiveBarFeature")
				});
			});
			base.Configure<StartFreeSpinsPopupComponent>(delegate(StartFreeSpinsPopupComponent c)
			{
				c.SetStartPopupBuilder(new StartFreeSpinPopupBuilder("slot/popups/freespins/start.object"));
			});
			base.Configure<EndFreespinsPopupComponent>(delegate(EndFreespinsPopupComponent c)
			{
				// The win and lose builders both load the same win popup scene.
				c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
				c.SetLoseEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
				// Sets the calculator for the win amount shown on the end popup.
				c.WinAmountCalculator = new Func<SpinResponseEx, double>(FreeSpinWinAmountCalculator.CalculateWithInitialAmountAndFloor);
			});
			base.Configure<FaceliftBottomPanelComponent>(delegate(FaceliftBottomPanelComponent c)
			{
				c.PresenterFactory = new MyDearPuppyBottomPanelPresenterFactory();
			});
			// Built outside the Configure delegates so the presenters can be attached first; the
			// feature builder closure below then captures this instance.
			AnticipationFeatureSet anticipatorFeature = new AnticipationFeatureSet(new AnticipationBaseTypeConfig[]
			{
				new AnticipationBaseTypeConfig
				{
					// Copied into a new list, so later changes to the list do not touch the shared
					// scatter id collection.
					TargetIconIds = new List<int>(MyDearPuppyConstants.ScatterIconIds),
					PossibleIconsAmountPerReels = new List<int>
					{
						1,
						1,
						1,
						0,
						0
					},
					Priority = 0,
					GameFieldId = 0,
					AnticipatorId = 0,
					IconsNumForWin = 3,
					IconsMinNumForAnticipation = 1
				}
			}, new List<GameFieldGeometryModel>
			{
				new GameFieldGeometryModel
				{
					// Geometry for three game fields with 5, 1 and 4 reels. The five per-reel
					// amounts above match field 0's five reels: the first three reels can hold one
					// scatter each and the last two none, so at most 1+1+1 = 3 can land, exactly
					// IconsNumForWin. Anticipation may start once one target icon is present.
					GameFieldIndex = 0,
					ReelsAmount = 5
				},
				new GameFieldGeometryModel
				{
					GameFieldIndex = 1,
					ReelsAmount = 1
				},
				new GameFieldGeometryModel
				{
					GameFieldIndex = 2,
					ReelsAmount = 4
				}
			});
			// Two presenters on the same set: a twink presenter whose name format fills
			// placeholders 2 and 3, and a reel sound presenter ordered by reel stops.
			anticipatorFeature.SetAnticipatorPresenters(new IAnticipatorPresenter[]
			{
				new TwinkOnBounceAnticipatorReelPresenter("twink_reel_{2}_iconid_{3}", null, false),
				new StoppedOrderReelSoundOnBounceAnticipatorPresenter(new int[1], true)
			});
			// Installs seven feature sets, in the listed order: anticipation, respin, win lines,
			// sticky wild multiplier, sticky wild, additional spin and transition.
			base.Configure<MultiEngineFeatureBuilderComponent>(delegate(MultiEngineFeatureBuilderComponent c)
			{
				c.WithFeatureSets(new FeatureSetBaseCore[]
				{
					anticipatorFeature,
					new MyDearPuppyRespinFeatureSet(),
					new MyDearPuppyReelWinLinesFeatureSet(MyDearPuppyConstants.WinLinesMapping, null, null, 3, null, null, true),
					new MyDearPuppyStickyWildMultiplierFeatureSet(),
					new MyDearPuppyStickyWildFeatureSet(),
					new MyDearPuppyAdditionalSpinFeatureSet(),
					new MyDearPuppyTransitionFeatureSet()
				});
				// Feature analysis is also rerun when the "RebuildAllFeatures" event fires.
				c.WithAnalyzeOnEvents(new string[]
				{
					"RebuildAllFeatures"
				});
			});
			base.Configure<MyDearPuppyFreeSpinsIndicatorComponent>(delegate(MyDearPuppyFreeSpinsIndicatorComponent c)
			{
				// Sets the free spins indicator's additional spins value to 1.
				c.SetAdditionalSpins(1);
			});
			base.Configure<MultiEngineGameStateMachineWithFeatureManagerComponent>(delegate(MultiEngineGameStateMachineWithFeatureManagerComponent c)
			{
				// Icon replacements in spin responses come from the icon replacement feature.
				c.IconReplacer = new FromIconReplacementFeatureReplacer();
				// The delegate forwards its four arguments unchanged into an extended respin state
				// machine, which goes with the respin feature set and the respin merits component
				// added above.
				c.SetStateMachineFunc(delegate(Monosyne.Game game, IFramePulse pulse, ISpinRequestor<SpinResponseEx> requester, IFeatureAvailabilityByIdProvider provider)
				{
					return new ExtendedRespinGameStateMachine<SpinResponseEx>(game, pulse, requester, provider);
				});
			});
			base.Configure<BackgroundSoundComponent>(delegate(BackgroundSoundComponent c)
			{
				// The alias above picks which BackgroundSoundComponent this is; it gets the custom
				// sound config and the background scene path.
				c.SetConfiguration(MyDearPuppyConstants.GetCustomSoundConfig());
				c.SetResourcePath("slot/sounds/background/scene.object");
			});
			base.Configure<MultiEngineXInRowPopupComponent>(delegate(MultiEngineXInRowPopupComponent c)
			{
				// Stops the X-in-row popup from showing during free spins.
				c.ShowDuringFreeSpins = false;
			});
			base.Configure<MultiEngineFakeReelsIconEnumeratorComponent>(delegate(MultiEngineFakeReelsIconEnumeratorComponent c)
			{
				// Gives the fake-reels enumerator the shared fake reels config array.
				MultiEngineFakeReelsIconEnumeratorComponent c2 = c;
				IFakeReelsConfig[] fakeReelsConfig = MyDearPuppyConstants.FakeReelsConfig;
				c2.Configs = fakeReelsConfig;
			});
			base.Configure<ExtendedRespinMeritsComponent>(delegate(ExtendedRespinMeritsComponent c)
			{
				// Sets the merits resource id to 444.
				c.MeritsResourceId = 444;
			});
		}
	}
}
