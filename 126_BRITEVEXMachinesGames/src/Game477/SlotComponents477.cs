/*
 * Assembles and tunes the component set for one multi-engine slot game. Register starts from the
 * base component list, then appends, replaces, swaps and aliases components for free spins, bonus
 * games, jackpots, tooltips and game-specific visuals. Configure then runs the base configuration
 * and sets up the final components through callbacks: engine geometry, icon replacement, fake
 * reels, tooltips and analysis feature sets. Several string keys have to match across callbacks,
 * such as tooltip names, trigger event ids and the bonus type name, so renaming one side breaks
 * the link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Machines.Games.Game477.Slot;
using BRITEVEX.Machines.Games.Game477.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game477.Slot.FlySocialCoinsFeature;
using BRITEVEX.Machines.Games.Game477.Slot.Icons;
using BRITEVEX.Machines.Games.Game477.Slot.Sounds;
using BRITEVEX.Machines.Games.Game477.Slot.WildReel;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors;
using BRITEVEX.Machines.Slots.Components.BonusGame.Rewards;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.ManualExit.ExitAssistant;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.SocialLiftFeature;
using BRITEVEX.Machines.Slots.Components.SocialLiftFeature.OnFire.Multiplier;
using BRITEVEX.Machines.Slots.Components.SocialLiftFeature.OnFire.LeavePopup;
using BRITEVEX.Machines.Slots.Components.SocialLiftFeature.SocialLiftBonusFeature;
using BRITEVEX.Machines.Slots.Components.SocialLiftFeature.SocialLiftPanelFeature;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure;
using BRITEVEX.Machines.Slots.Components.Tooltips;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Resource;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsAnimationFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Utils;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using Monosyne.Device;
using BackgroundSoundComponent = BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.BackgroundSoundComponent; // the machine configures it with a resource path and sound configuration

namespace BRITEVEX.Machines.Games.Game477
{
	/// <summary>
	/// Gives the multi-engine feature-manager slot its game-specific components; all the work
	/// happens in the two overrides, not in fields.
	/// </summary>
	public class SlotComponents477 : MultiDefaultSlotWithFeatureManagerComponents
	{
		/// <summary>
		/// Passes both arguments straight to the base class; slotContext may be left null.
		/// </summary>
		public SlotComponents477(ComponentFactory controllerContext, SlotContext slotContext = null)
			: base(controllerContext, slotContext)
		{
		}

		protected override void Register()
		{
			// The base list must exist first, because every Replace, InsertInsteadOf and
			// SetAliases below targets types that the base or an earlier line registered.
			base.Register();
			base.Append(typeof(BackgroundSoundComponent));
			base.Replace(typeof(BRITEVEX.Machines.Slots.Components.BottomPanelComponents.DefaultBottomPanelComponent), typeof(RubyVsPearlBottomPanelComponent), false);
			base.Replace(typeof(DefaultPayTableComponent), typeof(DynamicPayTableComponent), false);
			base.SetAliases(typeof(MultiEngineIconEnumeratorComponent), new[] { typeof(IMultiEngineIconEnumerator) });
			// One component is exposed under two extra types, so anything asking for the engine
			// switcher or the base reel engine gets this same registration.
			base.SetAliases(typeof(DefaultMultiEngineReelEngineComponent), new[] { typeof(IMultiEngineSwitcher), typeof(MultiEngineReelEngineComponent) });
			base.Replace(typeof(BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenRegularSpinAnimationComponent), typeof(RubyVsPearlRegularSpinAnimationComponent), false);
			base.Replace(typeof(BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenFreeSpinsAnimationComponent), typeof(RubyVsPearlFreeSpinsAnimationComponent), false);
			base.Replace(typeof(MultiEngineIconEnumeratorComponent), typeof(MultiEngineFakeReelsIconEnumeratorComponent), false);
			base.SetAliases(typeof(MultiEngineFakeReelsIconEnumeratorComponent), new[] { typeof(IMultiEngineIconEnumerator) });
			base.InsertInsteadOf(typeof(DefaultStartFreespinPopupComponent), typeof(StartFreeSpinsPopupComponent));
			base.InsertInsteadOf(typeof(EndFreespinPopupComponent), typeof(EndFreespinsPopupComponent));
			base.Replace(typeof(FreeSpinsBackgroundComponent), typeof(MultiEngineFreespinsBackgroundComponentV3), false);
			base.Replace(typeof(FreeSpinsIndicatorComponent), typeof(FixedFreeSpinsIndicatorComponent), false);
			base.Replace(typeof(DefaultPayTableComponent), typeof(DynamicPayTableComponent), false);
			base.Append(typeof(PersonalJackpotsComponent));
			base.Append(typeof(PersonalJackpotPanelManagerComponent));
			// Two detectors are appended under the same IBonusGameDetector type, one driven by
			// slot start and one by feature messages; the three rewards below share
			// IBonusGameReward the same way.
			base.AppendAs(typeof(BonusGameSlotStartDetectorComponent), typeof(IBonusGameDetector));
			base.AppendAs(typeof(BonusGameFeatureMessageDetectorComponent), typeof(IBonusGameDetector));
			base.AppendAs(typeof(BonusGameStorageComponent), typeof(IBonusGameStorage));
			base.AppendAs(typeof(BonusGameManagerComponent), typeof(BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts.IFeature));
			base.AppendAs(typeof(BonusGameFreeSpinsRewardComponent), typeof(IBonusGameReward));
			base.AppendAs(typeof(BonusGameReelArraysRewardComponent), typeof(IBonusGameReward));
			base.AppendAs(typeof(BonusGameCoinsRewardComponent), typeof(IBonusGameReward));
			base.Append(typeof(MultiEngineFreeSpinGameFieldsSwitcherComponent));
			// The game state machine is swapped for the game-specific one, which Configure later
			// gives icon replacers and a state machine factory.
			base.Replace(typeof(MultiEngineGameStateMachineWithFeatureManagerComponent), typeof(RubyVsPearlStateMachineComponent), false);
			base.Replace(typeof(FreeSpinsIndicatorComponent), typeof(CustomFreeSpinsIndicatorWithSingularComponent), false);
			base.AppendAs(typeof(SocialLiftBonusGameComponent), typeof(BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts.IFeature));
			base.Append(typeof(SocialLiftUserPanelComponent));
			base.Append(typeof(SocialLiftOnFireMultipliersComponent));
			base.Append(typeof(RubyVsPearlTooltipComponent));
			base.Append(typeof(RubyVsPearlTeamSelectionComponent));
			base.Replace(typeof(EmotionsGameComponent), typeof(RubyVsPearlEmotionsGameComponent), false);
			base.Replace(typeof(MultiEngineIconModelComponent), typeof(RubyVsPearlIconModelComponent), true);
			base.Append(typeof(RubyVsPearlWelcomeSoundComponent));
			base.Append(typeof(AnticipationComponent));
			base.Append(typeof(RemoteResourcesRequestorComponent));
			base.Append(typeof(TutorialTooltipComponent));
			base.Append(typeof(RemainingBonusPrizePopupComponent));
			base.Append(typeof(SocialBonusStateInfoComponent));
			base.Append(typeof(SocialBonusConfigComponent));
			base.InsertInsteadOf(typeof(MultiEngineNInRowPopupComponent), typeof(MultiEngineXInRowPopupComponent));
			// The replacing popup type is also exposed as the generic in-row popup type, so
			// lookups by that type find it.
			base.SetAliases(typeof(MultiEngineXInRowPopupComponent), new[] { typeof(XInRowPopupComponent) });
		}

		protected override void Configure()
		{
			// Base settings run first, so each callback below applies on top of the defaults.
			base.Configure();
			base.Configure<SocialLiftBonusGameComponent>(c =>
			{
				// The bonus counts as won when the response holds three or more icons with id 15;
				// for example, ids 15, 4, 15, 15 count 3 and pass, while two 15s fail.
				c.IsWonBonusFunc = (response =>
				{
					return response.Icons.Count((ReelLinePositionIconInfo item) => item.IconId == 15) > 2;
				});
				c.OnTriggerVibrationType = VibrateType.PressTick_Normal;
			});
			base.Configure<SocialBonusConfigComponent>(c => c.Bonuses = new[]
			{
				new SocialBonusType
				{
					Type = "RubyVsPearl",
					RewardId = (BonusTypeId)247
				}
			});
			base.Configure<TutorialTooltipComponent>(c =>
			{
				c.TooltipTriggerEventId = "TooltipTutorialInfo";
				c.FirstTimeSlotEnteringTutorialName = "SocialLiftFirstTimeSlotEntering";
			});
			// Each tooltip name registered here is used again by the show and hide triggers below.
			// The first number in each configuration is a duration: 4000 for the two smaller
			// tooltips and 5000 for the board. The progress popup and the board close on timeout,
			// and "tooltip" closes on click.
			base.ConfigureMerge<TooltipManagerComponent>(delegate(TooltipManagerComponent c)
			{
				c.AddTooltips(new[]
				{
					new Tooltip("social_bonus_progress_pop_up", new InternalTooltipContent("social_bonus_progress_pop_up"), new TooltipConfiguration(4000u, TooltipCloseBehaviourType.Timeout, false, "default", "show", "static", "idle", "hide")),
					new Tooltip("tooltip", new InternalTooltipContent("tooltip"), new TooltipConfiguration(4000u, TooltipCloseBehaviourType.Click, false, "default", "show", "static", "idle", "hide")),
					new Tooltip("tooltip_board", new InternalTooltipContent("tooltip_board"), new TooltipConfiguration(5000u, TooltipCloseBehaviourType.Timeout, false, "default", "show", "static", "idle", "hide"))
				});
				c.TriggersConfiguration.ShowOnTrigger("SocialBonusStartedEvent", new[]
				{
					"social_bonus_progress_pop_up"
				});
				c.TriggersConfiguration.ShowOnTrigger("tooltipShowInfo", new[]
				{
					"tooltip"
				});
				c.TriggersConfiguration.ShowOnTrigger("TooltipTutorialInfo", new[]
				{
					"tooltip_board"
				});
				// A spin hides all three tooltips, so none stays over the reels while they move.
				c.TriggersConfiguration.HideOnTrigger("SPIN_EVENT", new[]
				{
					"tooltip",
					"tooltip_board",
					"social_bonus_progress_pop_up"
				});
				// A close event hides only the progress popup; the other two rely on their
				// timeout, click or spin.
				c.TriggersConfiguration.HideOnTrigger("CloseTooltipEvent", new[]
				{
					"social_bonus_progress_pop_up"
				});
			});
			base.Configure(delegate(MultiEngineReelConfigComponent c)
			{
				// Registers engines 0 to 4, one per ReelMapping entry. ReelMapping therefore needs
				// at least five entries, and this count must match the five comparer indices and
				// the five fake reel configs below. Bounds.Y is passed before Bounds.X.
				for (int i = 0; i < 5; i++)
				{
					c.AddEngineConfig(i, RubyVsPearlConstants.ReelMapping[i].Bounds.Y, RubyVsPearlConstants.ReelMapping[i].Bounds.X, RubyVsPearlConstants.SlotParams, RubyVsPearlConstants.ReelMapping[i].WinLinesMapping);
				}
			});
			base.Configure(delegate(DefaultMultiEngineReelEngineComponent c)
			{
				// The detector gets the free spin mode id after integer division by 16 rather than
				// the raw id; for example, 37 becomes 2, and any id from 0 to 15 becomes 0.
				c.SetActivityDetector(new ActivityDetectorByFreeSpinModeId(RubyVsPearlConstants.FreeSpinModeIdMapping)
				{
					FreeSpinModeConverter = ((SpinResponseEx spinResponse) => spinResponse.FreeSpinModeId / 16)
				});
			});
			base.Configure(delegate(BackgroundSoundComponent c)
			{
				c.SetConfiguration(SoundActionConfig.CreateDefaultConfig());
				c.SetResourcePath("slot/sounds/background/scene.object");
			});
			AnticipationFeatureSet anticipatorFeature = new AnticipationFeatureSet(RubyVsPearlConstants.AnticipationConfigs, RubyVsPearlConstants.AnticipationGeometryList);
			anticipatorFeature.ExtendDataBuilder(new AnticipatorPredicatesAggregator(), null, null);
			// The stop-sound presenter gets a one-element int array holding 0. The twink
			// presenter's animation name is a format string filled at positions 2 and 3.
			anticipatorFeature.SetAnticipatorPresenters(new BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract.IAnticipatorPresenter[]
			{
				new StoppedOrderReelSoundOnStopAnticipatorPresenter(new int[1], false),
				new TwinkOnBounceAnticipatorReelPresenter("twink_reel_{2}_iconid_{3}", null, true)
			});
			base.Configure<MultiEngineFeatureBuilderComponent>(delegate(MultiEngineFeatureBuilderComponent c)
			{
				// Win line analysis takes the win line mapping of every reel mapping entry in
				// order, so its index lines up with the engine registered at the same index.
				c.WithFeatureSets(new BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore[]
				{
					new MultiEngineWinLineCombinationFeatureSet(RubyVsPearlConstants.ReelMapping.Select((MultiEngineReelMapping r) => r.WinLinesMapping).ToArray<WinLinesMapping>(), null, RubyVsPearlConstants.ScatterIconsIds, 5, null, null, true, null),
					anticipatorFeature,
					new IconAnimationFeatureSet(new int[]
					{
						1
					}, null, true, new IsIconsCountEnoughPredicate(2), null),
					new RubyVsPearlWildReelFeatureSet(),
					new FlySocialCoinsFeatureSet(RubyVsPearlConstants.SocialCoinsIds)
				});
				// Beyond the defaults, feature analysis also runs when "FreeSpinsAwardProceed" is
				// raised.
				c.WithAnalyzeOnEvents(new[]
				{
					"FreeSpinsAwardProceed"
				});
			});
			base.Configure(delegate(PersonalJackpotsComponent c)
			{
				c.KeysByMachineId = RubyVsPearlConstants.PersonalJackpotKeysByMachineId;
			});
			base.Configure(delegate(PersonalJackpotPanelManagerComponent c)
			{
				// The jackpot panel manager handles only the "BRITEVEX.SocialBonus" topic.
				c.HandleTopics = new[]
				{
					"BRITEVEX.SocialBonus"
				};
			});
			base.Configure(delegate(BonusGameSlotStartDetectorComponent c)
			{
				// Bonus games are detected from the slot start message and only for the type
				// "RubyVsPearl".
				c.SetSlotStartType(SlotStartDetectorType.SlotStartMessage);
				c.SetBonusGameTypes(new[]
				{
					"RubyVsPearl"
				});
			});
			base.Configure(delegate(RubyVsPearlStateMachineComponent c)
			{
				// When game fields switch, the random view replacer runs first and then the
				// no-win-lines replacer, in array order. At slot start the same two run, followed
				// by a wild reel replacer built from the fake wild reel mapping pairs and the free
				// spin game fields.
				c.IconReplacerOnGameFieldsSwitch = new ComplexIconReplacer(new IIconReplacer[]
				{
					new RandomViewReelsReplacer(RubyVsPearlConstants.CommonIconsIds, RubyVsPearlConstants.GameFields),
					new NoWinLinesIconReplacer(RubyVsPearlConstants.CommonIconsIds, RubyVsPearlConstants.GameFields)
				});
				c.IconReplacerOnStartSlot = new ComplexIconReplacer(new IIconReplacer[]
				{
					new RandomViewReelsReplacer(RubyVsPearlConstants.CommonIconsIds, RubyVsPearlConstants.GameFields),
					new NoWinLinesIconReplacer(RubyVsPearlConstants.CommonIconsIds, RubyVsPearlConstants.GameFields),
					new MultiEngineWithWildReelsIconReplacer(RubyVsPearlConstants.FsGameFields, RubyVsPearlConstants.FakeWildReelsMapping.ToArray<KeyValuePair<int, int[]>>(), 2)
				});
				// The factory builds a new state machine each time it is called, from the game,
				// pulse, requester and provider it is handed.
				c.SetStateMachineFunc((game, pulse, requester, provider) => new IdleToBeginFsGameStateMachine<SpinResponseEx>(game, pulse, requester, provider));
				c.UseLockControlManager = true;
			});
			base.Configure(delegate(RubyVsPearlBottomPanelComponent c)
			{
				c.UseLockControlManager = true;
			});
			base.Configure(delegate(StartFreeSpinsPopupComponent c)
			{
				c.SetStartPopupBuilder(new RubyVsPearlStartFreeSpinsPopupBuilder("slot/popups/freespins/start.object"));
			});
			base.Configure(delegate(EndFreespinsPopupComponent c)
			{
				// Both the win and the lose end popups load from the same object path; only the
				// builder instance differs.
				c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
				c.SetLoseEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
				// The end popup formats its values with the simple range format preset.
				c.Formatter = new RangeFormatContainer(RangeFormatterInfoPresets.SimpleRangeFormatContainer);
			});
			base.Configure(delegate(MultiEngineFreespinsBackgroundComponentV3 c)
			{
				c.SetStates(CommonConstants.FreespinsElementsStateNames);
			});
			base.Configure(delegate(IconRenderObjectComponent c)
			{
				// The single-engine render components and each of the five engine indices below
				// get their own comparer factory instance, all built from the same comparer infos.
				c.SetIconComparerFactory(new GroupIconComparerFactory(RubyVsPearlConstants.IconComparerInfos));
			});
			base.Configure(delegate(AnimIconRenderObjectComponent c)
			{
				c.SetIconComparerFactory(new GroupIconComparerFactory(RubyVsPearlConstants.IconComparerInfos));
			});
			base.Configure(delegate(MultiEngineIconRenderObjectComponent c)
			{
				c.SetIconComparerFactory(0, new GroupIconComparerFactory(RubyVsPearlConstants.IconComparerInfos));
				c.SetIconComparerFactory(1, new GroupIconComparerFactory(RubyVsPearlConstants.IconComparerInfos));
				c.SetIconComparerFactory(2, new GroupIconComparerFactory(RubyVsPearlConstants.IconComparerInfos));
				c.SetIconComparerFactory(3, new GroupIconComparerFactory(RubyVsPearlConstants.IconComparerInfos));
				c.SetIconComparerFactory(4, new GroupIconComparerFactory(RubyVsPearlConstants.IconComparerInfos));
			});
			base.Configure(delegate(MultiEngineAnimIconRenderObjectComponent c)
			{
				c.SetIconComparerFactory(0, new GroupIconComparerFactory(RubyVsPearlConstants.IconComparerInfos));
				c.SetIconComparerFactory(1, new GroupIconComparerFactory(RubyVsPearlConstants.IconComparerInfos));
				c.SetIconComparerFactory(2, new GroupIconComparerFactory(RubyVsPearlConstants.IconComparerInfos));
				c.SetIconComparerFactory(3, new GroupIconComparerFactory(RubyVsPearlConstants.IconComparerInfos));
				c.SetIconComparerFactory(4, new GroupIconComparerFactory(RubyVsPearlConstants.IconComparerInfos));
			});
			base.Configure(delegate(MultiEngineFakeReelsIconEnumeratorComponent c)
			{
				// CreateListOf calls the delegate once for each of the five indices, so every
				// engine gets a separate config object. The index argument itself is not used, so
				// all five configs are set up the same way, in symbol mode with empty mode
				// modifiers.
				c.Configs = EnumerableHelper.CreateListOf<FakeReelsConfig>(delegate(int index)
				{
					return new FakeReelsConfig(new DefaultReelsConfigProvider(null), new RubyVsPearlRulesConfigProvider(), new DefaultReelSetBuilder(), new DefaultRulesChainBuilder(), ReelsModeType.Symbol, new SymbolIconEnumeratorProvider(), new FakeReelModeTypeSelector(FakeReelModeTypeSelector.EmptyModifier, FakeReelModeTypeSelector.EmptyModifier));
				}, 5).ToArray<FakeReelsConfig>();
			});
			base.SetAliases(typeof(MultiEngineFakeReelsIconEnumeratorComponent), new[] { typeof(IMultiEngineIconEnumerator) });
			base.Configure(delegate(RemoteResourcesRequestorComponent c)
			{
				// These two tags name the remote resources that the requester fetches for the
				// social bonus and the lift bonus panel.
				c.RemoteResourcesTags = new List<string>
				{
					"ruby_vs_pearl_social_bonus",
					"social_lift_bonus_panel"
				};
			});
			base.Configure(delegate(MultiEngineXInRowPopupComponent c)
			{
				// The in-row popup is not shown while free spins are running.
				c.ShowDuringFreeSpins = false;
			});
			base.Configure(delegate(SocialBonusStateInfoComponent c)
			{
				c.TooltipTriggerEventId = "SocialBonusStartedEvent";
			});
			// The exit popup assistant is appended as IExitPopupAssistant here in Configure, after
			// every other setting, rather than in Register.
			base.AppendAs(typeof(OnFireExitPopupAssistantComponent), typeof(IExitPopupAssistant));
		}
	}
}
