/*
 * Builds this slot's component set from the defaults. It swaps in the facelift bottom panel,
 * regular-wild action plans, long-icon enumerator and reel config, separate emotions and the
 * additional free-spin start popup. It appends free-spin sounds, icon info updates, the welcome
 * sound, the end-of-bonus refresh and the snowball wild component. The two replacement spin
 * animation components take the snowball component through their constructors.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Game321.Slot;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Games.Game321
{
    internal class SlotComponents321 : DefaultSlotComponents
    {
        public SlotComponents321(ComponentFactory controllerContext, SlotContext slotContext) : base(controllerContext, slotContext)
        {
        }

        protected override void Configure()
        {
            Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponentOld));
            Append(typeof(FreeSpinsSoundWithStatesComponent));
            Append(typeof(UpdateIconInfoComponent));
            Append(typeof(WelcomeSoundComponent));
            Append(typeof(AllStarsChristmasEndBonusGameComponent));
            Replace(typeof(ActionPlanBuilderComponent), typeof(RegularWildActionPlanBuilderComponent));
            Replace(typeof(IconEnumeratorComponent), typeof(AllStarsChristmasLongIconEnumeratorComponent));
            Configure<IconModelComponent>(c =>
                {
                    // Icons and sounds are found using the Deep scene path mode.
                    c.IconsPathMode = ScenePathMode.Deep;
                    c.SoundsPathMode = ScenePathMode.Deep;
                    // The long-icon factory is wrapped so that each snowball wild 11 to 18
                    // resolves to icon 23; MappingIcons is passed for both mapping arguments.
                    c.SetIconModelFactory(new MappedIconModelFactory(new LongIconModelFactory(30), AllStarsChristmasConstants.MappingIcons, AllStarsChristmasConstants.MappingIcons));
                }
            );
            Replace(typeof(ReelConfigComponent), typeof(LongIconReelConfigComponent));
            Replace(typeof(EmotionsGameComponent), typeof(SeparateEmotionsGameComponent));
            Replace(typeof(DefaultStartFreespinPopupComponent), typeof(AdditionalStartFreespinPopupComponent));
            
            Append(typeof(AllStarsChristmasSnowballAnimationComponent));
            Replace(typeof(FreespinAnimationComponent), typeof(AllStarsChristmasFreespinAnimationComponent));
            Replace(typeof(RegularSpinAnimationComponent), typeof(AllStarsChristmasRegularSpinAnimationComponent));
        }
    }
}
