/*
 * Registers the component set for slot Game364 on top of the data-driven defaults. Configure swaps
 * in this game's state machine, animation, popup, bottom-panel, reel-config and event-handler
 * components, tunes existing components through lambdas, and appends sound and jackpot components.
 * The registered features are win lines built with icon id 2 and a reels jackpot over every
 * jackpot id. Both the jackpot feature's data builder and ReelsJackpotWithBetChangingComponent
 * receive the same calculator, DTO factory and info-factory types.
 */
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.StartupCombination;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Games.Game364.Slot;
using BRITEVEX.Machines.Slots.Games.Game364.Slot.IconHandling.FakeReels;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Game364.Slot.Winlines;
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.DtoBuilder;
using BRITEVEX.Machines.Slots.Games.Game364.Slot.ReelsJackpot;
using System.Linq;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Components.StartupCombination.FreeSpins;
using BRITEVEX.Machines.Utils;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig.IconSpinCountRules.RequiredIconsCountRules;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Game364.Slot.FreeSpins;
using BRITEVEX.Machines.Slots.Games.Game364.Slot.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Game364.Slot.EventHandlers;
using BRITEVEX.Machines.Slots.Games.Game364.Slot.ReelConfig;
using BRITEVEX.Machines.Slots.Games.Common.Limits;
using BRITEVEX.Machines.Slots.Games.Game364.Slot.StateMachine;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Game364.Slot.AnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Commands;
using BRITEVEX.Machines.Slots.Games.Game364.Slot.RouletteLevel;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.AfterReelsInformation.Filter;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.AfterReelsInformation.DataHandler;
using ReelsEngine.BaseGame.Display.Scene.Reels;
using ReelsEngine.BaseGame.Action.Decorators;
using ReelsEngine.BaseGame.Action.Decorators.Leash;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.ButtonsStatesModels;


namespace BRITEVEX.Machines.Slots.Games.Game364
{
	using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
	using BRITEVEX.Machines.Slots.Games.Common.ReelsJackpot;

	internal class SlotComponents364 : DataDrivenDefaultSlotComponents
	{
		public SlotComponents364(ComponentFactory controllerContext, SlotContext slotContext) : base(controllerContext, slotContext)
		{
		}

