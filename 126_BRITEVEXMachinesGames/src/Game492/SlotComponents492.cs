/*
 * Builds the component set for one multi-engine cash-slot game. Register starts from the base
 * class's list, then swaps several base components for cash-slot or respin variants, appends
 * game-specific ones and removes two. Configure then sets fields on these components through
 * lambdas, including the icon replacers, icon comparers, engine configs, feature sets, popups,
 * tooltips and jackpot panels. Many names are linked across the two methods: most types configured
 * here are the ones Register replaces or appends, and several event and trigger strings have to
 * match exactly between components.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Device;
using Monosyne.Strings.Translations;
using Monosyne.Strings.Translations.Formatters;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Machines.Games.Game492.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab;
using BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab.IconsAnimation;
using BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab.Popups;
using BRITEVEX.Machines.Games.Game492.Slot.FlyIcons;
using BRITEVEX.Machines.Games.Game492.Slot.RespinFeature;
using BRITEVEX.Machines.Games.Game492.Slot.Tooltip;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.FeatureBet;
using BRITEVEX.Machines.Slots.Components.FeatureForce;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
using BRITEVEX.Machines.Slots.Components.ManualExit.ExitAssistant;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.SocialLiftFeature;
using BRITEVEX.Machines.Slots.Components.SocialLiftFeature.OnFire.LeavePopup;
using BRITEVEX.Machines.Slots.Components.SocialLiftFeature.OnFire.Multiplier;
using BRITEVEX.Machines.Slots.Components.SocialLiftFeature.SocialLiftBonusFeature;
using BRITEVEX.Machines.Slots.Components.SocialLiftFeature.SocialLiftPanelFeature;
using BRITEVEX.Machines.Slots.Components.WinLines.Config;
using BRITEVEX.Machines.Slots.Components.WinLines.Config.Contracts;
using BRITEVEX.Machines.Slots.Components.WinLines.Config.Implementations;
using BRITEVEX.Machines.Slots.Components.WinLines.WinLinesTable;
using BRITEVEX.Machines.Slots.Components.WinLines.WinLinesTable.Contracts;
using BRITEVEX.Machines.Slots.Components.WinLines.WinLinesTable.Implementations;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Twink;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Twink.Contract;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Composite;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCash;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.NInRow;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsActions;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinBackgroundSound;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Sound;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.UIComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.EventSystem;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.JoiningExpandingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Components;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Slots.RespinsSlot;
using BRITEVEX.Machines.Slots.RespinsSlot.Config;
using BRITEVEX.Machines.Slots.Components.Tooltips;
using BRITEVEX.Machines.Slots.Components.Tooltips.Contracts;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Resource;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
using BRITEVEX.Machines.SlotEngine.Builders;

namespace BRITEVEX.Machines.Games.Game492
{
    /// <summary>
    /// Holds no state of its own; it only overrides the two setup hooks, and each override calls
    /// the base version before adding game-specific changes.
    /// </summary>
    public class SlotComponents492 : MultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Passes both arguments straight to the base constructor, which keeps them.
        /// </summary>
        public SlotComponents492(ComponentFactory controllerContext, BRITEVEX.Machines.Slots.Components.Infra.SlotContext slotContext)
            : base(controllerContext, slotContext)
        {
        }
        
        /// <summary>
        /// Each Configure&lt;T&gt; call hands over a lambda that receives a T and sets its fields;
        /// most of these types are appended or swapped in by Register below, so removing a
        /// registration there leaves its lambda here without its component.
        /// </summary>
        protected override void Configure()
        {
            // Runs first so the base class's configuration steps are set up before the
            // game-specific lambdas that follow.
            base.Configure();

            Configure<SocialBonusConfigComponent>(c =>
            {
                // Declares a single social bonus, mapping the type string to one reward id.
                c.Bonuses = new[] { new SocialBonusType() { Type = "molezilla", RewardId = BonusTypeId.BTM248_43} };
            });

            Configure<SocialLiftBonusGameComponent>(c =>
            {
                // The bonus counts as won when more than two icons in the response have IconId 12.
                // For example, three such icons give 3 > 2, so true; two give false; an empty icon
                // list counts 0, so false. A null Icons list would make LINQ Count throw.
                c.IsWonBonusFunc = response => response.Icons.Count(item => item.IconId == 12) > 2;
                c.OnTriggerVibrationType = VibrateType.VeryShort;
            });

            Configure<MolezillaRespinAnimationComponent>(c =>
            {
                c.JackpotFeatureId = string.Empty;
                c.DelayBeforeRespinBegin = 500;
            });

            Configure<CashSlotMultiEngineIconEnumeratorComponent>(c =>
            {
                c.CashSlotsContext = MolezillaConstants.MolezillaSlotsContext;
            });

            Configure<CashSlotMultiEngineDataDrivenGameStateMachineComponent>(c =>
            {
                // Combines two cash-slot replacers. One is built from the respin target and source
                // constants (the source set excludes fast-cash icons) with a trailing 1. The other
                // is built from the regular-spin constants with a trailing 0.
                c.IconReplacer = new ComplexIconReplacer( 
                    new CashSlotIconReplacer(
                        MolezillaConstants.ReSpinTargetIconReplace, 
                        MolezillaConstants.ReSpinSourceIconReplaceWithoutFastCashIcons, 
                        1),
                    new CashSlotIconReplacer(
                        MolezillaConstants.RegularSpinTargetIconReplace, 
                        MolezillaConstants.RegularSpinSourceIconReplace, 
                        0));
                c.CashSlotsContext = MolezillaConstants.MolezillaSlotsContext;
                // The bottom panel component further down sets the same lock-control flag.
                c.UseLockControlManager = true;
            });

            Configure<CashSlotMultiEngineIconRenderObjectComponent>(c =>
            {
                // Indices 0 and 1 each get their own factory instance, both built from the same
                // comparer infos.
                c.SetIconComparerFactory(
                    0, new GroupIconComparerFactory(MolezillaConstants.IconComparerInfos));
                c.SetIconComparerFactory(
                    1, new GroupIconComparerFactory(MolezillaConstants.IconComparerInfos));
            });

            Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
            {
                // Only index 0 is set for the animated icon render component, unlike the two
                // indices set just above.
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(MolezillaConstants.IconComparerInfos));
            });

            // Built outside any lambda so the same instance can be passed into the feature
            // builder's list below.
            var anticipationFeatureSet = new AnticipationFeatureSet(MolezillaConstants.AnticipationConfigs, MolezillaConstants.AnticipationGameFieldsGeometryList);
            // The aggregator is the only argument supplied; the other two are passed as null.
            anticipationFeatureSet.ExtendDataBuilder(new AnticipatorPredicatesAggregator(),null, null);
            // Order of presenters in this array is the order they are given to the set: first the
            // reel-stop sound presenter (array {0}, flag true), then the twink presenter, whose
            // name template uses only placeholders {2} and {3}.
            anticipationFeatureSet.SetAnticipatorPresenters(new IAnticipatorPresenter[]
            {
                new StoppedOrderReelSoundOnBounceAnticipatorPresenter(new[] { 0 }, true),
                new TwinkOnBounceAnticipatorReelPresenter("twink_reel_{2}_iconid_{3}")
            });
            // Register removes MultiEngineFeatureBuilderComponent and appends this builder as
            // IAnalyzeResponse, so the feature sets listed here are the ones this builder holds.
            Configure<CashSlotFeatureBuilderComponent>(c =>
            {
                // The fast-cash and win-lines sets take the same integer and the same fast-cash
                // icon index list, so changing one of them likely needs the other changed too; the
                // respin background sound set is given null.
                c.WithFeatureSets(
                    anticipationFeatureSet,

                    new MolezillaCoinsGrabFeatureSet(),
                    new MolezillaCashSlotRespinFeatureSet(),
                    new MolezillaFlyIconsFeatureSet(MolezillaConstants.SocialIconsIds),
                    new MultiEngineWinLineCombinationFeatureSet(MolezillaConstants.WinLinesMapping),
                    new MolezillaCoinsGrabIconsAnimationFeatureSet("slot/popups/coinGrabIcons/scene.object", "slot/popups/coinGrabFinish/scene.object"),
                    new CashSlotFastCashFeatureSet(2, MolezillaConstants.FastCashIconIndexes),
                    new CashSlotWinLinesFeatureSet(2, MolezillaConstants.FastCashIconIndexes),

                    new CashSlotRespinBackgroundSoundFeatureSet(null)
                    );

                // Features are analysed again when the event named "RebuildAllFeatures" occurs.
                c.WithAnalyzeOnEvents("RebuildAllFeatures");
            });

            // ShowPopupComponent is appended in Register; each entry maps an event name to the
            // builder that creates its popup command.
            Configure<ShowPopupComponent>(c =>
            {
                // The welcome popup needs no custom logic, so a plain builder with just the scene
                // path is enough; the win and grand jackpot popups use dedicated builders.
                c.AddShowPopupCommandBuilder("ShowWelcomeCoinGrabPopupEvent", new SimplePopupCommandBuilder("slot/popups/coinGrab/start.object"));
                c.AddShowPopupCommandBuilder("ShowWinCoinGrabPopupEvent", new MolezillaCoinGrabShowWinPopupCommandBuilder());
                c.AddShowPopupCommandBuilder("ShowGrandJackpotPopupEvent", new MolezillaGrandJackpotShowPopupCommandBuilder());
            });

            Configure<MultiEngineReelConfigComponent>(c =>
            {
                // Engines 0 and 1 share the same slot parameters and differ in the first argument
                // and their win-lines mapping: (1, 9) for engine 0 and (0, 0) for engine 1.
                c.AddEngineConfig(0, 0, 0, MolezillaConstants.SlotParams, new WinLinesMapping(1, 9));
                c.AddEngineConfig(1, 0, 0, MolezillaConstants.SlotParams, new WinLinesMapping(0, 0));
            });

            Configure<CashSlotFaceliftBottomPanelComponent>(c =>
            {
                // "CoinsGrabFeature" appears in both string arrays, while "Respin" appears only in
                // the first.
                c.PresenterFactory = new CashSlotFaceliftBottomPanelPresenterFactory(
                    new[] { "Respin", "CoinsGrabFeature" },
                    new[] { "CoinsGrabFeature" });
                c.UseLockControlManager = true;
            });

            Configure<MultiEngineIconModelComponent>(c =>
            {
                // Icons are built through the mapped factory, with 100 as the default icon id and
                // the sound mapping from the constants.
                c.SetIconModelFactory(new CashSlotMappedIconModelFactory(defaultIconId: 100, soundMapping: MolezillaConstants.SoundMapping));
            });

            Configure<CashSlotMultiEngineFreeSpinsBackgroundComponentV3>(c =>
            {
                // The free-spins background V3 component is swapped in by Register; its state
                // names come from the constants.
                c.SetStates(MolezillaConstants.BackgroundStateNames);
            });

            Configure<CashSlotReelEngineSwitcherComponent>(c =>
            {
                // The switcher replaces the default reel engine in Register and is aliased there
                // under IMultiEngineSwitcher and both reel engine base types.
                c.ResetRespinTotalWin = false;
                c.SetActivityDetector(new CashSlotIsActiveDetector());
            });

            Configure<CashSlotMultiReelActionDataBuilderPassiveLogicComponent>(c =>
            {
                // Context built from -1, a one-element array holding -1, false and null.
                c.Context = new CashSlotMultiReelActionDataBuilderContext(-1, new[] { -1 }, false, null);
            });
            
            // Uses ConfigureMerge rather than Configure. Each tooltip id below matches its content
            // key, so renaming a tooltip means changing both strings and every trigger that refers
            // to it.
            ConfigureMerge<TooltipManagerComponent>(c =>
            {
                c.AddTooltips(
                    new Tooltip(
                        "social_bonus_progress_pop_up",
                        new InternalTooltipContent("social_bonus_progress_pop_up"),
                        new TooltipConfiguration(4000, TooltipCloseBehaviourType.AfterAutoHideTimeout)),
                    new Tooltip(
                        "tooltip",
                        new InternalTooltipContent("tooltip"),
                        new TooltipConfiguration(2000, TooltipCloseBehaviourType.AfterTimeoutWhenTriggerEventHappens)),
                    new Tooltip(
                        "tooltip_board",
                        new InternalTooltipContent("tooltip_board"),
                        new TooltipConfiguration(5000, TooltipCloseBehaviourType.AfterAutoHideTimeout)),
                    new Tooltip(
                        "bonus_tooltip",
                        new InternalTooltipContent("bonus_tooltip"),
                        new TooltipConfiguration(5000, TooltipCloseBehaviourType.AfterAutoHideTimeout))
                );
                // The trigger name here must match
                // SocialBonusStateInfoComponent.TooltipTriggerEventId set below, or that
                // component's event will not show the tooltip.
                c.TriggersConfiguration.ShowOnTrigger("social_bonus_progress_pop_up", "social_bonus_progress_pop_up");
                // "tooltipShowInfo" shows only the plain "tooltip" entry.
                c.TriggersConfiguration.ShowOnTrigger("tooltipShowInfo", "tooltip");
                // One trigger shows two tooltips together; the name has to stay equal to
                // TutorialTooltipComponent.TooltipTriggerEventId below.
                c.TriggersConfiguration.ShowOnTrigger("TooltipTutorialInfo", "tooltip_board", "bonus_tooltip");
                
                // A spin hides all four tooltips, so none stays open once the reels start.
                c.TriggersConfiguration.HideOnTrigger("SPIN_EVENT", "tooltip", "tooltip_board", "bonus_tooltip", "social_bonus_progress_pop_up");
                // "CloseTooltipEvent" hides only the social bonus progress tooltip; the other
                // three close through their own timeouts or a spin.
                c.TriggersConfiguration.HideOnTrigger("CloseTooltipEvent", "social_bonus_progress_pop_up");
            });

            Configure<PersonalJackpotsComponent>(c =>
                {
                    // Jackpot keys are looked up per machine id from a fixed table in the
                    // constants.
                    c.KeysByMachineId = MolezillaConstants.PersonalJackpotKeysByMachineId;
                });

            Configure<PersonalJackpotPanelManagerComponent>(c =>
            {
                // Panel updates are handled only for messages on the "BRITEVEX.SocialBonus" topic.
                c.HandleTopics = new[] { "BRITEVEX.SocialBonus" };
            });

            Configure<RemoteResourcesRequestorComponent>(c =>
            {
                // The tag list is passed to the remote resources requestor that Register appends.
                c.RemoteResourcesTags = new List<string> { "molezilla_social_bonus", "social_lift_bonus_panel" };
            });

            Configure<TutorialTooltipComponent>(c =>
            {
                // Raises the same event id that the tooltip manager maps to "tooltip_board" and
                // "bonus_tooltip".
                c.TooltipTriggerEventId = "TooltipTutorialInfo";
                // The tutorial is identified by this fixed name.
                c.FirstTimeSlotEnteringTutorialName = "MolezillaFirstTimeSlotEntering";
            });

            Configure<SocialBonusStateInfoComponent>(c =>
            {
                // Must stay equal to the trigger name of the social bonus progress tooltip above.
                c.TooltipTriggerEventId = "social_bonus_progress_pop_up";
            });
            
            // Unlike the other registrations, this AppendAs sits in Configure; it adds the on-fire
            // exit popup assistant under IExitPopupAssistant.
            AppendAs(typeof(OnFireExitPopupAssistantComponent), typeof(IExitPopupAssistant));
        }

        /// <summary>
        /// Calls base first so that every Replace, SetAliases and Remove below acts on the base
        /// list, which must already hold those types. Replace takes the old type, the new type and
        /// a flag; the four calls passing true are the ones for icon rendering, icon enumeration,
        /// the reel engine and the game state machine.
        /// </summary>
        protected override void Register()
        {
            base.Register();
            
            // Swaps only the regular-spin animation; the respin animation is a separate component
            // appended on the next line and configured in Configure.
            Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(MolezillaRegularSpinAnimationComponent), false);
            Append(typeof(MolezillaRespinAnimationComponent));

            Replace(typeof(MultiEngineIconRenderObjectComponent), typeof(CashSlotMultiEngineIconRenderObjectComponent), true);
            // Lists the base render type as an extra type for the cash-slot render component.
            SetAliases(typeof(CashSlotMultiEngineIconRenderObjectComponent), typeof(MultiEngineIconRenderObjectComponent));

            Replace(typeof(MultiEngineIconEnumeratorComponent), typeof(CashSlotMultiEngineIconEnumeratorComponent), true);
            // The cash-slot enumerator is listed under the FakeReels enumerator interface, named
            // in full because the name exists in more than one namespace.
            SetAliases(typeof(CashSlotMultiEngineIconEnumeratorComponent), typeof(BRITEVEX.Machines.Slots.Components.FakeReels.IMultiEngineIconEnumerator));

            Replace(typeof(DefaultMultiEngineReelEngineComponent), typeof(CashSlotReelEngineSwitcherComponent), true);
            // The switcher takes the place of the default reel engine and is listed under three
            // more types, including the one it replaces.
            SetAliases(typeof(CashSlotReelEngineSwitcherComponent), typeof(IMultiEngineSwitcher), typeof(MultiEngineReelEngineComponent), typeof(DefaultMultiEngineReelEngineComponent));

            // The cash-slot state machine replaces the feature-manager state machine; Configure
            // gives it the combined icon replacer and the slots context.
            Replace(typeof(MultiEngineGameStateMachineWithFeatureManagerComponent), typeof(CashSlotMultiEngineDataDrivenGameStateMachineComponent), true);

            // The calls from here down pass false as the Replace flag.
            Replace(typeof(MultiEngineFreeSpinsBackgroundComponent), typeof(CashSlotMultiEngineFreeSpinsBackgroundComponentV3), false);
            Replace(typeof(EndSpinCompositeEventHandlerComponent), typeof(PostponedCompositePanelessEventHandlerComponent), false);
            Replace(typeof(HmbChainPriorityController), typeof(HmbChainPriorityFeatureStatesRespinController), false);
            Replace(typeof(MultiEngineNInRowPopupComponent), typeof(CashSlotMultiEngineNInRowPopupComponent), false);
            Replace(typeof(ReelsActionSourceComponent), typeof(CashSlotMultiReelsActionSourceComponent), false);

            Replace(typeof(DefaultBottomPanelComponent), typeof(CashSlotFaceliftBottomPanelComponent), false);

            // Respin balance takes the place of the feature-bet balance.
            Replace(typeof(FeatureBetBalanceComponent), typeof(RespinsBalanceComponent), false);

            Replace(typeof(DefaultPayTableComponent), typeof(DynamicPayTableComponent), false);

            Replace(typeof(ShowLinesComponent), typeof(CashSlotShowLinesComponent), false);

            // Both types are named in full; autospins are handled by the respin-aware component.
            Replace(typeof(BRITEVEX.Machines.Slots.Components.Autospins.AutospinComponent), typeof(BRITEVEX.Machines.Slots.Games.Common.Respin.RespinAutospinComponent), false);

            // Each AppendAs adds the cash-slot or engine-specific component under the base type or
            // interface given as the second argument.
            AppendAs(typeof(CashSlotIconMultiReelActionDataBuilderPassiveLogicComponent), typeof(IconMultiReelActionDataBuilderPassiveLogicComponent));
            AppendAs(typeof(CashSlotMultiReelActionDataBuilderPassiveLogicComponent), typeof(MultiReelActionDataBuilderPassiveLogicComponent));
            AppendAs(typeof(MultiIndependentReelEngineEventSystemComponent), typeof(BaseEngineEventSystemComponent));
            AppendAs(typeof(CashSlotPostponedConditionComponent), typeof(PostponedConditionComponent));
            // Appended as IAnalyzeResponse, which matches the feature builder removed below.
            AppendAs(typeof(CashSlotFeatureBuilderComponent), typeof(IAnalyzeResponse));

            Append(typeof(CashSlotAutoSpinsBackgroundSoundWithStatesComponent));
            Append(typeof(CashSlotMultiReelDataBuilderSelectorComponent));
            Append(typeof(CashSlotUpdateCounterFeatureComponent));
            Append(typeof(CashSlotAdditionalUiElementsComponent));
            Append(typeof(IconReplacementMultiEngineComponent));
            Append(typeof(IconMultiReelActionSourceComponent));
            Append(typeof(RespinsRequestorComponent));
            Append(typeof(MolezillaTooltipComponent));

            Append(typeof(WelcomeSoundComponent));
            Append(typeof(ShowPopupComponent));

            // The removals come after the replacements and additions that handle their work: the
            // cash-slot feature builder is appended above, and the multi-reel data builder
            // selector and passive logic components are added with it.
            Remove(typeof(MultiEngineReelsActionDataBuilderComponent));
            Remove(typeof(MultiEngineFeatureBuilderComponent));

            // Both jackpot components are configured in Configure: keys by machine id, and the
            // topic list for the panel manager.
            Append(typeof(PersonalJackpotsComponent));
            Append(typeof(PersonalJackpotPanelManagerComponent));

            // Appended on its own; the anticipation feature set built in Configure reaches the
            // game through the cash-slot feature builder.
            Append(typeof(AnticipationComponent));

            Append(typeof(MolezillaCoinsGrabJackpotsComponent));

            // The social lift bonus game is added under IFeature; its win rule is the icon-12
            // count set in Configure.
            AppendAs(typeof(SocialLiftBonusGameComponent), typeof(IFeature));
            Append(typeof(SocialLiftUserPanelComponent));
            Append(typeof(SocialLiftOnFireMultipliersComponent));

            Append(typeof(RemoteResourcesRequestorComponent));

            Append(typeof(TutorialTooltipComponent));
            Append(typeof(RemainingBonusPrizePopupComponent));

            // Configured with the social bonus progress tooltip trigger.
            Append(typeof(SocialBonusStateInfoComponent));

            // Configured with the single social bonus entry at the start of Configure.
            Append(typeof(SocialBonusConfigComponent));
        }
    }
}
