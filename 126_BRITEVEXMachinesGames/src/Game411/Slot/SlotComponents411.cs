/*
 * Assembles the component set for this slot game by starting from the feature-manager default slot
 * and then adding, removing and swapping in game-specific components. Register builds that list,
 * and Configure then sets up the chosen components with game constants, feature sets, tooltips and
 * icon models. Both methods call their base first, so the changes here layer over the defaults.
 * Configure targets the replacement types picked in Register, such as the custom-path popups, so
 * changing a replacement there means changing the matching Configure call as well.
 */
using Core;
using Core.Controllers.Infra;
using Core.Controllers.Infra.Events;
using Core.Controllers.Infra.Rendering;
using JsonParser;
using Monosyne.Ext;
using ReelsEngine;
using BRITEVEX.Machines.AnticipationContinious;
using BRITEVEX.Machines.Games.Game411.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game411.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game411.Slot.EventHandler;
using BRITEVEX.Machines.Games.Game411.Slot.GameStateMachine;
using BRITEVEX.Machines.Games.Game411.Slot.MultiplierIndicator;
using BRITEVEX.Machines.Games.Game411.Slot.ReelActions;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FeatureHandler;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.LearnToPlay;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Components.Sounds.Autoplay;
using BRITEVEX.Machines.Slots.Components.Tooltips;
using BRITEVEX.Machines.Slots.Components.Tooltips.Contracts;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Resource;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
using BRITEVEX.Machines.Slots.Components.WelcomePopup;
using BRITEVEX.Machines.Slots.Components.WelcomeSoundBehaviour;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.Components;
using BRITEVEX.Machines.Slots.Games.Common.Components.Scenario;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication;
using BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldIconsComponents;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Builders;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Components;
using BRITEVEX.Machines.Slots.Games.Common.JackpotUnlocker;
using BRITEVEX.Machines.Slots.Games.Common.Popups;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.RespinReelAnimations.Handlers;
using BRITEVEX.Machines.Slots.Games.Common.RetriggerEventsSystem;
using BRITEVEX.Machines.Slots.Games.Common.VictoryPopup;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Slots.Infra;
using BRITEVEX.Machines.Slots.Infra.Components;
using BRITEVEX.Machines.Slots.Infra.Service;
using BRITEVEX.Machines.Slots.Infra.SlotConfiguration;
using BRITEVEX.Machines.Slots.Infra.SlotConfiguration.Contracts;
using BRITEVEX.Machines.Slots.Infra.SlotConfiguration.StructuresContracts;
using BRITEVEX.Machines.Slots.Infra.SlotConfiguration.StructuresImplementations;
using BRITEVEX.Machines.Slots.NoWinLinesSlot.Components;
// using BRITEVEX.Machines.Slots.Settings; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Slots.V3;

namespace BRITEVEX.Machines.Games.Game411.Slot
{
	internal class SlotComponents411 : DefaultSlotWithFeatureManagerComponents
	{
		/// <summary>
		/// The component factory and the optional slot context go straight to the base class.
		/// </summary>
		public SlotComponents411(ComponentFactory controllerContext, SlotContext slotContext = null)
			: base(controllerContext, slotContext)
		{
		}