		/// <summary>
		/// Each Configure that targets a replacement type, such as FakeReelsIconEnumeratorComponent
		/// or RapidFireFaceliftBottomPanelComponent, comes after the Replace that introduces that
		/// type; keep that order when moving lines.
		/// </summary>
		protected override void Configure()
		{
			// game state
			Replace(typeof(DataDrivenGameStateMachineComponent),
				typeof(RapidFireGameStateMachineComponent));

			// feature
			Configure<FeatureBuilderComponent>(c =>
			{
				// Win lines use icon id 2, and the reels jackpot covers all seven ids, 0 through
				// 6, with an 1800 animation duration. The feature-set Id "Reels Jackpot" is the
				// key the animation commands use to look this feature up.
				c.WithFeatureSets(new RapidFireWinLinesFeatureSet(2),
					new RapidFireJackpotFeatureSet(RapidFireConstants.AllJackpotIds, 1800f));
				// Adds BonusGameEndedEvent to the events on which responses are analyzed for
				// features.
				c.WithAnalyzeOnEvents("BonusGameEndedEvent");
			});


			// The animation components for regular spins, free spins, bonus and scatter are each
			// replaced by a Game364 version.
			Replace(typeof(DataDrivenRegularSpinAnimationComponentOld),
				typeof(RapidFireRegularSpinAnimationComponent));

			Replace(typeof(DataDrivenFreeSpinsAnimationComponent),
				typeof(RapidFireFreeSpinsAnimationComponent));

			Replace(typeof(DataDrivenBonusAnimationComponent),
				typeof(RapidFireBonusAnimationComponent));

			Replace(typeof(DataDrivenScatterAnimationComponent),
				typeof(RapidFireScatterAnimationComponent));


			// free spins popups
			Replace(typeof(DefaultStartFreespinPopupComponent), typeof(RapidFireStartFreespinsPopupComponent));

			Replace<EndFreespinPopupComponent, RapidFireEndFreespinsPopupComponent>
				(c =>
				{
					// The end-of-free-spins popup computes its win amount with the default
					// free-spin calculator.
					c.WinAmountCalculator = FreeSpinWinAmountCalculator.CalculateDefault;
				});

			// sounds
			Append<BackgroundSoundComponent>(c =>
			{
				// Background music uses the sound id "sound_bg".
				c.SoundId = "sound_bg";
			});

			Append(typeof(WelcomeSoundComponent));
			Append(typeof(RapidFireFreeSpinsSoundComponent));

			Replace<ReelSoundModelComponent, NSoundsReelSoundModelComponent>
				(c =>
				{
					// The replacement reel-sound model is given a Count of 4.
					c.Count = 4;
				},
				false);

			// lobby popups
			Configure<NInRowPopupComponent>(c =>
			{
				// These two flags keep the in-a-row lobby popup from appearing on big wins and
				// during free spins.
				c.ShowOnBigWins = false;
				c.ShowDuringFreeSpins = false;
			});

			// fake reels
			Configure<DividedIconModelComponent>(c =>
			{
				// The mapped factory wraps a default factory built with 33, a null second argument
				// and the single pair (13, 1).
				c.SetIconModelFactory(
					new MappedIconModelFactory(
						new DefaultIconModelFactory(33),
						null,
						new KeyValuePair<int, int>(13, 1)));
			});

			// Fake reels take over icon enumeration, and the configuration below is applied to
			// that replacement.
			Replace(typeof(IconEnumeratorComponent),
				typeof(FakeReelsIconEnumeratorComponent));

			Configure<FakeReelsIconEnumeratorComponent>(p =>
			{
				// Reel sets come from RapidFireReelsConfigProvider with default rules and
				// builders, and the | combines the flags so both regular and free-spin modes are
				// covered.
				p.Config = new FakeReelsConfig(
					new RapidFireReelsConfigProvider(),
					new DefaultRulesConfigProvider(),
					new DefaultReelSetBuilder(),
					new DefaultRulesChainBuilder(),
					ReelsModeType.Regular | ReelsModeType.FreeSpin);
			});


			// bottom panel
			Replace(typeof(DefaultBottomPanelComponent), typeof(RapidFireFaceliftBottomPanelComponent));
		    Configure<RapidFireFaceliftBottomPanelComponent>(c =>
			{
			    // The replaced bottom panel builds its presenters from the Game364 facelift
			    // presenter factory.
			    c.PresenterFactory = new RapidFireFaceliftBottomPanelPresenterFactory();
			});

			// End-of-spin events go through a jackpot-postponed composite handler, and the
			// condition component appended below is registered under the
			// PostponedConditionComponent type.
			Replace(typeof(EndSpinCompositeEventHandlerComponent), typeof(JackpotPostponedCompositeEventHandlerComponent));
			AppendAs(typeof(JackpotPostponedConditionComponent), typeof(PostponedConditionComponent));

			// End-of-bonus responses, reel configuration and the reels action source also use
			// Game364 or no-blink versions.
			Replace(typeof(EndBonusCompositeResponseEventHandler), typeof(RapidFireEndBonusCompositeEventHandler));

			Replace(typeof(ReelConfigComponent), typeof(RapidFireReelConfigComponent));
			Replace(typeof(ReelsActionSourceComponent),
				typeof(NoBlinkReelsActionSourceComponent));



			// Jackpot


			Replace(typeof(BalanceComponent), typeof(ReelsJackpotBalanceComponent));


			// Keep these four settings in step with RapidFireJackpotFeatureSet's data builder
			// whenever either one changes.
			Append<ReelsJackpotWithBetChangingComponent>(c =>
			{
				c.AllJackpotIds = RapidFireConstants.AllJackpotIds;
				c.PrizePoolCalculator = new MathFloorWithMultiplierReelsJackpotPrizePoolCalculator();
				c.DtoFactory = new RapidFireReelsJackpotModelDtoFactory();
				c.InfoFactory = new MultiplierReelsJackpotModelInfoFactory(RapidFireConstants.InvisibleJackpotIds);
			});

			// The global-qualified name selects the ShowPopupComponent from the Common namespace.
			Append<global::BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.ShowPopupComponent>(c =>
			{
				// ReelsJackpotShowPopupEvent opens the win popup through
				// RapidFireShowWinPopupCommandBuilder, with values formatted by the
				// comma-separated double range presets.
				c.AddShowPopupCommandBuilder("ReelsJackpotShowPopupEvent",
					new RapidFireShowWinPopupCommandBuilder(
						new RangeFormatContainer(RangeFormatterInfoPresets.DoubleCommaSeparatedRangeFormatContainer.ToArray())));

			});
		}
	}
}
