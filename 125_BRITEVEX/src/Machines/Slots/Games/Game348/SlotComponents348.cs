/*
 * Builds this game's component set by starting from the default slot components and editing the
 * list in Configure. It appends extra components, registers the progress-panel components under
 * their base types, and removes or replaces defaults with game-specific ones. It also attaches
 * setup callbacks to some components. The callbacks for the bottom panel and the six-in-row popup
 * follow the Replace that puts those types in the set.
 */
namespace BRITEVEX.Machines.Slots.Games.Game348
{
    using BRITEVEX.Machines.Slots.Components;
    using BRITEVEX.Machines.Slots.Components.Animations;
    using BRITEVEX.Machines.Slots.Components.Autospins;
    using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
    using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
    using BRITEVEX.Machines.Slots.Components.Infra;
    using BRITEVEX.Machines.Slots.Components.PopupsComponents;
    using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
    using BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds;
    using BRITEVEX.Machines.Slots.Components.ProgressPanel;
    using BRITEVEX.Machines.Slots.Components.ProgressPanel.Obsolete;
    using BRITEVEX.Machines.Slots.Components.ReferenceAnticipators;
    using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
    using BRITEVEX.Machines.Slots.Games.Game348.Slot;
    using BRITEVEX.Machines.Slots.Info;

    /// <summary>
    /// The components for particular game
    /// </summary>
    internal class SlotComponents348 : DefaultSlotComponents
    {
        /// <inheritdoc />
        public SlotComponents348(ComponentFactory controllerContext, SlotContext slotContext)
            : base(controllerContext, slotContext)
        {
        }

        /// <inheritdoc />
        protected override void Configure()
        {
            this.Append(typeof(WelcomeSoundComponent));

            // Game logic
            this.Append(typeof(DespicableWolfFreeSpinSoundComponent));
            this.Append(typeof(DespicableWolfIconAnimatorComponent));

            // Extra components
            this.AppendAs(typeof(DespicableWolfProgressPanelComponent), typeof(ProgressPanelComponent));
            // AppendAs registers each game class under the base type given as the second argument;
            // DespicableWolfBonusAnimationComponent's constructor asks for ProgressPanelComponent,
            // the type used on the line above.
            this.AppendAs(typeof(DespicableWolfProgressPanelPopupsComponent), typeof(ProgressPanelPopupsComponent));

            // Drops the promo variant of sticky wilds and appends the plain StickyWildComponent in
            // its place.
            this.Remove(typeof(StickyWildWithPromoComponent));
            this.Append(typeof(StickyWildComponent));

            // Bottom panel
            this.Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponentOld));
            // Runs after the Replace above has put FaceliftBottomPanelComponentOld in the set. Its
            // presenter factory gets the literal 80, the same literal later given to
            // AnteBetShowLinesComponent.RealLineCount; changing one does not change the other.
            this.Configure<FaceliftBottomPanelComponentOld>(
                c =>
                {
                    c.PresenterFactory = new AnteBetWithFeatureLinesFaceliftBottomPanelPresenterFactory(
                        80);
                });

            // Animators
            this.Replace(typeof(IconModelComponent), typeof(DespicableWolfIconModelComponent));
            this.Replace(typeof(EmotionsGameComponent), typeof(SeparateEmotionsGameComponent));

            this.Replace(typeof(DefaultStartFreespinPopupComponent), typeof(AdditionalStartFreespinPopupComponent));
            this.Replace(typeof(IconEnumeratorComponent), typeof(SmartFakeReelsIconEnumeratorComponent));
            this.Replace(typeof(AnticipatorActivatorComponent), typeof(ReferenceAnticipatorsActivatorComponent));
            this.Replace(typeof(GameStateMachineComponent), typeof(DespicableWolfGameStateMachineComponent));

            this.Replace(typeof(NInRowPopupComponent), typeof(DespicableWolfSixInRowPopupComponent));

            // Static and animated icon render objects each get a group comparer factory built from
            // their own info table in DespicableWolfConstants.
            this.Configure<IconRenderObjectComponent>(
                c => c.SetIconComparerFactory(
                    new GroupIconComparerFactory(
                        DespicableWolfConstants.IconComparerInfos)));
            this.Configure<AnimIconRenderObjectComponent>(
                c => c.SetIconComparerFactory(
                    new GroupIconComparerFactory(
                        DespicableWolfConstants.AnimIconComparerInfos)));

            this.Replace(typeof(FreeSpinsBackgroundComponent), typeof(DoubleFreeSpinsBackgroundComponent));

            // Balance and autospin switch to progress-panel variants, alongside the progress panel
            // registered above.
            this.Replace(typeof(BalanceComponent), typeof(ProgressPaneldBalanceComponent));
            this.Replace(typeof(AutospinComponent), typeof(ProgressPanelAutospinComponent));

            // Regular, free-spin, scatter and bonus animations are all replaced with this game's
            // versions; the bonus one plays the progress-bar animation.
            this.Replace(typeof(RegularSpinAnimationComponent), typeof(DespicableWolfSpinAnimationComponent));
            this.Replace(typeof(FreespinAnimationComponent), typeof(DespicableWolfFreeSpinsAnimationComponent));
            this.Replace(typeof(ScatterAnimationComponent), typeof(DespicableWolfScatterAnimationComponent));
            this.Replace(typeof(BonusAnimationComponent), typeof(DespicableWolfBonusAnimationComponent));
            this.Replace(typeof(EndFreespinPopupComponent), typeof(ShareEndFreespinPopupComponent));

            // Targets the popup that replaced NInRowPopupComponent above, so it stays hidden
            // during free spins.
            this.Configure<DespicableWolfSixInRowPopupComponent>(c => c.ShowDuringFreeSpins = false);

            // Replace with a callback swaps the component and sets its line count in one step.
            this.Replace<ShowLinesComponent, AnteBetShowLinesComponent>(c => c.RealLineCount = 80);
        }
    }
}
