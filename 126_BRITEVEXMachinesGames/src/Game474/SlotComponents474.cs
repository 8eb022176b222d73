/*
 * Assembles the component set for game 474 on top of the multi-engine slot base. The constructor
 * fills the icon and jackpot fields. Register then edits the inherited component list by
 * appending, replacing, removing and aliasing components. Configure sets up the components that
 * list now holds: two reel engines, the feature sets, icon ordering, popups and jackpot keys.
 * Configure refers to types that Register put in place, such as the anticipating action data
 * builder and the custom free-spins popups, and it reads the fields the constructor assigned.
 */
using BRITEVEX.Machines.Games.Game474.AnimationComponents;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedReelSound;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Provider;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Games.Game474.Anticipation;
using BRITEVEX.Machines.Games.Game474.BottomPanel;
using BRITEVEX.Machines.Games.Game474.Balance;
using BRITEVEX.Machines.Games.Game474.Background;
using BRITEVEX.Machines.Games.Game474.Components;
using BRITEVEX.Machines.Games.Game474.DragonsAdding;
using BRITEVEX.Machines.Games.Game474.IconReplacement;
using BRITEVEX.Machines.Games.Game474.RapidFireIconNumbers;
using BRITEVEX.Machines.Games.Game474.TransferingWilds;
using BRITEVEX.Machines.Games.Game474.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.PopupBuilder;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.Machines.Slots.Games.Common.Features.MultiEngine.Contracts;
using Slot.Model;
using System;
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Game474.Extensions.ColorWinSync;
using BRITEVEX.Machines.Slots.Games.Common.FreeGames;
using BackgroundSoundComponent = BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.BackgroundSoundComponent; // the machine configures it with a resource path and sound configuration
namespace BRITEVEX.Machines.Games.Game474
{
    /// <summary>
    /// Component registry for the game, inheriting the multi-engine feature-manager defaults and
    /// overriding Register and Configure.
    /// </summary>
    class SlotComponents474 : MultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Jackpot keys per machine id, shared by PersonalJackpotsComponent and the show-popup
        /// command builder so both read the same table.
        /// </summary>
        protected Dictionary<int, BRITEVEX.Machines.Slots.Components.PersonalJackpots.PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId;

        /// <summary>
        /// Passed as both mapping arguments of MappedIconModelFactory in Configure.
        /// </summary>
        protected KeyValuePair<int, int>[] IconMapping;
        /// <summary>
        /// Given both to MultiEngineIconModelComponent and to the DefaultIconModelFactory it wraps,
        /// so the two use the same count.
        /// </summary>
        protected int MaxIconCount;
        /// <summary>
        /// Passed with NoIconId to RapidFireIconNumbersFeatureSet.
        /// </summary>
        protected int StaticRapidFireIconStartIndex;
        protected int NoIconId;

        /// <summary>
        /// Fills the fields that Configure later reads; the base constructor runs first with the
        /// same context arguments.
        /// </summary>
        public SlotComponents474(ComponentFactory controllerContext, SlotContext slotContext = null)
            : base(controllerContext, slotContext)
        {
            PersonalJackpotKeysByMachineId = TwoDragonsRapidFireConstants.PersonalJackpotKeysByMachineId;
            MaxIconCount = 43;
            StaticRapidFireIconStartIndex = 34;
            NoIconId = 44;
            // No mapping table is set here; this null reaches MappedIconModelFactory unchanged.
            IconMapping = null;
        }

