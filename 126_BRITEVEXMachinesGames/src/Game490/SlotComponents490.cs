/*
 * Builds the component set for game 490 on top of game 452's set. Register runs the base
 * registration and then swaps in this game's scatter, free-spins and indicator components, a
 * picker minigame set and a postponed end-spin handler. Configure runs the base configuration and
 * then sets the reel engine layout, icon comparers, anticipation, the feature sets, popup
 * builders, icon replacers and segmentation ids. Several plain string ids link the components
 * configured here, such as "ShowWinPopupEvent490" and "BINGO_FEATURE_490", so each such id must be
 * changed everywhere it appears.
 */
using Autofac;
using BRITEVEX.Machines.Components.Currency;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Games.Game352.Slot.FreeSpins;
using BRITEVEX.Machines.Games.Game452.Slot;
using BRITEVEX.Machines.Games.Game452.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game452.Slot.Bingo;
using BRITEVEX.Machines.Games.Game452.Slot.Bingo.BingoRandomEventFeature;
using BRITEVEX.Machines.Games.Game452.Slot.Bingo.BingoTicketFeature;
using BRITEVEX.Machines.Games.Game452.Slot.Bingo.InitBingoTicket;
using BRITEVEX.Machines.Games.Game452.Slot.Bingo.WinBingoTicket;
using BRITEVEX.Machines.Games.Game452.Slot.BingoProgressive;
using BRITEVEX.Machines.Games.Game452.Slot.BananaProgressive;
using BRITEVEX.Machines.Games.Game452.Slot.DynamicTextIcon;
using BRITEVEX.Machines.Games.Game452.Slot.FlyIcon;
using BRITEVEX.Machines.Games.Game452.Slot.JackpotIndication;
using BRITEVEX.Machines.Games.Game452.Slot.MiniGame;
using BRITEVEX.Machines.Games.Game490.Slot;
using BRITEVEX.Machines.Games.Game490.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game490.Slot.FreeSpins;
using BRITEVEX.Machines.Games.Game490.Slot.RandomWild;
using BRITEVEX.Machines.Games.Game490.Slot.RandomWildIconsDrawIdChange;
using BRITEVEX.Machines.Games.Game490.Slot.RoamingWildFeature;
using BRITEVEX.Machines.Games.Game490.Slot.RoamingWildFeature.RoamingMoveIcon;
using BRITEVEX.Machines.Games.Game490.Slot.RoamingWildFeature.RoamingStickyWild;
using BRITEVEX.Machines.Games.Game490.Slot.StickyWildIconsDrawIdChange;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedReelSound;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsAnimationFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsDrawIdChangeFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsPredicate;
using BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild.Replacers;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.ChoiceTypeFreeSpinsMinigame;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.ChoiceTypeFreeSpinsMinigame.AnimationBuilders;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.ChoiceTypeFreeSpinsMinigame.DataBuilders;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.Segmentation;
// using BRITEVEX.Machines.Slots.Model; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.SpecialOffers;
using BRITEVEX.Machines.Slots.Components.RandomEvents;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.ZoneCarousel;
using System;
using System.Linq;

namespace BRITEVEX.Machines.Games.Game490
{
	/// <summary>
	/// Game 452's component set with BinGoldFish components and settings in place of the Bingorilla
	/// ones.
	/// </summary>
	public class SlotComponents490 : Game452.SlotComponents452
	{
		/// <summary>
		/// Only forwards both arguments to the base. When slotContext is omitted, null is passed on
		/// as is.
		/// </summary>
		public SlotComponents490(Machines.Slots.ComponentFactory controllerContext, SlotContext slotContext = null)
			: base(controllerContext, slotContext)
		{

		}

		/// <summary>
		/// Calls the base first, so each removal, append and replacement below acts on the set the
		/// game 452 registration has already built.
		/// </summary>
		protected override void Register()
		{
			base.Register();

			// The two Bingorilla animation components removed here are replaced by the two
			// BinGoldFish components appended below.
			this.Remove(typeof(BingorillaFreeSpinsAnimationComponent));
			this.Remove(typeof(BingorillaScatterAnimationComponent));

			this.Append(typeof(BinGoldFishFreeSpinsAnimationComponent));
			this.Append(typeof(BinGoldFishScatterAnimationComponent));

			// The free-spins indicator becomes the both-sides variant, with false given as the
			// third argument.
			this.Replace(typeof(FreeSpinsIndicatorComponent), typeof(BRITEVEX.Machines.Slots.Components.BothSidesFreeSpinsIndicatorComponent), false);
			this.Append(typeof(IconMultiReelActionSourceComponent));
			// This component receives its minigame set in Configure.
			this.Append(typeof(PickerMinigameSetComponent));

			// The end-spin composite handler is swapped for the postponed paneless handler.
			this.Replace(typeof(EndSpinCompositeEventHandlerComponent), typeof(PostponedCompositePanelessEventHandlerComponent), false);
		}

