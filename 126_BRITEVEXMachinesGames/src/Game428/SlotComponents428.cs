/*
 * Sets up the component list and per-component settings for slot game 428 on top of the
 * multi-engine slot base with a feature manager. Register runs the base registration first and
 * then swaps default components for game-specific or extended ones, inserts popup variants and
 * appends extra components such as jackpot indication, anticipation, minigames, medals and merits.
 * Configure also runs the base first and then gives those components their settings through
 * Configure<T> lambdas, many built from RiseOfTheTigerConstants tables. Some values have to match
 * across calls: the segmentation feature id, the jackpot text pattern and the icon comparer infos
 * are each passed to more than one component.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Games.Game428.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game428.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game428.Slot.BonusTigersProgress;
using BRITEVEX.Machines.Games.Game428.Slot.IconReplacement;
using BRITEVEX.Machines.Games.Game428.Slot.MultiEngine;
using BRITEVEX.Machines.Games.Game428.Slot.ProgressiveMeter;
using BRITEVEX.Machines.Games.Game428.Slot.ReelActions;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.EndRound.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Provider;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.Features.DashboardProgress;
using BRITEVEX.Machines.Slots.Games.Common.Features.DashboardProgress.Implement.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator;
using BRITEVEX.Machines.Slots.Games.Common.JackpotUnlocker;
using BRITEVEX.Machines.Slots.Games.Common.Medals;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.AnimationBuilders;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.ChoiceTypeFreeSpinsMinigame;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.ChoiceTypeFreeSpinsMinigame.AnimationBuilders;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.ChoiceTypeFreeSpinsMinigame.DataBuilders;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.DataBuilders;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Components.Merits;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features.BaseFeatureContainerElements.Core;

namespace BRITEVEX.Machines.Games.Game428
{
	internal class SlotComponents428 : MultiDefaultSlotWithFeatureManagerComponents
	{
		/// <summary>
		/// slotContext defaults to null and is handed to the base constructor unchanged together
		/// with the factory.
		/// </summary>
		public SlotComponents428(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
		{
		}

		/// <summary>
		/// Every Configure&lt;T&gt; call here targets a component type that this class or its base
		/// registers, so a type dropped from Register leaves its lambda with nothing to configure.
		/// </summary>
		override protected void Configure()
		{
			// The base settings are applied first, so the calls below come after anything the base
			// has already set.
			base.Configure();

			// This targets the X-in-row popup that Register inserts in place of the N-in-row
			// popup. The two flags stop it from showing on big wins and during free spins.
			Configure<MultiEngineXInRowPopupComponent>(c =>
			{
				c.ShowOnBigWins = false;
				c.ShowDuringFreeSpins = false;
			});

			// Only one mapping entry is given, and it is the table handed to the win-line
			// combination feature set below.
			WinLinesMapping[] winLinesMapping = { new WinLinesMapping(1, 30) };

			// The anticipation feature is built outside the feature builder lambda because its
			// data builder and presenters have to be attached before it is passed to
			// WithFeatureSets.
			var anticipatorFeature = new AnticipationFeatureSet(RiseOfTheTigerConstants.AnticipationConfigs,
					RiseOfTheTigerConstants.AnticipationGeometryList);
			anticipatorFeature.ExtendDataBuilder(new AnticipatorPredicatesAggregator());
			// Two presenters are attached: a reel-stop sound presenter and a twink presenter. The
			// twink name pattern uses placeholders {2} and {3}, so whatever fills it must supply
			// arguments at those indexes.
			anticipatorFeature.SetAnticipatorPresenters(
				new StoppedOrderReelSoundOnStopAnticipatorPresenter(new int[1], true),
				new TwinkOnStopAnticipatorReelPresenter("twink_reel_{2}_iconid_{3}"));

			Configure<MultiEngineFeatureBuilderComponent>(c =>
			{
				// The five feature sets are passed as one list: win lines, jackpot indication,
				// icon replacement, progressive meter and anticipation.
				c.WithFeatureSets(new MultiEngineWinLineCombinationFeatureSet(winLinesMapping, new DefaultIconsProvider(new[] {2}), new [] { 1 }),
					new JackpotIndicationFeatureSet(1800, RiseOfTheTigerConstants.JackpotIds, "txt_jackpot_{0}"),
					new RiseOfTheTigerReplacementFeatureSet(),
					new RiseOfTheTigerProgressiveMeterFeatureSet(),
					anticipatorFeature);
				// Analysis is also requested on the event named "BonusGameEndedEvent", so the
				// string must match the name that event is raised under.
				c.WithAnalyzeOnEvents(new[] { "BonusGameEndedEvent" });
			});

			Configure<FaceliftBottomPanelComponentOld>(c =>
			{
				// The default bottom panel is replaced in Register by this older facelift panel,
				// and this line gives it the game's feature-bet presenter factory.
				c.PresenterFactory = new RiseOfTheTigerFeatureBetBottomPanelPresenterFactory();
			});

			Configure<SegmentationTotalBetComponent>(c =>
			{
				// "PROGRESSIVE_FEATURE_428" must stay identical to the SegmentationId set on the
				// jackpot unlocker further down, since both refer to the same segmentation
				// feature.
				c.SetFeaturesIds(new[] { "PROGRESSIVE_FEATURE_428" });
			    c.ShouldSendEventImmediately = false;
			});

			Configure<JackpotIndicationComponent>(c =>
			{
				// The jackpot ids and the "txt_jackpot_{0}" pattern repeat the values given to
				// JackpotIndicationFeatureSet above, so the feature set and this component work
				// from the same ids and text names.
				c.SetJackpotIds(RiseOfTheTigerConstants.JackpotIds);
				c.SetIndicatorsNamePattern("txt_jackpot_{0}");
				// Passing false keeps the jackpot indicators visible during free spins.
				c.SetShouldHideOnFreeSpins(false);
			});

			Configure<SegmentationJackpotUnlockerComponent>(c =>
			{
				c.Configuration = RiseOfTheTigerConstants.JackpotUnlockerComponentConfiguration;
				c.SegmentationId = "PROGRESSIVE_FEATURE_428";
			});

			Configure<StartFreeSpinsPopupComponent>(c =>
			{
				// The retrigger popup builder is added on top of the regular start popup.
				// StartFreeSpinsPopupComponent itself is inserted in Register in place of
				// DefaultStartFreespinPopupComponent.
				c.SetAdditionalPopupBuilder(new RetriggerFreeSpinPopupBuilder("slot/popups/freespins/retrigger.object"));
			});

			Configure<EndFreespinsPopupComponent>(c =>
			{
				c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
			});

		    Configure<MultiEngineIconModelComponent>(c =>
		    {
		        // The same IconMapping table is passed as both mapping arguments, and a
		        // DefaultIconModelFactory is the inner factory that the mapped factory wraps.
		        c.SetIconModelFactory(new MappedIconModelFactory(
		            new DefaultIconModelFactory(33),
		            RiseOfTheTigerConstants.IconMapping,
		            RiseOfTheTigerConstants.IconMapping));
		    });

		    Configure<MultiEngineIconRenderObjectComponent>(c =>
		    {
		        // The comparer factory is set at index 0, and the animated render component below
		        // gets an identical one, so both render paths group icons the same way.
		        c.SetIconComparerFactory(0, new GroupIconComparerFactory(RiseOfTheTigerConstants.IconComparerInfos));
		    });

		    Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
		    {
		        c.SetIconComparerFactory(0, new GroupIconComparerFactory(RiseOfTheTigerConstants.IconComparerInfos));
		    });

		    Configure<PickerMinigameSetComponent>(c =>
            {
                // The minigame set combines a view holder for the scene resource, a data builder
                // that pairs an empty start builder with a choice-type response builder, and an
                // action source with start, click and response animation builders. The click
                // builder is an empty one.
                c.AddMinigameSet(new DefaultPickerMinigameSet(17,
                    new ChoiceTypeFreeSpinsMinigameViewHolder("slot/popups/scatter/miniGameV3/scene.object"),
                    new DefaultPickerMinigameDataBuilder(
                        new EmptyMinigameStartDataBuilder(),
                        new ChoiceTypeFreeSpinsMinigameResponseDataBuilder()),
                    new DefaultPickerMinigameActionSource(
                        new ChoiceTypeFreeSpinsMinigameStartAnimationBuilder(),
                        new EmptyMinigameClickAnimationBuilder(),
                        new ChoiceTypeFreeSpinsMinigameResponseAnimationBuilder(2500, false))));
            });

            Configure<MultiEngineFakeReelsIconEnumeratorComponent>(c =>
            {
                // Only one fake-reels config is provided. It covers ReelsModeType.All and passes
                // null as its last argument.
                c.Configs = new IFakeReelsConfig[]
                {
                    new FakeReelsConfig(
                        new DefaultReelsConfigProvider(new InvertedReelsOrderRule()),
                        new DefaultRulesConfigProvider(),
                        new DefaultReelSetBuilder(),
                        new DefaultRulesChainBuilder(),
                        ReelsModeType.All,
                        new SymbolIconEnumeratorProvider(),
                        null)
                };
            });

            Configure<BackgroundSoundComponent>(c =>
            {
                // The default sound action config is used, and only the resource path is specific
                // to this game.
                c.SetConfiguration(SoundActionConfig.CreateDefaultConfig());
                c.SetResourcePath("slot/sounds/background/scene.object");
            });

		    Configure<BonusComponent>(c =>
		    {
		        // The bonus is restored without a popup, and the bonus flag is reset on exit.
		        c.SetBonusRestoreWithPopup(false);
		        c.SetResetIsBonusOnExit(true);
		    });

            // This one constant is passed to both the medals animation builder and the data
            // builder so the two always agree.
            const bool useMedaledFeature = true;
		    Configure<MedalsComponent>(c =>
		    {
		        c.SetAnimationBuilder(new MedalsAnimationBuilder(RiseOfTheTigerConstants.MedalsIds,useMedaledFeature));
		        c.SetDataBuilder(new MedalsDataBulder(RiseOfTheTigerConstants.MedalsIds,useMedaledFeature));
		    });


			Configure<MeritsComponent>(c =>
			{
				// 428 matches the game number used in this namespace and in the segmentation
				// feature id.
				c.MeritsResourceId = 428;
			});

			Configure<DashboardProgressComponent>(c =>
			{
				c.SetResourcePath("slot/popups/bonusMaps/scene.object");
				// The container pairs an items data builder for "COINS" with the game's bonus
				// progress action source, typed over a read-only list of ItemDto.
				c.SetContainer(new Container<IReadOnlyList<ItemDto>>(
					new ItemsDataBuilder("COINS", 7),
					new RiseOfTheTigerBonusProgressActionSource()));
			});
		}

		protected override void Register()
		{
			// The base registration runs first, so each Replace and InsertInsteadOf below acts on
			// the component list the base has already built.
			base.Register();

			// The four data-driven animation components are replaced with game-specific versions,
			// all with the flag false. The reel config replacement below passes true.
			Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(RiseOfTheTigerRegularSpinAnimationComponent), false);
			Replace(typeof(DataDrivenBonusAnimationComponent), typeof(RiseOfTheTigerBonusAnimationComponent), false);
			Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(RiseOfTheTigerFreeSpinsAnimationComponent), false);
			Replace(typeof(DataDrivenScatterAnimationComponent), typeof(RiseOfTheTigerScatterAnimationComponent), false);
			Replace(typeof(MultiEngineReelConfigComponent), typeof(RiseOfTheTigerReelConfigComponent), true);

			// The fake-reels enumerator replaces the plain one. The alias on the next line is set
			// only after this replacement, so the type it names is already registered.
			Replace(typeof(MultiEngineIconEnumeratorComponent),
				typeof(MultiEngineFakeReelsIconEnumeratorComponent));

			SetAliases(typeof(MultiEngineFakeReelsIconEnumeratorComponent), typeof(IMultiEngineIconEnumerator));

			// These replaced types are the ones configured above. FaceliftBottomPanelComponentOld
			// gets its presenter factory from Configure.
			Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponentOld));
			Replace(typeof(DefaultPayTableComponent), typeof(DynamicPayTableComponent));

			Replace(typeof(ReelsActionDataBuilderComponent),
				typeof(RiseOfTheTigerReelsActionDataBuilderComponent));

			// The free-spin start and end popups are swapped for the components whose builders
			// Configure sets.
			InsertInsteadOf(typeof(DefaultStartFreespinPopupComponent), typeof(StartFreeSpinsPopupComponent));
			InsertInsteadOf(typeof(EndFreespinPopupComponent), typeof(EndFreespinsPopupComponent));

			Replace(typeof(FreeSpinsBackgroundComponent), typeof(FixedFreeSpinsBackgroundComponent));

			Append(typeof(BackgroundSoundComponent));
			
			// The emotions component is replaced by the postponed custom emotion sounds version.
			// The background and welcome sound components are appended next to it.
			Replace(typeof(EmotionsGameComponent), typeof(PostponedCustomEmotionSoundsComponent));

		    Append(typeof(WelcomeSoundComponent));

			Replace(typeof(StubCompositeTotalBetComponent), typeof(CompositeTotalBetComponent), true);

			// The constants feature bet is registered under the IFeatureBet interface, and the
			// segmentation total bet under ITotalBetSegmentation a few lines below.
			AppendAs(typeof (ConstantsFeatureBetComponent), typeof (IFeatureBet));

			Append(typeof(JackpotIndicationComponent));
			Append(typeof(SegmentationJackpotUnlockerComponent));

			AppendAs(typeof(SegmentationTotalBetComponent), typeof(ITotalBetSegmentation));

			// The stub bet range and stub composite total bet are replaced with real components,
			// both with the flag true.
			Replace(typeof(StubBetRangeComponent), typeof(BetRangeComponent), true);

            // The minigame, dashboard, anticipation, medals and merits components are appended
            // here and receive their settings from the matching Configure lambdas.
            Append(typeof(PickerMinigameSetComponent));
            Append(typeof(DashboardProgressComponent));

            Append(typeof(AnticipationComponent));

			Append(typeof(MedalsComponent));
	        
	        Append(typeof(MeritsComponent));

	        // The X-in-row popup is inserted in place of the N-in-row popup and then aliased to
	        // XInRowPopupComponent, so lookups under that type find it.
	        InsertInsteadOf(typeof(MultiEngineNInRowPopupComponent), typeof(MultiEngineXInRowPopupComponent));
			SetAliases(typeof(MultiEngineXInRowPopupComponent), typeof(XInRowPopupComponent));
		}
	}
}
