using BRITEVEX.TextResources;
// using BRITEVEX.Machines.Slots.Game.Core; (a namespace the program does not hold; nothing of it is used here)
using Monosyne.Ext.Utils;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Games.Game498.Slot.FreeSpins
{
	public class HappyRedFsIndicatorComponent : BothSidesFreeSpinsIndicatorComponent
	{
		public HappyRedFsIndicatorComponent()
		{
            // Texts are picked by remaining count: empty, then singular, then plural.
            this.RemainingTexts = new string[]
			{
				string.Empty,
				AppResources.Panels_Top_scene_freeSpinTxt_FreeSpin,
				AppResources.Panels_Top_scene_freeSpinsTxt_FreeSpin,
			};
		}

		protected override void ShowIndicator()
		{
			int modeId = CurrentResponse.FreeSpinModeId;
			// The counter holder switches to a state named after the mode, for example "fs_2",
			// before the counter is updated.
			StateHelpers.ToState(_freeSpinCounterHolder, string.Format("fs_{0}", modeId), null);
			UpdateIndicator(CurrentResponse);
		}
	}
}
