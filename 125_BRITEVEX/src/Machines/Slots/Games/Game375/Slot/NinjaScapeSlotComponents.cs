/*
 * Sets up the Game375 slot by adding, replacing and tuning components on top of the data-driven
 * default setup. It also defines the balance component and the constants that this setup uses. In
 * Configure, each Replace call names a base component type and the type used in its place. Where a
 * Configure call follows a Replace, it targets the replacing type, so its settings reach the new
 * instance. The balance component does not take the bet when a response counts respins. It only
 * adds winnings when the response neither begins free spins nor has the Respin feature available.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Machines.Slots.NoWinLinesSlot;
using BRITEVEX.Machines.Slots.NoWinLinesSlot.Components;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Respin;
using BRITEVEX.Machines.Slots.Games.Common.DataProvider;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.Formatters;
using BRITEVEX.Machines.Slots.Games.Common.Formatters.Provider;
using BRITEVEX.Machines.Slots.Games.Common.Formatters.Provider.Infrastructure;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Respin;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.StickedReels;
using BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.AdvancedGambling;
using BRITEVEX.Machines.Slots.Components.FreespinPopups;
using BRITEVEX.Machines.Slots.Components.FreespinPopups.Expanders;
using BRITEVEX.Machines.Slots.Components.FreespinPopups.Expanders.MultiSceneResultPopups;
using BRITEVEX.Machines.Slots.Games.Game375.Slot;
using BRITEVEX.Machines.Slots.Games.Game375.Slot.ReelsActions;
using BRITEVEX.Machines.Slots.Games.Game375.Slot.Animations;
using BRITEVEX.Machines.Slots.Games.Game375.Slot.Icons;
using BRITEVEX.Machines.Slots.Games.Game375.Slot.StateMachine;
using BRITEVEX.Machines.Slots.Games.Game375.Slot.EndSpin;
using BRITEVEX.Machines.Slots.Games.Game375.Slot.Anticipator;
using BRITEVEX.Machines.Slots.Games.Game375.Slot.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Game375.Slot.Respin;
using BRITEVEX.Machines.Slots.Games.Game375.Slot.BottomPanel;

namespace BRITEVEX.Machines.Slots.Games.Game375.Slot
{
    /// <summary>
    /// Balance handling for this game. The base component's bet and win bookkeeping is kept, but
    /// each step is gated on the respin and free-spin state of the current response.
    /// </summary>
    public class SinfulWinsBalanceComponent : ReelsJackpotBalanceComponent
    {
        public SinfulWinsBalanceComponent(
            BRITEVEX.Contracts.UserInfo.IUserInfoService userInfoService,
            BRITEVEX.Contracts.Balance.IBalanceProvider balanceProvider,
            BRITEVEX.Machines.BetManager betManager,
            BRITEVEX.AutofacExtensions.Factories.ICommandFactory commandFactory)
            : base(userInfoService, balanceProvider, betManager, commandFactory)
        {
        }

        /// <summary>
        /// FeatureRespinCountCommand returns a count, not a flag. Only a count of 0 lets the base
        /// deduction run. With a count of 0 the bet is subtracted as usual; with a count of 1 or 3
        /// it is skipped entirely for this response.
        /// </summary>
        protected override void SubstractBet(SpinResponseEx current, SpinResponseEx previous)
        {
            int isRespin = new FeatureRespinCountCommand(current).GetCommandResult();
            if (isRespin == 0)
            {
                base.SubstractBet(current, previous);
            }
        }

        protected override void AddBalance(SpinResponseEx current, SpinResponseEx previous)
        {
            // Both conditions must hold for the base addition to run. A response that begins free
            // spins skips it, and so does any response while the Respin feature is available, even
            // one that does not begin free spins.
            bool isIdle = !current.FreeSpins.IsBegin && !FeaturesEventDto.IsFeatureAvailable("Respin");
            if (isIdle)
            {
                base.AddBalance(current, previous);
            }
        }
    }

    /// <summary>
    /// Values shared by the configuration below, so the jackpot feature set, the jackpot multiplier
    /// component, the bottom panel and the icon comparers all read the same numbers.
    /// </summary>
    public static class SinfulWinsConstants
    {
        public const string MinorJackpotWinPopupPath = "slot/popups/jackpot/win/minor.object";
        public const string MajorJackpotWinPopupPath = "slot/popups/jackpot/win/major.object";
        public const string JackpotIndicatorId = "jackpot";
        public const string HeaderId = "header";
        public const string HighlightJackpotSetId = "Highlight Jackpot";
        public const int IconsInReel = 4;
        public const int WildSubstituteIconId = 13;
        /// <summary>
        /// Passed to SinfulWinsFaceliftBottomPanelPresenterFactory in Configure.
        /// </summary>
        public const int WaysCount = 4096;

        /// <summary>
        /// The same array instance goes to SinfulWinsReelsJackpotFeatureSet and to
        /// ReelsJackpotWithMultiplierChangingComponent.AllJackpotIds, so both work from one list of
        /// jackpot ids.
        /// </summary>
        public static readonly int[] ReelsJackpotIds = new[] { 0, 1 };
        public static readonly int[] HiLowIconIds = new[] { 3, 4, 5, 6, 7, 8, 9, 10, 11 };
        /// <summary>
        /// Icon 1 is grouped with CompareIconsX and icon 2 with CompareIconsY. Both the static and
        /// the animated icon render components build their comparer factories from this array.
        /// </summary>
        public static readonly GroupsIconComparerInfo[] IconComparerInfos = new[]
        {
            new GroupsIconComparerInfo(new[] { 1 }, SimpleIconComparer.CompareIconsX),
            new GroupsIconComparerInfo(new[] { 2 }, SimpleIconComparer.CompareIconsY),
        };
    }
}

namespace BRITEVEX.Machines.Slots.Games.Game375
{
    /// <summary>
    /// Component list for Game375, built on DataDrivenDefaultSlotComponents. The base class
    /// receives both contexts unchanged.
    /// </summary>
    class SlotComponents375 : DataDrivenDefaultSlotComponents
    {
        public SlotComponents375(ComponentFactory controllerContext, SlotContext slotContext) : base (controllerContext, slotContext)
        { }

        protected override void Configure()
        {
            Append<StartSlotPopupComponent>();
            Append<NoWinLinesTooltipComponent>();

            // Puts in place the respin-aware balance gating defined above.
            Replace<BalanceComponent, SinfulWinsBalanceComponent>();

            Replace<ReelsActionSourceComponent, SinfulWinsReelsActionSourceComponent>();
            // Sets the anticipation threshold to 2 trigger icons for the replacing action data
            // builder.
            Replace<ReelsActionDataBuilderComponent, SinfulWinsReelsActionDataBuilderComponent>(c => {
                c.MinTriggerIconsForAnticipate = 2;
            });
            Replace<ReelsAnimationBuilderComponent, StickedReelsAnimationBuilderComponent>();

            Replace<AnticipatorActivatorComponent, SinfulWinsAnticipatorsActivatorComponen>();
            // Icon 1 twinks when a reel stops. The same id is modelled per reel as scatter_{0} and
            // excluded from N-in-row popups.
            Append<TwinkIconAnimatorOnStopReelComponent>(component =>
            {
                component.IconsToTwink =new int[]{1};
            });

            Replace<DataDrivenRegularSpinAnimationComponentOld, SinfulWinsRegularSpinAnimationComponent>();
            Replace<DataDrivenFreeSpinsAnimationComponent, SinfulWinsFreeSpinsAnimationComponent>();
            Replace<DataDrivenScatterAnimationComponent, SinfulWinsScatterAnimationComponent>();

            Append<SinfulWinsRespinAnimationComponent>();

            Append<FreeSpinsSoundWithStatesComponent>();
            Replace<EmotionsGameComponent, PostponedCustomEmotionSoundsComponent>();

            // Registers three feature sets: ways wins, reels jackpot, and respin. The jackpot set
            // receives the shared jackpot id array along with the value 1800.
            Configure<FeatureBuilderComponent>(c =>
            {
                c.WithFeatureSets(
                    new WaysWinLinesFeatureSet(),
                    new SinfulWinsReelsJackpotFeatureSet(SinfulWinsConstants.ReelsJackpotIds, 1800),
                    new SinfulWinsRespinFeatureSet()
                );
            });

            Append<ReelsJackpotWithMultiplierChangingComponent>(c => 
            {
                c.AllJackpotIds = SinfulWinsConstants.ReelsJackpotIds;
            });
            Append<ShowPopupComponent>(c => 
            {
                // Ties popups raised under the "ReelsJackpotShowPopupEvent" key to
                // SinfulWinsShowPopupCommandBuilder.
                c.AddShowPopupCommandBuilder("ReelsJackpotShowPopupEvent", new SinfulWinsShowPopupCommandBuilder());
            });

            Replace<EndSpinCompositeEventHandlerComponent, SinfulWinsEndSpinEventHandlerComponent>();

            // Adds JackpotPostponedConditionComponent so it is registered as
            // PostponedConditionComponent rather than under its own type.
            AppendAs<JackpotPostponedConditionComponent, PostponedConditionComponent>();

            // Uses the respin state machine whose transitions are narrowed in the StateMachine
            // files.
            Replace<BRITEVEX.Machines.Slots.Games.Common.DataDrivenGameStateMachineComponent, SinfulWinsGameStateMachineComponent>();

            Replace<BRITEVEX.Machines.Slots.Components.BottomPanelComponents.DefaultBottomPanelComponent, SinfulWinsFaceliftBottomPanelComponent>();
            Configure<SinfulWinsFaceliftBottomPanelComponent>(c =>
            {
                c.PresenterFactory = new SinfulWinsFaceliftBottomPanelPresenterFactory(SinfulWinsConstants.WaysCount);
            });

            Replace<LineModelComponent, NoWinLinesLineModelComponent>();
            Configure<Components.IconRenderObjectComponent>(c =>
            {
                // Static and animated render components each get their own factory instance. Both
                // are built from the same IconComparerInfos, so they compare icons the same way.
                c.SetIconComparerFactory(new GroupIconComparerFactory(SinfulWinsConstants.IconComparerInfos));
            });
            Configure<Components.AnimIconRenderObjectComponent>(c =>
            {
                c.SetIconComparerFactory(new GroupIconComparerFactory(SinfulWinsConstants.IconComparerInfos));
            });

            Configure<Components.DividedIconModelComponent>(c =>
            {
                // Icon 1 gets a per-reel model, with names built from the "scatter_{0}" pattern,
                // an empty second string, and CommonConstants.SixReelsArray.
                c.SetIconModelFactory(new Components.MultiEngine.IconModelFactorys.PerReelIconModelFactory(new Common.IconModels.PerReelIconParam(1, "scatter_{0}", string.Empty, Common.CommonConstants.SixReelsArray)));
            });
            Replace<IconEnumeratorComponent, SinfulWinsIconEnumeratorComponent>();
            Configure<SinfulWinsIconEnumeratorComponent>(p =>
            {
                // The two mode flags are combined with a bitwise OR, so this fake-reels config
                // applies in both regular and free-spin reel modes.
                p.Config = new FakeReelsConfig(new ReelsConfigProvider(), new DefaultRulesConfigProvider(), new DefaultReelSetBuilder(), new DefaultRulesChainBuilder(), ReelsModeType.Regular | ReelsModeType.FreeSpin);
            });
            
            Replace<DefaultStartFreespinPopupComponent, CustomPathStartFreespinsPopupComponent>();
            Configure<CustomPathStartFreespinsPopupComponent>(c =>
            {
                c.SetStartPopupPath("slot/popups/freespins/start.object");
                c.SetRetriggerPopupPath("slot/popups/freespins/retrigger.object");
            });

            Replace<Components.PopupsComponents.EndFreespinPopupComponent, CustomPathEndFreespinsPopupComponent>();
            Configure<CustomPathEndFreespinsPopupComponent>(c =>
            {
                c.SetWinPopupPath("slot/popups/freespins/win.object");
                c.SetLosePopupPath("slot/popups/freespins/lose.object");
                // The end popup's win amount comes from
                // FreeSpinWinAmountCalculator.CalculateDefault.
                c.WinAmountCalculator = FreeSpinWinAmountCalculator.CalculateDefault;
            });

            Replace<FreeSpinsIndicatorComponent, FixedFreeSpinsIndicatorComponent>();
            Replace<AutospinComponent, RespinAutospinComponent>();

            // N-in-row popups are suppressed on big wins and during free spins, and icon 1 never
            // triggers one.
            Configure<NInRowPopupComponent>(c =>
            {
                c.ShowOnBigWins = false;
                c.ShowDuringFreeSpins = false;
                c.DontShowForIcons = new[] { 1 };
            });
        }
    }
}
