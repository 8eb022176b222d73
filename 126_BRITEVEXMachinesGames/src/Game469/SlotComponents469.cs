/*
 * Assembles and configures the component set for slot game 469 on top of the multi-engine,
 * feature-manager slot base. The constructor copies the game's configuration tables from
 * VeniceJackpotConstants into protected fields. Register then edits the inherited component list
 * by removing, replacing and appending types, many of them cash-slot or VeniceJackpot variants.
 * Configure sets options on components that Register put in place, reading those fields. Several
 * values are shared across components: the personal jackpot key table feeds three of them, the
 * slots context feeds two, and the icon comparer infos feed two.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Games.Game469.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game469.Slot.CoinGrabFeature;
using BRITEVEX.Machines.Games.Game469.Slot.DelayJackpotAnticipationFeature;
using BRITEVEX.Machines.Games.Game469.Slot.GameStateMachine;
using BRITEVEX.Machines.Games.Game469.Slot.Icons;
using BRITEVEX.Machines.Games.Game469.Slot.LastIconAnticipationFeature;
using BRITEVEX.Machines.Games.Game469.Slot.StartFreeSpinsPopup;
using BRITEVEX.Machines.Games.Game469.Slot.Tooltip;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors;
using BRITEVEX.Machines.Slots.Components.BonusGame.Rewards;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.PopupBuilder;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.Tooltips;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Resource;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Composite;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCash;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MegaWin;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.NInRow;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsActions;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinBackgroundSound;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Sound;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Provider;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.EventSystem;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.JoiningExpandingWild;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.Respin;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Slots.RespinsSlot;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Games.Game469 {
	internal class SlotComponents469 : MultiDefaultSlotWithFeatureManagerComponents {
		/// <summary>
		/// Used in three places, and they all receive this same dictionary: the personal jackpot
		/// popup builder, the coin grab feature set and PersonalJackpotsComponent.
		/// </summary>
		protected Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId;

		/// <summary>
		/// Passed twice to the icon model factory setup in Configure, once to the inner
		/// VeniceJackpot factory and once to the outer MappedIconModelFactory.
		/// </summary>
		protected KeyValuePair<int, int>[] SoundMapping;

		/// <summary>
		/// Shared by the comparer factories of both icon render object components, for engine index
		/// 0.
		/// </summary>
		protected GroupsIconComparerInfo[] IconComparerInfos;

		protected CashSlotMultiReelActionDataBuilderContext VeniceJackpotMultiReelActionDataBuilderContext;

		/// <summary>
		/// This array pairs with RegularSpinSourceIconReplace and feeds the regular-spin
		/// CashSlotIconReplacer; the ReSpin pair below feeds the respin replacer.
		/// </summary>
		protected int[] RegularSpinTargetIconReplace;

		protected int[][] RegularSpinSourceIconReplace;

		protected int[] ReSpinTargetIconReplace;

		protected int[][] ReSpinSourceIconReplace;

		/// <summary>
		/// Given to both the state machine and the icon enumerator, so both work from the same
		/// context object.
		/// </summary>
		protected CashSlotContext VeniceJackpotSlotsContext;

		protected int WildIconId;

		/// <summary>
		/// Handed to BonusGameSlotStartDetectorComponent in Configure.
		/// </summary>
		protected string[] BonusGameTypes;

		protected SlotParams SlotParamsDefault;

		/// <summary>
		/// Copies every configuration value from VeniceJackpotConstants except WildIconId, which is
		/// set directly. Configure uses these fields, not the constants, for the values they hold.
		/// </summary>
		public SlotComponents469(ComponentFactory controllerContext, SlotContext slotContext)
			: base(controllerContext, slotContext) {
			PersonalJackpotKeysByMachineId = VeniceJackpotConstants.PersonalJackpotKeysByMachineId;
			SlotParamsDefault = VeniceJackpotConstants.SlotParamsDefault;
			SoundMapping = VeniceJackpotConstants.SoundMapping;
			IconComparerInfos = VeniceJackpotConstants.IconComparerInfos;
			VeniceJackpotMultiReelActionDataBuilderContext = VeniceJackpotConstants.VeniceJackpotMultiReelActionDataBuilderContext;
			RegularSpinTargetIconReplace = VeniceJackpotConstants.RegularSpinTargetIconReplace;
			RegularSpinSourceIconReplace = VeniceJackpotConstants.RegularSpinSourceIconReplace;
			ReSpinTargetIconReplace = VeniceJackpotConstants.ReSpinTargetIconReplace;
			ReSpinSourceIconReplace = VeniceJackpotConstants.ReSpinSourceIconReplace;
			VeniceJackpotSlotsContext = VeniceJackpotConstants.VeniceJackpotSlotsContext;
			// Used only as the wild icon given to JoiningExpandingWildIconReplacer in Configure.
			WildIconId = 3;
			BonusGameTypes = VeniceJackpotConstants.BonusGameTypes;
		}

		/// <summary>
		/// Starts from the base registration and then edits it step by step, so each Remove or
		/// Replace here acts on what the base or an earlier line registered.
		/// </summary>
		protected override void Register() {
			base.Register();
			// The multi-engine feature builder is dropped and the cash-slot builder is appended as
			// IAnalyzeResponse in its place. Configure later sets that builder's feature sets and
			// analysis events.
			Remove(typeof(MultiEngineFeatureBuilderComponent));
			AppendAs(
				typeof(CashSlotFeatureBuilderComponent),
				typeof(IAnalyzeResponse)
			);
			Replace(typeof(MultiEngineNInRowPopupComponent), typeof(CashSlotMultiEngineNInRowPopupComponent));
			Replace(typeof(MegaWinPopupComponent), typeof(CashSlotMegaWinPopupComponent));
			Replace(typeof(DefaultBottomPanelComponent), typeof(CashSlotFaceliftBottomPanelComponent));
			Append(typeof(VeniceJackpotRespinAnimationComponent));
			Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(VeniceJackpotRegularSpinAnimationComponent));
			Replace(typeof(DataDrivenScatterAnimationComponent), typeof(VeniceJackpotScatterAnimationComponent));
			Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(CashSlotFreeSpinsAnimationComponent));
			Replace(typeof(DefaultStartFreespinPopupComponent), typeof(VeniceJackpotStartFreespinsPopupComponent));
			Replace(typeof(EndFreespinPopupComponent), typeof(CustomPathEndFreespinsPopupComponent));
			Replace(typeof(FreeSpinsIndicatorComponent), typeof(CashSlotFreeSpinsIndicatorComponent));
			Remove(typeof(FreeSpinsBackgroundComponent));
			// This call, and the other Replace calls that pass true, use the three-argument
			// overload. The rest use the two-argument form.
			Replace(typeof(DefaultMultiEngineReelEngineComponent), typeof(CashSlotReelEngineComponent), true);
			Replace(typeof(MultiEngineGameStateMachineWithFeatureManagerComponent), typeof(VeniceJackpotStateMachineComponent), true);
			Replace(typeof(MultiEngineIconEnumeratorComponent), typeof(CashSlotMultiEngineIconEnumeratorComponent), true);
			// After the replacement, the cash-slot enumerator is also aliased as
			// IMultiEngineIconEnumerator, so code that looks the enumerator up by that interface
			// gets this component.
			SetAliases(typeof(CashSlotMultiEngineIconEnumeratorComponent), new[] { typeof(IMultiEngineIconEnumerator) });
			Replace(typeof(MultiEngineIconRenderObjectComponent), typeof(CashSlotMultiEngineIconRenderObjectComponent), true);
			Append(typeof(IconMultiReelActionSourceComponent));
			Replace(typeof(ReelsActionSourceComponent), typeof(CashSlotMultiReelsActionSourceComponent));
			// The generic reels action data builder is removed. Its role is split among the icon
			// and multi-reel passive logic builders and the selector appended just after it.
			Remove(typeof(MultiEngineReelsActionDataBuilderComponent));
			AppendAs(typeof(CashSlotIconMultiReelActionDataBuilderPassiveLogicComponent), typeof(IconMultiReelActionDataBuilderPassiveLogicComponent));
			AppendAs(typeof(CashSlotMultiReelActionDataBuilderPassiveLogicComponent), typeof(MultiReelActionDataBuilderPassiveLogicComponent));
			Append(typeof(CashSlotMultiReelDataBuilderSelectorComponent));
			// Appended under the base engine event system type, so lookups by
			// BaseEngineEventSystemComponent resolve to the multi-independent-reel version.
			AppendAs(typeof(MultiIndependentReelEngineEventSystemComponent), typeof(BaseEngineEventSystemComponent));
			Replace(typeof(ShowLinesComponent), typeof(CashSlotShowLinesComponent));
			Append(typeof(CashSlotUpdateCounterFeatureComponent));
			Append(typeof(CashSlotSoundAnticipationComponent));
			Replace(typeof(EmotionsGameComponent), typeof(PostponedCustomEmotionSoundsComponent));
			// Respin support is added as a pair: a requestor here and an autospin replacement on
			// the next line.
			Append(typeof(RespinsRequestorComponent));
			Replace(typeof(AutospinComponent), typeof(RespinAutospinComponent));
			AppendAs(typeof(CashSlotPostponedConditionComponent), typeof(PostponedConditionComponent));
			Replace(typeof(EndSpinCompositeEventHandlerComponent), typeof(PostponedCompositePanelessEventHandlerComponent));
			Append(typeof(WelcomeSoundComponent));
			Append(typeof(CashSlotFreeSpinsSoundWithStatesComponent));
			Append(typeof(CashSlotAutoSpinsBackgroundSoundWithStatesComponent));
			Replace(typeof(HmbChainPriorityController), typeof(HmbChainPriorityFeatureStatesRespinController));
			// Bonus game wiring: a slot start detector and a remote detector both register as
			// IBonusGameDetector. Free spins and respins rewards register as IBonusGameReward, and
			// storage and the manager are added too.
			AppendAs(typeof(BonusGameSlotStartDetectorComponent), typeof(IBonusGameDetector));
			// The existing IIgnoreBonusGame registration is removed first.
			// StartExternalBonusGameComponent then takes over that role through the aliases on the
			// next lines, together with IStartBonusGameHandler.
			Remove(typeof(IIgnoreBonusGame));
			Append(typeof(StartExternalBonusGameComponent));
			SetAliases(typeof(StartExternalBonusGameComponent), new[] { typeof(IIgnoreBonusGame), typeof(IStartBonusGameHandler) });
			AppendAs(typeof(RemoteBonusGameDetectorComponent), typeof(IBonusGameDetector));
			AppendAs(typeof(BonusGameFreeSpinsRewardComponent), typeof(IBonusGameReward));
			AppendAs(typeof(BonusGameRespinsRewardComponent), typeof(IBonusGameReward));
			AppendAs(typeof(BonusGameStorageComponent), typeof(IBonusGameStorage));
			// The bonus game manager joins the components registered as IFeature.
			AppendAs(typeof(BonusGameManagerComponent), typeof(IFeature));
			Append(typeof(VeniceJackpotTooltipComponent));
			// Each AddShowPopupCommandBuilder pairs an event name with the builder for the popup
			// scene it shows. The jackpot builder takes the personal jackpot key table instead of
			// a scene path.
			Append<ShowPopupComponent>(context =>
				{
					context.AddShowPopupCommandBuilder("ShowMoneyCasePopupEvent", new SimplePopupCommandBuilder("slot/popups/freespins/win/MoneyCase.object"));
					context.AddShowPopupCommandBuilder("ShowWelcomeCoinGrabPopupEvent", new CashSlotWelcomeCoinGrabShowPopupCommandBuilder("slot/popups/freespins/win/CoinGrab.object"));
					// The coin grab win builder is the only one given a RangeFormatContainer built
					// from the SimpleRangeFormatContainer preset, next to its scene path.
					context.AddShowPopupCommandBuilder(
						"ShowWinCoinGrabPopupEvent",
						new CashSlotCoinGrabShowWinPopupCommandBuilder(new RangeFormatContainer(RangeFormatterInfoPresets.SimpleRangeFormatContainer), "slot/popups/freespins/win/MoneyCaseWin.object")
					);
					context.AddShowPopupCommandBuilder("ShowLoseCoinGrabPopupEvent", new CashSlotCoinGrabLosePopupCommandBuilder("slot/popups/freespins/lose/scene.object"));
					context.AddShowPopupCommandBuilder(
						"ReelsJackpotShowPopupEvent",
						new PersonalJackpotShowPopupCommandBuilder(new SimpleRangeFormatContainer(), PersonalJackpotKeysByMachineId)
					);
					context.AddShowPopupCommandBuilder("ShowGrandJackpotPopupEvent", new CashSlotGrandJackpotShowWinPopupCommandBuilder("slot/popups/jackpotGrand/scene.object"));
					context.UseGlobalViewContext = true;
				}
			);
			// Totals the bet through CompositeTotalBetComponent instead of the stub. The constant
			// feature bet component is registered as IFeatureBet next to it.
			Replace(typeof(StubCompositeTotalBetComponent), typeof(CompositeTotalBetComponent), true);
			AppendAs(typeof(ConstantsFeatureBetComponent), typeof(IFeatureBet));
			Append(typeof(PersonalJackpotsComponent));
			Replace(typeof(DefaultPayTableComponent), typeof(DynamicPayTableComponent));
		}

		/// <summary>
		/// Applies game-specific settings after the base configuration, which lets later lambdas
		/// here override earlier base values on the same component.
		/// </summary>
		protected override void Configure() {
			base.Configure();
			Configure<BonusGameManagerComponent>(
				c =>
				{
					// The bonus manager does not start a bonus by guid on its own.
					// StartExternalBonusGameComponent is set to use the manager and to resume on
					// recovery.
					c.StartBonusByGuidIfPossible = false;
				}
			);
			Configure<StartExternalBonusGameComponent>(
				c =>
				{
					c.UseBonusManager = true;
					c.ResumeOnBonusRecovery = true;
				}
			);
			Configure<CashSlotFeatureBuilderComponent>(
				c =>
				{
					// The feature sets for the cash-slot builder are listed here.
					// FastCashIconIndexes is shared by the fast cash and win lines sets.
					// ExpandingWilds is shared by the win lines and joining expanding wild sets.
					// ExpandingWildFeatureConfig also reaches the state machine's expanding wild
					// icon replacer.
					c.WithFeatureSets(
						new FeatureSetBaseCore[] {
							new CashSlotFastCashFeatureSet(2, VeniceJackpotConstants.FastCashIconIndexes),
							new CashSlotWinLinesFeatureSet(2, VeniceJackpotConstants.FastCashIconIndexes, VeniceJackpotConstants.ExpandingWilds),
							new CashSlotRespinFeatureSet(false),
							new JoiningExpandingWildFeatureSet(VeniceJackpotConstants.ExpandingWildFeatureConfig, VeniceJackpotConstants.ExpandingWilds, false),
							new CashSlotAnticipationFeatureSet(VeniceJackpotConstants.AnticipationConfigs, VeniceJackpotConstants.AnticipationGameFieldsGeometryList),
							new VeniceJackpotCoinGrabFeatureSet(PersonalJackpotKeysByMachineId),
							new CashSlotRespinBackgroundSoundFeatureSet(new CashSlotSoundChangeConditionForStickyIcons(13).SoundChangeCondition),
							new LastIconAnticipationFeatureSet("slot/popups/lastIconInRowAnticipation/scene.object"),
							new DelayJackpotAnticipationFeatureSet("slot/popups/delayJackpotAnticipation/scene.object")
						}
					);
					// Names the events on which the feature builder analyzes features.
					c.WithAnalyzeOnEvents(
						new[] {
							"RebuildAllFeatures",
							"BonusGameAwardedWithRepinsEventId"
						}
					);
				}
			);
			Configure<CashSlotMultiEngineNInRowPopupComponent>(
				c =>
				{
					// Turns off the N-in-row popup while free spins are running.
					c.ShowDuringFreeSpins = false;
				}
			);
			Configure<MultiEngineReelConfigComponent>(
				c =>
				{
					// Two engine configurations are registered. They differ in slot params
					// (SlotParamsDefault versus SlotParamsIndependent) and in their
					// WinLinesMapping arguments.
					c.AddEngineConfig(
						0,
						0,
						0,
						SlotParamsDefault,
						new WinLinesMapping(1, 50)
					);
					c.AddEngineConfig(
						1,
						0,
						0,
						VeniceJackpotConstants.SlotParamsIndependent
						, new WinLinesMapping(0, 0)
					);
				}
			);
			Configure<CashSlotFaceliftBottomPanelComponent>(
				c =>
				{
					// The presenter factory receives two lists of feature names. The first
					// includes "Respin" and the second does not.
					c.PresenterFactory = new CashSlotFaceliftBottomPanelPresenterFactory(
						new[] {
							"Expanding Wild",
							"Respin",
							"CoinsGrabFeature"
						},
						new[] {
							"Expanding Wild",
							"CoinsGrabFeature"
						}
					);
					// The bottom panel and the state machine both set the same pair of lock
					// control manager flags.
					c.UseLockControlManager = true;
					c.SafeUnlockControlManager = true;
				}
			);
			Configure<VeniceJackpotStateMachineComponent>(
				c =>
				{
					// The respin, regular-spin and expanding wild replacers are combined in that
					// order. Only the respin CashSlotIconReplacer gets the extra argument 1.
					c.IconReplacer =
						new ComplexIconReplacer(
							new CashSlotIconReplacer(ReSpinTargetIconReplace, ReSpinSourceIconReplace, 1),
							new CashSlotIconReplacer(RegularSpinTargetIconReplace, RegularSpinSourceIconReplace),
							new JoiningExpandingWildIconReplacer(WildIconId, VeniceJackpotConstants.ExpandingWildFeatureConfig, new[] { 0 })
						);
					// This is the same context object given to
					// CashSlotMultiEngineIconEnumeratorComponent just below.
					c.CashSlotsContext = VeniceJackpotSlotsContext;
					c.UseLockControlManager = true;
					c.SafeUnlockControlManager = true;
				}
			);
			Configure<CashSlotMultiEngineIconEnumeratorComponent>(
				c => { c.CashSlotsContext = VeniceJackpotSlotsContext; }
			);
			Configure<CashSlotMultiReelActionDataBuilderPassiveLogicComponent>(
				c =>
				{
					// The multi-reel passive logic builder takes its context from the field filled
					// in the constructor.
					c.Context = VeniceJackpotMultiReelActionDataBuilderContext;
				}
			);
			Configure<CashSlotMultiEngineIconRenderObjectComponent>(
				c =>
				{
					// Both render object components get a GroupIconComparerFactory for engine
					// index 0, built from the same IconComparerInfos. Changing those infos
					// therefore affects static and animated icon rendering together.
					c.SetIconComparerFactory(
						0,
						new GroupIconComparerFactory(IconComparerInfos)
					);
				}
			);
			Configure<MultiEngineAnimIconRenderObjectComponent>(
				c =>
				{
					c.SetIconComparerFactory(
						0,
						new GroupIconComparerFactory(IconComparerInfos)
					);
				}
			);
			Configure<CashSlotReelEngineComponent>(
				c =>
				{
					// The reel engine gets a CashSlotIsActiveDetector in place of whatever
					// detector it had before.
					c.SetActivityDetector(new CashSlotIsActiveDetector());
				}
			);
			Configure<MultiEngineIconModelComponent>(
				c =>
				{
					// Nests a VeniceJackpotMappedIconModelFactory inside a MappedIconModelFactory
					// that also takes the icon mapping. SoundMapping is passed to both layers.
					c.SetIconModelFactory(
						new MappedIconModelFactory(
							new VeniceJackpotMappedIconModelFactory(100, SoundMapping),
							VeniceJackpotConstants.IconMapping,
							SoundMapping
						)
					);
				}
			);
			Configure<BonusGameSlotStartDetectorComponent>(
				c =>
				{
					// The start detector uses BonusGameTypes from the constructor and the NON_SLOT
					// start type.
					c.SetBonusGameTypes(BonusGameTypes);
					c.SetSlotStartType(SlotStartDetectorType.NON_SLOT);
				}
			);
			// Unlike the other calls here, this one goes through ConfigureMerge. It adds the
			// jackpot tooltip, shows it on the "tooltip_touch" trigger and hides it on
			// "SPIN_EVENT".
			ConfigureMerge<TooltipManagerComponent>(
				c =>
				{
					c.AddTooltips(
						new Tooltip(
							"tooltip_jackpot",
							new InternalTooltipContent("tooltip_jackpot"),
							new TooltipConfiguration(
								5000,
								TooltipCloseBehaviourType.HideIfNotExpanded
							)
						)
					);
					c.TriggersConfiguration.ShowOnTrigger("tooltip_touch", "tooltip_jackpot");
					c.TriggersConfiguration.HideOnTrigger("SPIN_EVENT", "tooltip_jackpot");
				}
			);
			Configure<CustomPathEndFreespinsPopupComponent>(
				c =>
				{
					// Sets the win popup scene path used by the custom end-of-free-spins popup
					// component, which Register put in place.
					c.SetWinPopupPath("slot/popups/freespins/win/win.object");
				}
			);
			Configure<VeniceJackpotRespinAnimationComponent>(
				c =>
				{
					// The respin and regular-spin animation components both get the same
					// JackpotFeatureId value.
					c.JackpotFeatureId = string.Empty;
				}
			);
			Configure<VeniceJackpotRegularSpinAnimationComponent>(
				c =>
				{
					c.JackpotFeatureId = string.Empty;
				}
			);
			Configure<PersonalJackpotsComponent>(
				c =>
				{
					// The same key table already passed to the popup builder and the coin grab
					// feature set.
					c.KeysByMachineId = PersonalJackpotKeysByMachineId;
				}
			);
		}
	}
}