		protected override void Configure()
		{
			// The base configuration runs first, so each Configure call below sets its values over
			// the game 452 values for the same members.
			base.Configure();

			this.Configure<AnticipationComponent>(c =>
			{
				// Keeps the anticipation effect in place when free spins begin.
				c.KeepAnticipationBeforeStartFreeSpins = true;
			});

			Configure<Slots.Components.Merits.MeritsComponent>(c =>
			{
				c.MeritsResourceId = 490;
			});

			Configure<MultiEngineReelConfigComponent>
			(
				c =>
				{
					// Adds the config for engine 0, with reel and bottom offsets of 0. Its line
					// mapping treats engine 1 as the primary engine, with 50 lines.
					c.AddEngineConfig(reelConfig: BinGoldFishConstants.SlotParams, engineIdx: 0, offsetReelIdx: 0, bottomIdx: 0, linesMapping: new WinLinesMapping(primaryEngineIdx: 1, primaryEngineLinesCount: 50));
				}
			);

			Configure<MultiEngineIconRenderObjectComponent>(c =>
			{
				// The icon render component and the anim icon render component each get their own
				// GroupIconComparerFactory for engine 0. Both are built from the same
				// IconComparerInfos.
				c.SetIconComparerFactory(engineIdx: 0, iconComparerFactory: new GroupIconComparerFactory(iconComparerInfos: BinGoldFishConstants.IconComparerInfos));
			});
			Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
			{
				c.SetIconComparerFactory(engineIdx: 0, iconComparerFactory: new GroupIconComparerFactory(iconComparerInfos: BinGoldFishConstants.IconComparerInfos));
			});

			// The anticipation feature set is built and extended here. It only takes effect once
			// it is passed to the feature builder, where it is the first entry in the list.
			var anticipationFeatureSet = new AnticipationFeatureSet(BinGoldFishConstants.AnticipationConfigs, BinGoldFishConstants.AnticipationGeometryList);
			anticipationFeatureSet.ExtendDataBuilder(new AnticipatorPredicatesAggregator());

			// Two presenters run when a reel stops. The twink presenter fills the {2} and {3}
			// placeholders in its name pattern. Each presenter also gets new int[1], which is a
			// one-element array holding 0.
			anticipationFeatureSet.SetAnticipatorPresenters(new IAnticipatorPresenter[]
			{
				new TwinkOnStopAnticipatorReelPresenter("twink_reel_{2}_iconid_{3}", new int[1]),
				new StoppedReelSoundOnStopAnticipatorPresenter(new int[1])
			});

			Configure<BingorillaRegularSpinsAnimationComponent>(c =>
			{
				// Sets the bingo ball icon id to 14 on the regular-spins animation.
				c.BingoBallIconId = 14;
			});

			this.Configure<FeaturePostponedConditionComponent>(c =>
			{
				// Gives the postponed condition the "WinBingoTicket" feature set id.
				c.SetFeatureSetIds("WinBingoTicket");
			});

			this.Configure<EndFreespinsPopupComponent>(c =>
			{
				// The win end popup is built from the free-spins win scene. The close event id is
				// set on the same component.
				c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win/scene.object"));
				c.DoBeforeClosePopupEventId = "FreeSpinPopupClosedEventId";
			});

