using NewMinigameEngine.Core;
using BRITEVEX.Machines.MiniGames.Common.Popups;

namespace BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame 
{
	/// <summary>
	/// The start button id is always "btn_start". Only the scene path comes from the context.
	/// </summary>
	public class BonusStartPopupBuilderBase : BonusPopupBuilderBase<StartPopupBase>
	{
		public BonusStartPopupBuilderBase(bool useWaitActionForShowPopup = true) : base(useWaitActionForShowPopup) {}

		protected override StartPopupBase CustomCreatePopup(BonusPopupContextBase popupContext)
		{
			// Throws when popupContext is null, even though the base CreatePopup allows null.
			return new StartPopupBase("btn_start", popupContext.ScenePath);
		}
	}
}
