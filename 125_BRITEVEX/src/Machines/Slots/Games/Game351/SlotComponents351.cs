/*
 * Builds the component set for game 351 by editing the default slot components. It removes the
 * default start-free-spin popup, adds the big-video, scatter and free-spin sound components, and
 * swaps several defaults for game-specific or alternative versions. It also configures the icon
 * model, bottom panel, icon comparers and anticipator sounds.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.AttachedReelIcons;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
using BRITEVEX.Machines.Slots.Components.FeatureActivators;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.ReferenceAnticipators;
using BRITEVEX.Machines.Slots.Components.ReplacementComponents;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.IconModels;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;
using BRITEVEX.Machines.Slots.Games.Game351.Slot.Animations;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Games.Game351
{
    internal class SlotComponents351 : DefaultSlotComponents
    {
        #region Constructors
        public SlotComponents351(ComponentFactory controllerContext, SlotContext slotContext)
            : base(controllerContext, slotContext)
        {
        }
        #endregion

        #region Overriden members
        protected override void Configure()
        {
            // Removed outright, with no replacement in this list.
            Remove(typeof(DefaultStartFreespinPopupComponent));

            // The three appended components are this game's own big-video, scatter-minigame and
            // free-spin sound handling.
            Append(typeof(Slot.GoddessesOfTroyBigVideoComponent));
            Append(typeof(Slot.GoddessesOfTroyScatterComponent));
            Append(typeof(Slot.GoddessesOfTroyFreeSpinSoundComponent));
            Replace(typeof(IconEnumeratorComponent), typeof(SmartFakeReelsIconEnumeratorComponent), false);
            Replace(typeof(Components.PopupsComponents.LobbyPopups.NInRowPopupComponent), typeof(Slot.GoddessesOfTroyFiveInRowPopupComponent), false);
            Replace(typeof(AnticipatorActivatorComponent), typeof(ReferenceAnticipatorsActivatorComponent), false);
            Replace(typeof(EndFreespinPopupComponent), typeof(ShareEndFreespinPopupComponent), false);
            // Icons and sounds are looked up with deep scene paths. The icon model factory gets a
            // single PerReelIconParam built from 1, the "bonus_{0}" template, an empty string and
            // the values 0 to 4.
            this.Configure<IconModelComponent>(c =>
            {
                c.SetIconModelFactory(new PerReelIconModelFactory(
                    new[]
                    {
                        new PerReelIconParam(1, "bonus_{0}", string.Empty, 0, 1, 2, 3, 4)
                    }));
                c.IconsPathMode = ScenePathMode.Deep;
                c.SoundsPathMode = ScenePathMode.Deep;
            });
            Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponentOld), false);
            // Runs after the Replace above, so it configures the FaceliftBottomPanelComponentOld
            // that Replace added; the presenter factory is created with -1.
            this.Configure<FaceliftBottomPanelComponentOld>(c => c.PresenterFactory = new AnteBetWithFeatureLinesFaceliftBottomPanelPresenterFactory(-1));
            // Static and animated icon rendering share the same comparer setup, so icon 1 is
            // compared by CompareIconsY in both.
            this.Configure<IconRenderObjectComponent>(c => c.SetIconComparerFactory(new GroupIconComparerFactory(Game351.GoddessesOfTroyConstants.IconComparerInfos)));
            this.Configure<AnimIconRenderObjectComponent>(c => c.SetIconComparerFactory(new GroupIconComparerFactory(Game351.GoddessesOfTroyConstants.IconComparerInfos)));
            Replace(typeof(FreeSpinsBackgroundComponent), typeof(DoubleFreeSpinsBackgroundComponent), false);

            // The regular spin, free spin, scatter and bonus animations are all replaced with this
            // game's own components.
            Replace(typeof(Components.Animations.RegularSpinAnimationComponent), typeof(GoddessesOfTroyRegularSpinAnimationComponent), false);
            Replace(typeof(Components.Animations.FreespinAnimationComponent), typeof(GoddessesOfTroyFreespinAnimationComponent), false);
            Replace(typeof(Components.Animations.ScatterAnimationComponent), typeof(GoddessesOfTroyScatterAnimationComponent), false);
            Replace(typeof(Components.Animations.BonusAnimationComponent), typeof(GoddessesOfTroyBonusAnimationComponent), false);
            // The anticipator sound model is configured with icon 1 as its only anticipator icon.
            Replace<ReelSoundModelComponent, AnticipatorReelSoundModelComponent>(c => c.AnticipatorIcons = new[] { 1 }, false);
        }
        #endregion
    }
}