			this.Configure<MultiEngineFeatureBuilderComponent>(c =>
			{
				// Feature sets are passed in the order written. The three
				// IconsDrawIdChangeFeatureSet entries differ only in their detect and change icon
				// constants and in their event names. The expanding wild values 2 and 17 match the
				// ExpandingWildIconReplacer in the state machine, and 17 also matches the
				// stopped-icon replacer. Both random wild sets take 19. The win line set covers
				// engines 1 and 2 with one primary line, unlike the 50 lines given for engine 0's
				// mapping.
				c.WithFeatureSets
				(
					anticipationFeatureSet,

					new MultiEngineWinLineCombinationFeatureSet
						(
						linesMapping: BinGoldFishConstants.WinLinesMapping,
						iconsProvider: null,
						engineIdxs: new int[] { 1, 2 },
						primaryEngineLinesCount: 1,
						new IgnoreNoSpecialZeroWinLineFilter()
						),

					new DynamicTextIconAnimationFeatureSet("slot/bingoBall/scene.object"),
					new BingorillaFlyIconFeatureSet("slot/popups/FlyIcon/scene.object", 13),
					new InitBingoTicketFeatureSet(),
					new BingoTicketFeatureSet(),
					new WinBingoTicketFeatureSet("ShowWinPopupEvent490", BinGoldFishConstants.JackpotIds),
					new BingorillaJackpotIndicationFeatureSet(1800, Game490.Slot.BinGoldFishConstants.JackpotIds, "txt_jackpot_{0}"),
					new BingoRandomEventFeatureSet(),
					new BananaProgressiveFeatureSet(),

					new BingoProgressiveFeatureSet(new string[]
					{
						"slot/popups/BonusFlyIcon/scene.object",
						"slot/popups/DiamondFlyIcon/scene.object"
					},
					Game490.Slot.BinGoldFishConstants.JackpotsByDiamonds),

					new BinGoldFishRoamingWildFeatureSet("holder_feature_0", BinGoldFishConstants.RoamingWildMultipliersMap, 0, 500, "sound_shipStop"),
					new BinGoldFishRoamingStickyWildFeatureSet("holder_feature_1", "slot/popups/RoamingStickyWild/scene.object", Game490.Slot.BinGoldFishConstants.RoamingWildMultipliersMap, "sound_shipStart"),

					new IconsDrawIdChangeFeatureSet(BinGoldFishConstants.DetectIconsIds, BinGoldFishConstants.BeforeFeatureChangeIconIds,
					"SpinBadBeforeDrawIdChangeFeature"),

					new BinGoldFishStickyWildDrawIdChangeFeatureSet(BinGoldFishConstants.LowIconIds, BinGoldFishConstants.AfterFeatureChangeIconIds,
					"SpinBadStickyWildAfterDrawIdChangeFeature"),

					new IconsDrawIdChangeFeatureSet(BinGoldFishConstants.DetectIconsIds, BinGoldFishConstants.AfterFeatureChangeIconIds,
					"SpinBadAfterDrawIdChangeFeature"),

					new IconsDrawIdChangeFeatureSet(BinGoldFishConstants.RoamingFeatureDetectIconsIds, BinGoldFishConstants.AfterRoamingFeatureReplacementIconIds,
					"SpinBadAfterRoamingDrawIdChangeFeature"),

					new StickyIconStickOnFeatureSet(),

					new ExpandingWildFeatureSet(2, 17, 0, "slot/popups/expandingWild/scene.object",
					isSoundsEnables: true),

					new IconAnimationFeatureSet(BinGoldFishConstants.ExpandingWilds),
					new BinGoldFishRandomWildFeatureSet(19),
					new BinGoldFishRandomWildDrawIdChangeFeatureSet(19)
				);
				// Names the two events that this builder analyzes on, one for the end of the bonus
				// game and one for the end of the minigame core.
				c.WithAnalyzeOnEvents("BonusGameEndedEvent", "MiniGameCoreEndedEventId");
			});

			this.Configure<ShowPopupComponent>(c =>
			{
				// The same event id is given to WinBingoTicketFeatureSet and to the jackpot
				// indication component. This builder shows the win ticket popup from JackpotPath.
				c.AddShowPopupCommandBuilder("ShowWinPopupEvent490", new ShowWinTicketPopupCommandBuilder(BinGoldFishConstants.JackpotPath));

				// The start popup takes a full scene path. The win popup below takes a pathSuffix
				// instead, and both share the Bingorilla showing behavior.
				c.AddShowPopupCommandBuilder("BingoGameShowStartPopupEvent", new PopupCommandBuilderWithShowingBehavior<SimpleWithStartButtonPopup>("slot/popups/bonus/start/scene.object", BingorillaConstants.ShowingBehavior));
				c.AddShowPopupCommandBuilder("BingoGameShowWinPopupEvent", new PopupCommandBuilderWithShowingBehavior<BingorillaBonusWinPopup>(pathSuffix: "bonus/win/scene.object", behavior: BingorillaConstants.ShowingBehavior));
			});

			Configure<StartFreeSpinsPopupComponent>(c =>
			{
				// A start builder and a retrigger builder are set, the retrigger one on the
				// retrigger scene.
				c.SetStartPopupBuilder(new BinGoldFishStartFreeSpinPopupBuilder());
				c.SetAdditionalPopupBuilder(new RetriggerFreeSpinPopupBuilder("slot/popups/freespins/retrigger/scene.object"));
			});

