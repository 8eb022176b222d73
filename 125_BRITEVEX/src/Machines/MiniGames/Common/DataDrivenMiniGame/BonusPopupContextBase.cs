/*
 * Holds the scene path shared by bonus popup contexts, and defines the finish popup builder, which
 * casts its context to BonusFinishPopupContext and passes those fields to FinishPopupBase.
 */
using BRITEVEX.Machines.MiniGames.Common.Popups;

namespace BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame
{
	public class BonusPopupContextBase
	{
		public readonly string ScenePath;

		public BonusPopupContextBase(string scenePath)
		{
			ScenePath = scenePath;
		}
	}

	public class BonusFinishPopupBuilderBase : BonusPopupBuilderBase<FinishPopupBase>
	{
		public BonusFinishPopupBuilderBase(bool useWaitActionForShowPopup = true) : base(useWaitActionForShowPopup)
		{
		}

		protected override FinishPopupBase CustomCreatePopup(BonusPopupContextBase popupContext)
		{
			// A context of another type makes this cast throw, and a null context throws once its
			// fields are read.
			var context = (BonusFinishPopupContext) popupContext;
			return new FinishPopupBase(
				context.Formula,
				context.TotalWin,
				context.TotalWinIdIds,
				context.FormulaTextIdIds,
				(bool) context.MachinePopupSharingSettings.MachinePopupSharingEnabled,
				context.WinType,
				context.BackButtonId,
				context.ShareCheckBoxId,
				context.ScenePath, context.CustomInitAction, context.HasShare);
		}
	}
}