        protected override void Register()
        {
            // The base list must be registered first, because the Replace, Remove and
            // InsertInsteadOf calls below act on components the base put there.
            base.Register();
            // With false as the last argument, as in most Replace calls here; the
            // CompositeTotalBet replacement below passes true instead.
            this.Replace(typeof(DefaultPayTableComponent), typeof(DynamicPayTableComponent), false);

            this.Append(typeof(BackgroundSoundComponent));
            this.Append(typeof(WelcomeSoundComponent));
            this.Replace(typeof(EmotionsGameComponent), typeof(PostponedCustomEmotionSoundsComponent), false);
            this.Replace(typeof(DefaultBottomPanelComponent), typeof(TwoDragonsRapidFireFaceliftBottomPanelComponent), false);
            // The bottom panel that was just swapped in also gets the alias IReelStateProvider.
            this.SetAliases(typeof(TwoDragonsRapidFireFaceliftBottomPanelComponent), new Type[]{typeof(IReelStateProvider)}); 
            // The default start popup is removed and StartFreeSpinsPopupComponent is appended in
            // its place; Configure gives it start and retrigger builders.
            this.Remove(typeof(DefaultStartFreespinPopupComponent));
            this.Append(typeof(StartFreeSpinsPopupComponent));
            this.Replace(typeof(FreeSpinsIndicatorComponent), typeof(CustomFreeSpinsIndicatorComponent), false);
            // The replacement end popup receives only a win-end builder in Configure.
            this.InsertInsteadOf(typeof(EndFreespinPopupComponent), typeof(EndFreespinsPopupComponent));
            this.Replace(typeof(MultiEngineFreeSpinsBackgroundComponent), typeof(TwoDragonsRapidFireMultiEngineFreeSpinsBackgroundComponent), false);            
            this.SetAliases(typeof(MultiEngineIconEnumeratorComponent), new Type[] { typeof(IMultiEngineIconEnumerator) });
            // One reel engine component gets two aliases at once, IMultiEngineSwitcher and
            // MultiEngineReelEngineComponent.
            this.SetAliases(typeof(DefaultMultiEngineReelEngineComponent), new Type[] { typeof(IMultiEngineSwitcher), typeof(MultiEngineReelEngineComponent)});
            
            // This anticipating builder is the one Configure supplies with an icon replacer and
            // ReelDelay.
            this.Replace(typeof(MultiEngineReelsActionDataBuilderComponent), typeof(TwoDragonsRapidFireMultiEngineAnticipatingReelsActionDataBuilderComponent), false);
            
            this.Append(typeof(TwoDragonsRapidFireRoyalJackpotsBetComponent));
            this.Replace(typeof(StubCompositeTotalBetComponent), typeof(CompositeTotalBetComponent), true);
            // Appended under the IFeatureBet contract rather than under its own type.
            this.AppendAs(typeof(ConstantsFeatureBetComponent), typeof(Slots.Games.Common.FeatureBet.Contracts.IFeatureBet));

            this.Append(typeof(TwoDragonsRapidFireAnticipationComponent));
            this.Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(TwoDragonsRapidFireRegularSpinAnimationComponent), false);
            this.Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(TwoDragonsRapidFireFreeSpinAnimationComponent), false);
            this.Replace(typeof(DataDrivenScatterAnimationComponent), typeof(TwoDragonsRapidFireScatterAnimationComponent), false);

            this.Append(typeof(Components.LoopingJackpotPanelAnimationComponent));
            this.Append(typeof(PersonalJackpotsComponent));
            this.Append(typeof(PersonalJackpotPopupAnimationComponent));
            this.Append(typeof(ShowPopupComponent));
            this.Replace(typeof(BalanceComponent), typeof(TwoDragonsRapidFireManualBalanceComponent), false);
            this.Replace(typeof(MegaWinPopupComponent), typeof(EventBasedMegaWinPopupComponent), false);
        }

        protected override void Configure()
        {
            base.Configure();
            // Built before the feature builder is configured, because this set is passed into
            // WithFeatureSets below.
            AnticipationFeatureSet anticipationFeatureSet = InitializeAnticipationFeatureSet();
            Configure<MultiEngineReelConfigComponent>(c =>
                {
                    // Engine 0 and engine 1 share SlotParams and the win-line mapping length. They
                    // differ in the third argument (0 here, ReelCount for engine 1) and in the
                    // first WinLinesMapping argument (1 here, 81 for engine 1).
                    c.AddEngineConfig(0, 0, 0, TwoDragonsRapidFireConstants.SlotParams, new WinLinesMapping(1, TwoDragonsRapidFireConstants.WinLinesMapping.Length));
                    c.AddEngineConfig(1, 0, TwoDragonsRapidFireConstants.ReelCount, TwoDragonsRapidFireConstants.SlotParams, new WinLinesMapping(81, TwoDragonsRapidFireConstants.WinLinesMapping.Length));
                });
            // Five feature sets are handed over together. The anticipation set comes already
            // fitted with its presenters, and the rapid-fire set takes the two icon-id fields from
            // the constructor.
            Configure<MultiEngineFeatureBuilderComponent>(c => c.WithFeatureSets(
               new TwoDragonsRapidFireReelWinLinesFeatureSet(TwoDragonsRapidFireConstants.WinLinesMapping),
               anticipationFeatureSet,
               new TwoDragonsRapidFireTransferringWildsFeatureSet(),
               new TwoDragonsRapidFireDragonsAddingFeatureSet(),
               new RapidFireIconNumbersFeatureSet(StaticRapidFireIconStartIndex, NoIconId)
               ));
            Configure<TwoDragonsRapidFireMultiEngineAnticipatingReelsActionDataBuilderComponent>(c =>
            {
                // Set on the builder that Register substituted for
                // MultiEngineReelsActionDataBuilderComponent, with ReelDelay set to 8000.
                c.IconReplacer = new TwoDragonsRapidFireBeforeSpinStopIconReplacer();
                c.ReelDelay = 8000;
            });
            Configure<BackgroundSoundComponent>(c =>
                {
                    c.SetConfiguration(SoundActionConfig.CreateDefaultConfig());
                    c.SetResourcePath(@"slot/sounds/background/scene.object");
                });
            Configure<TwoDragonsRapidFireFaceliftBottomPanelComponent>(c => { c.PresenterFactory = new TwoDragonsRapidFireFeatureBetBottomPanelPresenterFactory(); });
            

            // Engine index 0 gets the left-engine visibility groups and index 1 the right-engine
            // groups.
            Configure<MultiEngineIconRenderObjectComponent>(c =>
                {
                    c.SetIconComparerFactory(0, new GroupIconComparerFactory(TwoDragonsRapidFireConstants.TopMostVisibilityIconsLeftEngine));
                    c.SetIconComparerFactory(1, new GroupIconComparerFactory(TwoDragonsRapidFireConstants.TopMostVisibilityIconsRightEngine));
                });
            // The animated render component gets the same comparers as the static one, so both
            // order icons by the same groups.
            Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
                {
                    c.SetIconComparerFactory(0, new GroupIconComparerFactory(TwoDragonsRapidFireConstants.TopMostVisibilityIconsLeftEngine));
                    c.SetIconComparerFactory(1, new GroupIconComparerFactory(TwoDragonsRapidFireConstants.TopMostVisibilityIconsRightEngine));
                });
            // The default factory is wrapped by MappedIconModelFactory, which receives IconMapping
            // for both of its mapping arguments.
            Configure<MultiEngineIconModelComponent>(c => {
                c.MaxIconCount = MaxIconCount;
                c.SetIconModelFactory(
                    new MappedIconModelFactory(
                        new DefaultIconModelFactory(MaxIconCount),
                        IconMapping,
                        IconMapping));
            });
            // The start builder and the retrigger builder each load a separate scene path.
            Configure<StartFreeSpinsPopupComponent>(c =>
                {
                    c.SetStartPopupBuilder(new StartFreeSpinPopupBuilder(@"slot/popups/freespins/start.object"));
                    c.SetAdditionalPopupBuilder(new RetriggerFreeSpinPopupBuilder(@"slot/popups/freespins/retrigger/scene.object"));
                });
            // The free-spins background states are set here; a later Configure call on the same
            // component sets its AffectionOrders.
            Configure<TwoDragonsRapidFireMultiEngineFreeSpinsBackgroundComponent>(
                c => c.SetStates(CommonConstants.FreespinsElementsStateNames));
            Configure<EndFreespinsPopupComponent>(
                c =>
                    {
                        c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder(@"slot/popups/freespins/win.object"));
                    });
            // The panel appended in Register gets an AnimationDelay of 10000.
            Configure<Components.LoopingJackpotPanelAnimationComponent>(c =>
                {
                    c.AnimationDelay = 10000;
                });
            Configure<PersonalJackpotsComponent>(c =>
                {
                    // Both this component and the popup command builder below read the dictionary
                    // assigned in the constructor.
                    c.KeysByMachineId = PersonalJackpotKeysByMachineId;
                    c.StartIndex = 5;
                });
            Configure<Slots.Games.Common.ShowPopupComponent.ShowPopupComponent>(c =>
                {
                    // The command builder is registered under the event name
                    // ReelsJackpotShowPopupEvent and formats with a SimpleRangeFormatContainer.
                    c.AddShowPopupCommandBuilder("ReelsJackpotShowPopupEvent", new PersonalJackpotShowPopupCommandBuilder(new SimpleRangeFormatContainer(), PersonalJackpotKeysByMachineId));
                });

            // A second Configure call on the free-spins background. Together with the SetStates
            // call above, the component gets both its states and the top-most visibility icon
            // orders.
            Configure<TwoDragonsRapidFireMultiEngineFreeSpinsBackgroundComponent>(c => { c.AffectionOrders = TwoDragonsRapidFireConstants.TopMostVisibilityIcons; });
        }

        /// <summary>
        /// Creates the anticipation feature set from the game's anticipation configs and field
        /// geometry, then attaches its presenters before returning it.
        /// </summary>
        private AnticipationFeatureSet InitializeAnticipationFeatureSet()
        {
            var anticipationFeatureSet = new AnticipationFeatureSet(TwoDragonsRapidFireConstants.AnticipationConfigs,
                    TwoDragonsRapidFireConstants.GameFieldGeometry);
            // The two presenters take different index arrays: the stopped-reel sound uses 0, 2, 3
            // and 4, while the twink presenter uses 0, 2 and 3 with its name template.
            anticipationFeatureSet.SetAnticipatorPresenters(
                new IAnticipatorPresenter[]
                    {
                        new StoppedReelSoundOnStopAnticipatorPresenter(new[] {0, 2, 3, 4}),
                        new TwinkOnStopAnticipatorReelPresenter("twink_reel_{2}_iconid_13", new [] { 0, 2, 3 })
                    });

            return anticipationFeatureSet;
        }
    }
}