			Configure<PickerMinigameSetComponent>(c =>
			{
				// Configures the picker component appended in Register with one set. It uses id
				// 15, the scatter minigame scene, an empty start data builder, a choice-type
				// response data builder, and an empty click animation. The response animation is
				// built with 1500 and true.
				c.AddMinigameSet(new DefaultPickerMinigameSet(15,
						new ChoiceTypeFreeSpinsMinigameViewHolder("slot/popups/scatter/miniGameV3/scene.object"),
						new DefaultPickerMinigameDataBuilder(new EmptyMinigameStartDataBuilder(),
							new ChoiceTypeFreeSpinsMinigameResponseDataBuilder()),
						new DefaultPickerMinigameActionSource(new ChoiceTypeFreeSpinsMinigameStartAnimationBuilder(),
							new EmptyMinigameClickAnimationBuilder(),
							new ChoiceTypeFreeSpinsMinigameResponseAnimationBuilder(1500, true))));
			});

			Configure<BingoAnimationComponent>(c =>
			{
				// The segmentation id here must stay equal to the feature id given to
				// SegmentationTotalBetComponent at the end.
				c.SegmentationId = "BINGO_FEATURE_490";
			});

			Configure<MultiEngineGameStateMachineWithFeatureManagerComponent>((MultiEngineGameStateMachineWithFeatureManagerComponent c) =>
			{
				// Three replacers are held in the order written: random-wild replacement, then
				// expanding wild with 2 and 17 over HiLowIconIds, then a second random replacement
				// using ReplaceIconsMap.
				c.IconReplacer = new ComplexIconReplacer(new IIconReplacer[3]
				{
					new FromIconToRandomIconsReplacer(BinGoldFishConstants.RandomWildReplaceIconsMap),

					new ExpandingWildIconReplacer(2,
						17,
						BinGoldFishConstants.HiLowIconIds,
						isSoundsEnables: true),

					new FromIconToRandomIconsReplacer(BinGoldFishConstants.ReplaceIconsMap),
				});
				// Turns on the multisession check for the state machine.
				c.NeedCheckMultisession = true;
			});

			Configure<BingorillaJackpotIndicationAnimationComponent>(c =>
			{
				// Uses the same event id, jackpot ids and "txt_jackpot_{0}" pattern as
				// BingorillaJackpotIndicationFeatureSet and the win-ticket builder. The indicators
				// are set to hide during free spins.
				c.ShowWinPopupEventId = "ShowWinPopupEvent490";
				c.SetJackpotIds(Game490.Slot.BinGoldFishConstants.JackpotIds);
				c.SetIndicatorsNamePattern("txt_jackpot_{0}");
				c.SetShouldHideOnFreeSpins(true);
			});

			Configure<MultiEngineReelsActionDataBuilderComponent>(c =>
			{
				// Lets the anticipation parameters drive reel acceleration.
				c.IsNeedToHandleReelsAccelerationByAnticipationParams = true;
				// Replacers applied to stopped icons: the roaming wild replacer maps the response
				// source constants to the target constants with 0 as its last argument, then
				// expanding wild uses 17, matching the feature set.
				c.IconReplacer = new ComplexIconReplacer(new IIconReplacer[2]
				{
					new BinGoldFishRoamingWildStoppedIconReplacer(BinGoldFishConstants.ResponseReplacementSource, BinGoldFishConstants.ResponseReplacementTarget, 0),

					new ExpandingWildStoppedIconReplacer(17, true)
				});
			});

			Configure<MultiEngineIconRenderObjectComponent>(c =>
			{
				// Sets the same engine 0 comparer factory, built from IconComparerInfos, as the
				// earlier call on this component.
				c.SetIconComparerFactory(engineIdx: 0, iconComparerFactory: new GroupIconComparerFactory(iconComparerInfos: BinGoldFishConstants.IconComparerInfos));
			});

			Configure<MultiEngineIconModelComponent>(c =>
			{
				// Wraps DefaultIconModelFactory(33) in a factory that applies IconMapping and
				// SoundMapping.
				c.SetIconModelFactory(new MappedIconModelFactory(new DefaultIconModelFactory(33), BinGoldFishConstants.IconMapping, BinGoldFishConstants.SoundMapping));
			});

			this.Configure<SegmentationTotalBetComponent>((SegmentationTotalBetComponent c) =>
			{
				// Uses the feature id also set on BingoAnimationComponent. The event is not sent
				// immediately.
				c.SetFeaturesIds("BINGO_FEATURE_490");
				c.ShouldSendEventImmediately = false;
			});
		}
	}
}
