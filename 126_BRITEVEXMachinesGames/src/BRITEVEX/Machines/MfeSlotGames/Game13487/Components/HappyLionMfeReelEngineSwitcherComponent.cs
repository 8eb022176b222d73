/*
 * Reel engine switcher that ignores engine id 0 and hands every other id to the cash slot base
 * switcher.
 */
using Monosyne;
using BRITEVEX.Machines.Games.Game487.Slot;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.IconModelComponents;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
using ReelsEngine.Core.Model;

namespace BRITEVEX.Machines.MfeSlotGames.Game13487.Components
{
	class HappyLionMfeReelEngineSwitcherComponent : CashSlotReelEngineSwitcherComponent
	{
		public HappyLionMfeReelEngineSwitcherComponent(Game game, MultiEngineReelConfigComponent configComponent, IMultiEngineIconEnumerator iconEnumeratorComponent, MultiEngineIconRenderObjectComponent iconRenderObjectComponent, MultiEngineAnimIconRenderObjectComponent animIconRenderObjectComponent, IconModelComponent iconModelComponent) : base(game, configComponent, iconEnumeratorComponent, iconRenderObjectComponent, animIconRenderObjectComponent, iconModelComponent)
		{
		}

		/// <summary>
		/// A request for id 0 returns before the base call, so this call switches nothing; id 1,
		/// for example, reaches base.SwitchEngines as usual.
		/// </summary>
		protected override void SwitchEngines(int id)
		{
			//HL_CI prize engine id
			if (id == 0)
			{
				return;
			}

			base.SwitchEngines(id);
		}
	}
}