		protected override void Register()
		{
			// Base registration runs first so that the Remove and Replace calls below have default
			// components to act on.
			base.Register();
			
			Append<AddExternalV3ResourceToV2RootSceneComponent>();

			// The feature builder is taken out and added again through AppendAs under the
			// IAnalyzeResponse contract.
			Remove<FeatureBuilderComponent>();
			AppendAs<FeatureBuilderComponent, IAnalyzeResponse>();

			// The data-driven animation components for bonus, regular spins and free spins are
			// each swapped for this game's own versions.
			Replace<DataDrivenBonusAnimationComponent, SixTigersBonusAnimationComponent>();
			Replace<DataDrivenRegularSpinAnimationComponent, SixTigersRegularSpinAnimationComponent>();
			Replace<DataDrivenFreeSpinsAnimationComponent, SixTigersFreeSpinsAnimationComponent>();

			Replace<DefaultBottomPanelComponent, FaceliftBottomPanelComponent>();

			Replace<DefaultPayTableComponent, DynamicPayTableComponent>();
			// The pay table and line model become dynamic and no-win-lines versions, in line with
			// the ways-win feature set given to the feature builder in Configure.
			Replace<LineModelComponent, NoWinLinesLineModelComponent>();
			
			Append<IconVisibilityHandlerComponent>();
			Append<IconReplacementSingleEngineComponent>();

			Replace<DefaultStartFreespinPopupComponent, CustomPathStartFreespinsPopupComponent>();
			Replace<EndFreespinPopupComponent, CustomPathEndFreespinsPopupComponent>();
			Replace<FreeSpinsIndicatorComponent, FixedFreeSpinsIndicatorComponent>();

			Append<OnlyFreeSpinsBackgroundSoundWithStatesComponent>();
			Append<AutoSpinsBackgroundSoundWithStatesComponent>();

			Append<JackpotIndicationComponent>();
			// AnticipationComponent works alongside the anticipation feature set passed to the
			// feature builder in Configure.
			Append<AnticipationComponent>();

			Replace<IconEnumeratorComponent, DefaultFakeReelsIconEnumeratorComponent>();
			// The replacement builds reel stop acceleration from the anticipation model that it
			// reads from feature events.
			Replace<ReelsActionDataBuilderComponent, SixTigersReelsActionsDataBuilderComponent>();

			Append<WelcomeSoundComponent>();

			Replace<EmotionsGameComponent, PostponedCustomEmotionSoundsComponent>();

			Replace<StubBetRangeComponent, BetRangeComponent>(true);
			
			Append<JackpotUnlockerComponent>();
			Append<RetriggerEventComponent>();
		}

