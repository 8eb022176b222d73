/*
 * Assembles Silver Lion's slot component set on top of the defaults. Register starts from the base
 * set and appends the free-spin sound, scatter and welcome-sound components. It swaps seven
 * defaults for game-specific or alternative versions, including the action-plan builder that adds
 * super-stack videos, and removes the default free-spin start popup and the N-in-row popup.
 * Configure then gives the icon renderer a group comparer.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using System;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.Slots.Components.ReferenceAnticipators;
using BRITEVEX.Machines.Slots.Games.Game329.Slot;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Games.Game329
{
    class SlotComponents329 : DefaultSlotComponents
    {
        public SlotComponents329(ComponentFactory controllerContext, SlotContext slotContext) : base(controllerContext, slotContext) {}

        protected override void Register()
        {
            // Runs first so the Append, Replace and Remove calls below act on the registered
            // defaults.
            base.Register();

            Append(typeof(SilverLionFreeSpinsSoundComponent));
            Append(typeof(SilverLionScatterComponent));
            Append(typeof(WelcomeSoundComponent));

            Replace(typeof(IconModelComponent), typeof(DividedIconModelComponent));
            Replace(typeof(IconEnumeratorComponent), typeof(SilverLionIconEnumeratorComponent));
            Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponentOld));
            Replace(typeof(ActionPlanBuilderComponent), typeof(SilverLionActionPlanBuilderComponent));
            Replace(typeof(FreespinAnimationComponent), typeof(SilverLionFreeSpinAnimationComponent));
            Replace(typeof(RegularSpinAnimationComponent), typeof(SilverLionRegularSpinAnimationComponent));
            Replace(typeof(AnticipatorActivatorComponent), typeof(ReferenceAnticipatorsActivatorComponent));

            Remove(typeof(DefaultStartFreespinPopupComponent));
            Remove(typeof(NInRowPopupComponent));
        }

        protected override void Configure()
        {
            base.Configure();

            Configure<IconRenderObjectComponent>(c =>
            {
                // The factory gets a single group made of an empty icon array and
                // SimpleIconComparer.CompareIconsY.
                c.SetIconComparerFactory(new GroupIconComparerFactory(
                    new[] { new Common.IconComparers.GroupsIconComparerInfo(Array.Empty<int>(), SimpleIconComparer.CompareIconsY) }
                ));
            });
        }

    }
}
