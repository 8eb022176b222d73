/*
 * Adjusts the default slot component set for one game. It swaps in an older facelift bottom panel
 * and a bonus-blink action plan builder, adds regular free-spin sound, drops the default
 * start-free-spins popup, and gives the icon model a per-reel factory.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.IntroAnimationAndSound;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Games.Common.Bonus;
using BRITEVEX.Machines.Slots.Games.Common.IconModels;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Games.Game048
{
	internal class SlotComponents48 : DefaultSlotComponents
	{
		public SlotComponents48(ComponentFactory controllerContext, SlotContext slotContext) : base(controllerContext, slotContext)
		{
		}

		protected override void Configure()
		{
			Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponentOld), false);
			Append(typeof(FreeSpinsRegularSoundComponent));
			Remove(typeof(DefaultStartFreespinPopupComponent));
			Replace(typeof(ActionPlanBuilderComponent), typeof(BonusBlinkActionPlanBuilderComponent), false);
			Configure<IconModelComponent>(c =>
			{
				c.SetIconModelFactory(new PerReelIconModelFactory(new[]{new PerReelIconParam(0, "bonus_{0}", string.Empty, new[] {0, 1, 2, 3, 4}),}));
				// Flat path mode is used for both icons and sounds, where the other slot setup
				// here uses Deep for icons.
				c.IconsPathMode = ScenePathMode.Flat;
				c.SoundsPathMode = ScenePathMode.Flat;
			});
		}
	}
}