		protected override void Configure()
		{
			base.Configure();

			// Configuration goes to the custom-path replacement registered above; the default
			// start popup has been replaced and is no longer in the list.
			Configure<CustomPathStartFreespinsPopupComponent>(c =>
			{
				c.NeedShowWelcomePopup = false;
			});

			Configure<CustomPathEndFreespinsPopupComponent>(c =>
			{
				// End-of-free-spins values are formatted with the simple range formatter preset.
				c.Formatter = new TextValueFormatter.Implementation.Container.RangeFormatContainer(TextValueFormatter.RangeFormatterInfoPresets.SimpleRangeFormatContainer);
			});

			Configure<AddExternalV3ResourceToV2RootSceneComponent>(c =>
			{
				c.WithExternalJackpotResource("slot/externalJackpotPanel/scene.object");
				// The multiplier indicator scene is attached under the holder named in the second
				// argument.
				c.WithExternalResourceParams("slot/multiplierIndicator/scene.object", "multiplierIndicator_holder");
			});

			// The anticipation feature set is built up front so it can be extended and given its
			// presenters before it is passed to WithFeatureSets below; its configs and geometry
			// come from SixTigersConstants.
			var anticipatorFeature = new AnticipationFeatureSet(SixTigersConstants.AnticipationConfigs, SixTigersConstants.AnticipationGeometryList);
			anticipatorFeature.ExtendDataBuilder(
				new ConsecutiveAnticipatorPredicatesAggregator(1)
			);
			// The twink presenter receives a name pattern with placeholders {2} and {3}; how those
			// placeholders are filled is left to that presenter.
			anticipatorFeature.SetAnticipatorPresenters(
				new StoppedOrderReelSoundOnStopAnticipatorPresenter(new int[1]), 
				new TwinkOnStopAnticipatorReelPresenter("twink_reel_{2}_iconid_{3}")
			);

			Configure<FeatureBuilderComponent>(c =>
			{
				// These four feature sets are what the builder analyzes. The jackpot set and the
				// JackpotIndicationComponent configured below share the same jackpot ids and the
				// "txt_jackpot_{0}" pattern, so the two must change together.
				c.WithFeatureSets(
					new WaysWinLinesFeatureSet(), 
					new JackpotIndicationFeatureSet(1800, SixTigersConstants.JackpotIds, "txt_jackpot_{0}"), 
					anticipatorFeature,
					new SixTigersMultiplierIndicatorFeatureSet());
				// Analysis is also tied to BonusGameEndedEvent.
				c.WithAnalyzeOnEvents("BonusGameEndedEvent");
			});

			Configure<FaceliftBottomPanelComponent>(c => 
			{
				// The presenter factory for the replaced bottom panel is created with the value
				// 576.
				c.PresenterFactory = new SixTigersBottomPanelPresenteryFactory(576);
			});

			Configure<JackpotIndicationComponent>(c =>
			{
				c.SetJackpotIds(SixTigersConstants.JackpotIds);
				c.SetIndicatorsNamePattern("txt_jackpot_{0}");
			});

			Configure<BonusComponent>(c =>
			{
				c.SetModifyFreespinsDtoFactory(new SixTigersModifyFreeSpinsDtoFactory());
				// Bonus restore is set to run without a popup, and free-spins DTO changes come
				// from this game's factory.
				c.SetBonusRestoreWithPopup(false);
			});

			Configure<GameStateMachineWithFeatureManagerComponent>(c =>
			{
				// The state machine's switcher is built with the hidden icon positions from
				// SixTigersConstants.
				c.SetSwitcher(new SixTigersFilteredSwitcher(SixTigersConstants.HiddenIconPositions));
			});

			Configure<DefaultFakeReelsIconEnumeratorComponent>(c =>
			{
				c.Config = SixTigersConstants.FakeReelsConfig;
			});
			{
				// The extra braces around this call only limit the scope of its locals and add no
				// behavior.
				Configure<DividedIconModelComponent>(c =>
				{
					// The same mapping array is passed as both mapping arguments, and iconCount
					// feeds both MaxIconCount and the default factory, so the two stay equal when
					// the count changes.
					var idsMapping = SixTigersConstants.FreeSpinIconMapping.ToArrayOrSelf();
					const int iconCount = 41;

					c.MaxIconCount = iconCount;
					c.SetIconModelFactory(new MappedIconModelFactory(new DefaultIconModelFactory(iconCount), idsMapping, idsMapping));
				});
			}

			Configure<JackpotUnlockerComponent>(c =>
			{
				c.Configuration = SixTigersConstants.JackpotUnlockerComponentConfiguration;
			});

			ConfigureMerge<TooltipManagerComponent>(c =>
				{
					// A single grand jackpot tooltip is added; it closes by timer using the 4000
					// value, and its content comes from the internal "grand_jackpot_tooltip"
					// entry.
					c.AddTooltips(new ITooltip[]
					{
						// jackpot description tooltip
						new Tooltip("grand", new InternalTooltipContent("grand_jackpot_tooltip"), new TooltipConfiguration(
							4000, TooltipCloseBehaviourType.ByTimer, false, "default", "show", "static", "idle", "hide"))
					});

					// The tooltip appears on the activated-jackpot show event and is hidden either
					// by the matching hide event or by SPIN_EVENT, so a new spin clears it; these
					// event names must match the raised events exactly, spelling included.
					c.TriggersConfiguration.ShowOnTrigger("TooltipShowActivetedJackpotEvent", "grand");
					c.TriggersConfiguration.HideOnTrigger("TooltipHideActivetedJackpotEvent", "grand");
					c.TriggersConfiguration.HideOnTrigger("SPIN_EVENT", "grand");
				}
			);

			Configure<RetriggerEventComponent>(c =>
			{
				// Icon replacement events are built when EndFsPopupOpenedEventId fires, using the
				// replace-icons configuration from SixTigersConstants.
				c.AddBuilder("EndFsPopupOpenedEventId", new[]
				{
					new DefaultIconReplacementEventsBuilder(SixTigersConstants.ReplaceIconsConfiguration)
				});
			});
			
			Configure<IconRenderObjectComponent>(c =>
			{
				// Icon render objects compare icons through group comparers built from
				// SixTigersConstants.IconComparerInfos.
				c.SetIconComparerFactory(new GroupIconComparerFactory(SixTigersConstants.IconComparerInfos));
			});
		}
	}
}
